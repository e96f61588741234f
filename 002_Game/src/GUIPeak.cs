/*
 * Drives a ranking screen whose seats are grouped into six levels, each seat either held by a
 * player from m_lstPlayers or showing the first hero of that level's monster group. Callers set
 * the data properties first; Show then builds the UI once through CreateGUI, paints every seat and
 * starts the timers. Update runs each frame: it keeps the reward countdowns and occupation timer
 * current and animates floating resource effects over occupied seats. SetPeakPlayer patches a
 * single seat and the player list, and the button handlers send requests through SendAgent or open
 * message and help boxes.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUIPeak : GUIBase
{
    private const string RES_MAIN = "GUIHotseatRank/GUIPeak";
    private const string RES_PLAYER = "GUIHotseatRank/PlayerContent";
    private const string RES_RESOURCES_EFFECT = "GUIHotseatRank/ResEffect";
    private const string GUI_PARENT = "RankParent";
    private const string GUI_RANK_PARENT = "Rank";
    private const string GUI_BTN_AUTO_SUPPLE = "Buttons/Auto";
    private const string GUI_BTN_EXIT = "Buttons/Exit";
    private const string GUI_BTN_ARMY_EXIT = "Buttons/ArmyExit";
    private const string GUI_BTN_INFO = "Buttons/Info";
    private const string GUI_SPRITE_BTN_BACK = "Back";
    private const string GUI_LABEL_LEFT_TEXT = "Dats/Left/Text";
    private const string GUI_LABEL_RIGHT_TEXT = "Dats/Right/Record";
    private const string GUI_OBJ_RIGHT_RES = "Dats/Right/Res";
    private const string GUI_LABEL_NAME = "Name";
    private const string GUI_SPRITE_COUNTRY = "Country";
    private const string GUI_SPRITE_ICON = "Icon";
    private const string GUI_SPRITE_BACK = "Back";
    private struct ResEffect { public GameObject effObj; public Vector3 m_cStartPos; public float m_fStartTime; }
    /// <summary>
    /// Keyed by "level_tableID" (e.g. "3_2"); the two floats are the start times of the seat's eff1
    /// and eff2 floaters, reset to 0 when a floater finishes.
    /// </summary>
    private Dictionary<string, float[]> PeakPlayerEffTime = new Dictionary<string, float[]>();
    #region 界面物件
    private GameObject m_cResResourcesEffect;
    /// <summary>
    /// Six rank containers, index = level - 1; m_lstPlayerContent[level - 1][tableID] is the seat
    /// object used throughout.
    /// </summary>
    private GameObject[] m_cRankParent;
    private List<GameObject>[] m_lstPlayerContent;
    private GameObject m_cBtnAuto;
    private UIDraggablePanel m_cDragPanel;
    private UILabel m_cLbEventText;
    private UILabel m_cLbRoleRecord;
    private GameObject[] m_lstResObjs;
    private List<ResEffect> m_lstResEffects;
    #endregion
    #region 数据
    /// <summary>
    /// Occupation time in milliseconds as received, paired with m_fAttTimeStart, the GameRunTime at
    /// which it was valid.
    /// </summary>
    private long m_lAttTime;
    private float m_fAttTimeStart;
    private float m_fCurAttTime;
    private int[] m_lstPeakLevelResources;
    private float m_fGUIUpdateTime;
    private int[] m_lstOpen;
    private List<PeakPlayer> m_lstPlayers;
    private bool m_bAutoSupple;
    /// <summary>
    /// -1 means the role holds no seat; Show, Update, SetDragPos and OnArmyExit all branch on that
    /// value.
    /// </summary>
    private int m_iCurPlayerLevel;
    private int m_iCurPlayerLevelIndex;
    private string[] m_lstEvents;
    private string m_strRoleEvent;
    private int[] m_lstRewardID;
    private int[] m_lstRewardNum;
    private int[] m_lstRewardTime;
    private long[] m_lstRewardLeftTime;
    private float[] m_lstCurRewardLeftTime;
    private float[] m_lstRewardStartTime;
    #endregion

    public GUIPeak(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    #region 数据属性
    public long LAttTime
    {
        get { return m_lAttTime; }
        set { m_lAttTime = value;
        // long division, so milliseconds are cut to whole seconds before conversion to float, e.g.
        // 90500 becomes 90.
        m_fCurAttTime = m_lAttTime / 1000;
        }
    }
    public float FAttTimeStart
    {
        get { return m_fAttTimeStart; }
        set { m_fAttTimeStart = value; }
    }
    public int[] LstPeakLevelResources
    {
        get { return m_lstPeakLevelResources; }
        set { m_lstPeakLevelResources = value; }
    }
    public int[] LstOpen
    {
        get { return m_lstOpen; }
        set { m_lstOpen = value; }
    }
    public List<PeakPlayer> LstPlayers
    {
        get { return m_lstPlayers; }
        set { m_lstPlayers = value; }
    }
    public bool BAutoSupple
    {
        get { return m_bAutoSupple; }
        set 
        { 
            m_bAutoSupple = value;
            // The button sprite exists only after CreateGUI has run, so it is repainted only while
            // shown; Show calls SetAutoBtnBack itself for the hidden case.
            if (m_bShow) { SetAutoBtnBack(); }
        }
    }
    public int ICurPlayerLevel
    {
        get { return m_iCurPlayerLevel; }
        set { m_iCurPlayerLevel = value; }
    }
    public int ICurPlayerLevelIndex
    {
        get { return m_iCurPlayerLevelIndex; }
        set { m_iCurPlayerLevelIndex = value; }
    }
    public string[] LstEvents
    {
        get { return m_lstEvents; }
        set { m_lstEvents = value; }
    }
    public string StrRoleEvent
    {
        get { return m_strRoleEvent; }
        set { m_strRoleEvent = value; }
    }
    public int[] LstRewardID
    {
        get { return m_lstRewardID; }
        set
        {
            m_lstRewardID = value;
        }
    }
    public int[] LstRewardNum
    {
        get { return m_lstRewardNum; }
        set
        {
            m_lstRewardNum = value;
        }
    }
    public int[] LstRewardTime
    {
        get { return m_lstRewardTime; }
        set
        { 
            m_lstRewardTime = value;
        }
    }
    public long[] LstRewardLeftTime
    {
        get { return m_lstRewardLeftTime; }
        set 
        {
            // Assigning a new array also allocates a zeroed countdown array of the same length,
            // which Show and Update then fill from this value and LstRewardStartTime; null clears
            // both.
            m_lstRewardLeftTime = value;
            if (m_lstRewardLeftTime == null)
            {
                m_lstCurRewardLeftTime = null;
            }
            else
            {
                m_lstCurRewardLeftTime = new float[m_lstRewardLeftTime.Length];
            }
        }
    }
    public float[] LstRewardStartTime
    {
        get { return m_lstRewardStartTime; }
        set
        {
            m_lstRewardStartTime = value;
        }
    }
    #endregion

    #region 基类接口实现
    public override void Initialize()
    {
    }
    public override void Show()
    {
        // The drag panel, labels and seat objects used below exist only after CreateGUI, so it has
        // to run before any seat is painted.
        m_lstResEffects = new List<ResEffect>();
        m_fGUIUpdateTime = Game.Utili.GameGUIUtility.GameRunTime();
        CreateGUI();
        for (int i = 0; i < m_lstPlayerContent.Length; ++i)
        {
            for (int j = 0; j < m_lstPlayerContent[i].Count; ++j)
            {
                // Levels are passed 1-based and seat indices 0-based; HasPlayer returning null
                // makes the seat show the monster default.
                SetPlayerContent(i + 1, j, HasPlayer(i + 1, j));
            }
        }
        m_cDragPanel.relativePositionOnReset = new Vector2(0.5f, 0.5f);
        m_cDragPanel.ResetPosition();
        SetAutoBtnBack();
        SetDragPos();
  
        // Undoes the off-screen offset that Hiden applies.
        SetLocalPos(0, 0);
        // Players below level 20 get the help page opened automatically each time the screen is
        // shown.
        if (Role.ROLE.GetBaseProperty().Level < 20)
        {
            GUIHelp guiHelp = m_cGUIMgr.GetGUIHelp();
            guiHelp.StrResPath = "GUIHelp/Help_Peak";
            guiHelp.Show();
        }
        SetEventText(m_lstEvents);
        // A server-supplied role event takes priority; otherwise the label states occupation, with
        // elapsed time when a seat is held.
        if (m_strRoleEvent == null|| m_strRoleEvent.Equals(string.Empty))
        {
            if (m_iCurPlayerLevel == -1)
            {
                m_cLbRoleRecord.text = "没有占领据点";
            }
            else
            {
                m_cLbRoleRecord.text = "已经占领据点" + Game.Utili.GameGUIUtility.UNIXTimeToTimeString((long)(m_fCurAttTime * 1000.0f));
            }
        }
        else
        {
            m_cLbRoleRecord.text = m_strRoleEvent;
        }
        // Catches the reward countdowns up with the time spent while hidden, using the same rule
        // as Update.
        if (m_iCurPlayerLevel != -1 && m_lstCurRewardLeftTime != null)
        {
            for (int i = 0; i < m_lstCurRewardLeftTime.Length; i++)
            {
                // Remaining seconds = stored milliseconds / 1000 minus time since that reward's
                // start, e.g. 60000 ms started 45 s ago leaves 15.
                float passTime = Game.Utili.GameGUIUtility.GameRunTime() - m_lstRewardStartTime[i];
                m_lstCurRewardLeftTime[i] = m_lstRewardLeftTime[i] / 1000 - passTime;
                // When a countdown runs out it restarts from the full LstRewardTime period with
                // the start time set to now.
                if (m_lstCurRewardLeftTime[i] <= 0)
                {
                    m_lstRewardLeftTime[i] =LstRewardTime[i] * 1000;
                    m_lstCurRewardLeftTime[i] =  m_lstRewardLeftTime[i];
                    m_lstRewardStartTime[i] = Game.Utili.GameGUIUtility .GameRunTime ();
                }
            }
        }
        SetResOutput();
        base.Show();
    }
    public override bool Update()
    {
        if (m_bShow == false)
        {
            return false;
        }
        // Requires LstRewardStartTime and LstRewardTime to be at least as long as the countdown
        // array, since each index is read.
        if (m_iCurPlayerLevel != -1 && m_lstCurRewardLeftTime != null)
        {
            for(int i =0;i<m_lstCurRewardLeftTime.Length;i++)
            {
                float passTime = Game.Utili.GameGUIUtility.GameRunTime() - m_lstRewardStartTime[i];
                m_lstCurRewardLeftTime[i] = m_lstRewardLeftTime[i]/1000 - passTime;
                if (m_lstCurRewardLeftTime[i] <= 0)
                {
                    m_lstRewardLeftTime[i] =LstRewardTime[i] * 1000;
                    m_lstCurRewardLeftTime[i] =  m_lstRewardLeftTime[i];
                    m_lstRewardStartTime[i] = Game.Utili.GameGUIUtility .GameRunTime ();
                }
            }
        }
        // Labels and resource bars are redrawn at most about once per second rather than every
        // frame.
        if (Game.Utili.GameGUIUtility.GameRunTime() - m_fGUIUpdateTime > 1.0f)
        {
            SetResOutput();
            if (m_iCurPlayerLevel != -1)
            {
                float passTime = Game.Utili.GameGUIUtility.GameRunTime() - m_fAttTimeStart;
                // Occupation time grows from the last server value, e.g. 90 s plus 12.3 s since
                // FAttTimeStart gives 102.3 s, shown as UNIXTimeToTimeString(102300).
                m_fCurAttTime = LAttTime / 1000 + passTime;
                m_cLbRoleRecord.text = "已经占领据点" + Game.Utili.GameGUIUtility.UNIXTimeToTimeString((long)(m_fCurAttTime * 1000.0f));
            }
            else
            {
                m_cLbRoleRecord.text =  "没有占领据点";
            }
            // Restarting the throttle here measures the next second from this redraw.
            m_fGUIUpdateTime = Game.Utili.GameGUIUtility.GameRunTime();
        }
        // Runs every frame, outside the one-second throttle, so the floaters move smoothly.
        UpdateResEffect();
        return base.Update();
    }
    public override void Refresh()
    {
        if (m_bShow == false)
        {
            return;
        }
        SetEventText(m_lstEvents);
        if (m_strRoleEvent == null || m_strRoleEvent.Equals(string.Empty))
        {
            if (m_iCurPlayerLevel == -1)
            {
                m_cLbRoleRecord.text = "没有占领据点";
            }
            else
            {
                // This occupied text has no elapsed time; Update appends it within a second while
                // the seat stays held.
                m_cLbRoleRecord.text = "已经占领据点";
            }
        }
        else
        {
            m_cLbRoleRecord.text = m_strRoleEvent;
        }
        SetResOutput();
        base.Refresh();
    }
    public override void Hiden()
    {
        // Hiding parks the panel far away on every axis instead of destroying it; Show moves it
        // back to the origin.
        SetLocalPos(Vector3.one * 10000.0f);
        base.Hiden();
    }
    public override void Destory()
    {
        m_lstResEffects = null;
        m_cResResourcesEffect = null;
        // Clearing the timers makes the floaters start from scratch after the UI is rebuilt.
        PeakPlayerEffTime.Clear();
        base.Destory();
    }
    #endregion

    #region 界面功能函数
    private void CreateGUI()
    {
        // The hierarchy is built only once per GUI object, so listeners and effect copies are not
        // added twice across Show calls.
        if (m_cGUIObject == null)
        {
            GameObject parObj = GameObject.Find("ROOT/Anchor_Center");
            m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
            GameObject resRankPlayerContent = Resources.Load(RES_PLAYER) as GameObject;
            m_cResResourcesEffect = Resources.Load(RES_RESOURCES_EFFECT) as GameObject;
            this.SetParent(parObj.transform);
            GameObject parent = m_cGUIObject.transform.Find(GUI_PARENT).gameObject;
            m_cBtnAuto = m_cGUIObject.transform.Find(GUI_BTN_AUTO_SUPPLE).gameObject;
            GameObject btnExit = m_cGUIObject.transform.Find(GUI_BTN_EXIT).gameObject;
            GameObject btnArmyExit = m_cGUIObject.transform.Find(GUI_BTN_ARMY_EXIT).gameObject;
            GameObject btnInfo = m_cGUIObject.transform.Find(GUI_BTN_INFO).gameObject;
            m_cDragPanel = parent.GetComponent<UIDraggablePanel>();
            m_cLbEventText = m_cGUIObject.transform.Find(GUI_LABEL_LEFT_TEXT).GetComponent<UILabel>();
            m_cLbRoleRecord = m_cGUIObject.transform.Find(GUI_LABEL_RIGHT_TEXT).GetComponent<UILabel>();
            // Resource slots are found by appending the index to the path, Res0 through Res7;
            // SetResOutput relies on this count of eight.
            m_lstResObjs = new GameObject[8];
            for (int i = 0; i < m_lstResObjs.Length; ++i)
            {
                m_lstResObjs[i] = m_cGUIObject.transform.Find(GUI_OBJ_RIGHT_RES +i).gameObject;
            }
            m_cRankParent = new GameObject[6];
            m_lstPlayerContent = new List<GameObject>[6];
            for (int i = 0; i < 6; ++i)
            {
                m_cRankParent[i] = parent.transform.Find(GUI_RANK_PARENT + i).gameObject;
                m_lstPlayerContent[i] = new List<GameObject>();
                // The number of seats in each level comes from that level's peak table entry, so
                // the lists can differ in length per level.
                int iMax = Game.Base.Singleton<PeakTableManager>.GetInstance().GetCurPeakTable(i + 1).INum;
                for (int j = 0; j < iMax; ++j)
                {
                    GameObject resCurPlayer = m_cRankParent[i].transform.Find("PlayerContent" + j).gameObject;
                    m_lstPlayerContent[i].Add(resCurPlayer);
                    // Each seat gets two inactive effect copies named eff1 and eff2;
                    // UpdateResEffect and SetPeakPlayer find them by exactly these names.
                    GameObject eff1 = GameObject .Instantiate (m_cResResourcesEffect ) as GameObject;
                    eff1.name = "eff1";
                    eff1.transform.parent = resCurPlayer.transform;
                    eff1.transform .localScale = Vector3.one;
                    eff1.SetActiveRecursively(false);
                    GameObject eff2 = GameObject.Instantiate(m_cResResourcesEffect) as GameObject;
                    eff2.name = "eff2";
                    eff2.transform.parent = resCurPlayer.transform;
                    eff2.transform.localScale = Vector3.one;
                    eff2.SetActiveRecursively(false);
                    GUIComponentEvent onInput = resCurPlayer.AddComponent<GUIComponentEvent>();
                    // The click handler receives the 1-based level and 0-based seat index boxed as
                    // ints, which OnRankSeat unboxes.
                    onInput.AddIntputDelegate(OnRankSeat, new object[]{i + 1, j });
                }
            }
            GUIComponentEvent btnAuto = m_cBtnAuto.AddComponent<GUIComponentEvent>();
            btnAuto.AddIntputDelegate(OnAuto, new object[0]);
            GUIComponentEvent exitButton = btnExit.AddComponent<GUIComponentEvent>();
            exitButton.AddIntputDelegate(OnExit, new object[0]);
            GUIComponentEvent armyExitButton = btnArmyExit.AddComponent<GUIComponentEvent>();
            armyExitButton.AddIntputDelegate(OnArmyExit, new object[0]);
            GUIComponentEvent infoButton = btnInfo.AddComponent<GUIComponentEvent>();
            infoButton.AddIntputDelegate(OnInfo, new object[0]);
        }
    }
    /// <summary>
    /// For each occupied seat two floaters take turns: one starts, the other starts a second later,
    /// and each rises for 1.5 s and then hides. With eff1 started at T, eff2 starts at T+1, eff1
    /// ends at T+1.5, eff1 restarts at T+2, eff2 ends at T+2.5, so one floater appears every
    /// second.
    /// </summary>
    private void UpdateResEffect()
    {
        // LstPlayers must be non-null while shown, since it is enumerated every frame.
        foreach (PeakPlayer player in LstPlayers)
        {
            GameObject obj = m_lstPlayerContent[player.level - 1][player.tableID];
            GameObject eff1 = obj.transform.Find("eff1").gameObject;
            GameObject eff2 = obj.transform.Find("eff2").gameObject;
            // The first frame a seat is seen starts eff1 at once and records its start time;
            // eff2's slot begins at 0.
            if (PeakPlayerEffTime.ContainsKey(player.level + "_" + player.tableID) == false)
            {
                eff1.SetActiveRecursively(true);
                eff1.transform.localPosition = new Vector3(0, -10, -120);
                UILabel label = eff1.transform.Find("Num").GetComponent<UILabel>();
                UISprite sprite = eff1.transform.Find(GUI_SPRITE_ICON).GetComponent<UISprite>();
                // The number shown is that level's resource figure, from LstPeakLevelResources
                // indexed by level - 1.
                label.text = m_lstPeakLevelResources[player.level - 1].ToString();
                // Unity's integer Random.Range excludes the upper bound, so this picks 1 to 4 and
                // each case maps to one resource icon.
                switch (Random.Range(1, 5))
                {
                    case 3:
                        sprite.spriteName = "Wood";
                        break;
                    case 4:
                        sprite.spriteName = "Iron";
                        break;
                    case 2:
                        sprite.spriteName = "Food";
                        break;
                    case 1:
                        sprite.spriteName = "Money";
                        break;
                }
                float[] fl = new float[2];
                fl[0] = Game.Utili.GameGUIUtility.GameRunTime();
                fl[1] = 0;
                PeakPlayerEffTime.Add(player.level + "_" + player.tableID, fl);
            }
            else
            {
                float[] fl =  PeakPlayerEffTime[player.level + "_" + player.tableID];
                // eff2 starts only while eff1 is running alone and has been up for more than one
                // second.
                if (eff1.active && !eff2.active)
                {
                    if (Game.Utili.GameGUIUtility.GameRunTime()-fl[0]>1)
                    {
                        eff2.SetActiveRecursively(true);
                        eff2.transform.localPosition = new Vector3(0, -10, -120);
                        UILabel label = eff2.transform.Find("Num").GetComponent<UILabel>();
                        UISprite sprite = eff2.transform.Find(GUI_SPRITE_ICON).GetComponent<UISprite>();
                        label.text = m_lstPeakLevelResources[player.level - 1].ToString();
                        switch (Random.Range(1, 5))
                        {
                            case 3:
                                sprite.spriteName = "Wood";
                                break;
                            case 4:
                                sprite.spriteName = "Iron";
                                break;
                            case 2:
                                sprite.spriteName = "Food";
                                break;
                            case 1:
                                sprite.spriteName = "Money";
                                break;
                        }
                        fl[1] = Game.Utili.GameGUIUtility.GameRunTime();
                    }
                }
                if (eff1.active)
                {
                    float time = Game.Utili.GameGUIUtility.GameRunTime() - fl[0];
                    if (time > 0)
                    {
                        // Rises 58 units over 1.5 s from y = -10, e.g. t = 0.75 gives y = 19 and t
                        // = 1.5 gives 48.
                        eff1.transform.localPosition = new Vector3(0, -10 + 58 * time / 1.5f, -120);
                        if (time > 1.5f)
                        {
                            eff1.SetActiveRecursively(false);
                            fl[0] = 0;
                        }
                    }
                }
                // Mirror of the eff2 start rule: eff1 restarts one second after eff2 started, once
                // eff1 has finished.
                if (eff2.active && !eff1.active)
                {
                    if (Game.Utili.GameGUIUtility.GameRunTime() - fl[1] > 1)
                    {
                        eff1.SetActiveRecursively(true);
                        eff1.transform.localPosition = new Vector3(0, -10, -120);
                        UILabel label = eff1.transform.Find("Num").GetComponent<UILabel>();
                        UISprite sprite = eff1.transform.Find(GUI_SPRITE_ICON).GetComponent<UISprite>();
                        label.text = m_lstPeakLevelResources[player.level - 1].ToString();
                        switch (Random.Range(1, 5))
                        {
                            case 3:
                                sprite.spriteName = "Wood";
                                break;
                            case 4:
                                sprite.spriteName = "Iron";
                                break;
                            case 2:
                                sprite.spriteName = "Food";
                                break;
                            case 1:
                                sprite.spriteName = "Money";
                                break;
                        }
                        fl[0] = Game.Utili.GameGUIUtility.GameRunTime();
                    }
                }
                if (eff2.active)
                {
                    float time = Game.Utili.GameGUIUtility.GameRunTime() - fl[1];
                    if (time > 0)
                    {
                        eff2.transform.localPosition = new Vector3(0, -10 + 58 * time / 1.5f, -120);
                        if (time > 1.5f)
                        {
                            eff2.SetActiveRecursively(false);
                            fl[1] = 0;
                        }
                    }

                }
                // The array is a reference already stored in the dictionary; this assignment
                // writes the same object back.
                PeakPlayerEffTime[player.level + "_" + player.tableID] = fl;
            }
        }
        
    }
    /// <summary>
    /// Applies one seat update; an empty name means the seat is vacated. Updates arriving while
    /// hidden are ignored, so the list used by Show must already reflect them.
    /// </summary>
    public void SetPeakPlayer(PeakPlayer player)
    {
        
        Debug.Log("SetPeakPlayer " + player.level + "  " + player.tableID  );
       
        if (m_bShow == false)
        {
            return;
        }
        PeakPlayer player1 = HasPlayer(player.level, player.tableID);
        if (player1 !=null)
        {
            // Replaces the old entry in place, so the Contains check below finds the new object
            // and does not add it again.
            m_lstPlayers[m_lstPlayers.IndexOf(player1)] = player;
        }
        if (!player.name.Equals(string.Empty))
        {
            SetPlayerContent(player.level, player.tableID, player);
            if (!m_lstPlayers.Contains(player))
            {
                m_lstPlayers.Add(player);
            }
        }
        else
        {
            SetPlayerContent(player.level, player.tableID, null);
            // Removes every entry at this seat; RemoveAt(i--) keeps the loop from skipping the
            // element that shifts into slot i.
            for (int i = 0; i < m_lstPlayers.Count; ++i)
            {
                PeakPlayer curPlayer = m_lstPlayers[i];
                if (curPlayer.level == player.level && curPlayer.tableID == player.tableID)
                {
                    m_lstPlayers.RemoveAt(i--);
                    GameObject obj = m_lstPlayerContent[curPlayer.level - 1][curPlayer.tableID];
                    GameObject eff1 = obj.transform.Find("eff1").gameObject;
                    GameObject eff2 = obj.transform.Find("eff2").gameObject;
                    // Only seats that had floaters need their timers cleared and both effects
                    // hidden; otherwise UpdateResEffect would no longer visit them and they would
                    // stay frozen on screen.
                    if (PeakPlayerEffTime.ContainsKey(curPlayer.level + "_" + curPlayer.tableID))
                    {
                        PeakPlayerEffTime.Remove(curPlayer.level + "_" + curPlayer.tableID);
                        eff1.SetActiveRecursively(false);
                        eff2.SetActiveRecursively(false);
                    }
                }
            }
            
        }
    }
    /// <summary>
    /// Paints one seat: an empty seat shows the name and icon of the first hero in the level's
    /// monster group with no flag, and an occupied seat shows the player's name, flag and icon.
    /// </summary>
    private void SetPlayerContent(int level, int index, PeakPlayer player)
    {
        
        GameObject curparent = m_lstPlayerContent[level - 1][index];
        UILabel labelname = curparent.transform.Find(GUI_LABEL_NAME).GetComponent<UILabel>();
        UISprite spriteCountry = curparent.transform.Find(GUI_SPRITE_COUNTRY).GetComponent<UISprite>();
        UISprite spriteIcon = curparent.transform.Find(GUI_SPRITE_ICON).GetComponent<UISprite>();
        UISprite spriteBack = curparent.transform.Find(GUI_SPRITE_BACK).GetComponent<UISprite>();
        PeakTable peak = Game.Base.Singleton<PeakTableManager>.GetInstance().GetCurPeakTable(level);
        bool bLevelOpen = IsLevelOpen(level);
        if (player == null)
        {
            MonsterGroupTable tableGroup = Game.Base.Singleton<MonsterTableManager>.GetInstance().GetMonsterGroup(peak.IMonsterID);
            HeroTable hero = Game.Base.Singleton<HeroTableManager>.GetInstance().GetHero(tableGroup.LstHeros[0]);
            labelname.text = hero.Name;
            spriteCountry.enabled = false;
            // Empty seats get a red background on open levels and grey on closed ones, with the
            // level number appended to the sprite name, e.g. "Red_3".
            spriteBack.spriteName = bLevelOpen ? "Red_" + level : "grey_" + level;
            spriteBack.MakePixelPerfect();
            Game.Utili.GameGUIUtility.GUISetHeroIconPeak(spriteIcon, hero.Icon, false, !bLevelOpen);
        }
        else
        {
            labelname.text = player.name;
            spriteCountry.enabled = true;
            spriteCountry.spriteName = "countyflag" + player.country;
            // The role's own seat is drawn green; other occupied seats are red even on closed
            // levels.
            if (m_iCurPlayerLevel == level && m_iCurPlayerLevelIndex == index)
            {
                spriteBack.spriteName = "Green_" + level;
            }
            else
            {
                spriteBack.spriteName = "Red_" + level;
            }
            spriteBack.MakePixelPerfect();
            Game.Utili.GameGUIUtility.GUISetHeroIconPeak(spriteIcon, player.IconIndex, true, !bLevelOpen);
        }
    }
    /// <summary>
    /// Linear search returning the first player at the given level and seat; a null list counts as
    /// no player.
    /// </summary>
    private PeakPlayer HasPlayer(int level, int index)
    {
        if (m_lstPlayers == null)
        {
            return null;
        }
        foreach (PeakPlayer player in m_lstPlayers)
        {
            if (player.level == level && player.tableID == index)
            {
                return player;
            }
        }
        return null;
    }
    private void SetAutoBtnBack()
    {
        UISprite autoSprite = m_cBtnAuto.transform.Find(GUI_SPRITE_BTN_BACK).GetComponent<UISprite>();
        if (m_bAutoSupple)
        {
            autoSprite.spriteName = "Button_choose";
        }
        else
        {
            autoSprite.spriteName =  "Button_ground";
        }
        autoSprite.MakePixelPerfect();

    }
    /// <summary>
    /// Scrolls the drag panel so the role's own seat is in view, or resets it when there is none.
    /// </summary>
    private void SetDragPos()
    {
        if (m_iCurPlayerLevel == -1 || m_iCurPlayerLevelIndex == -1)
        {
            m_cDragPanel.ResetPosition();

        }
        else
        {
            GameObject curObj = m_lstPlayerContent[m_iCurPlayerLevel - 1][m_iCurPlayerLevelIndex];
            // The offset is the negated seat position plus 200 on y, clamped to ±522 and ±682; a
            // seat at (600, -100) gives (-522, 300).
            float posX = -curObj.transform.localPosition.x;
            float posY = -curObj.transform.localPosition.y + 200;
            if (posX < -522)
            {
                posX = -522;
            }
            if (posX > 522)
            {
                posX = 522;
            }

            if (posY < -682)
            {
                posY = -682;
            }
            if (posY > 682)
            {
                posY = 682;
            }
            m_cDragPanel.ResetPosition();
            m_cDragPanel.MoveRelative(new Vector3(posX, posY, 0));
        }
    }
    private bool IsLevelOpen(int level)
    {
        // LstOpen must be set before use, since a null array would throw on enumeration.
        foreach (int level1 in m_lstOpen)
        {
            if (level == level1)
            {
                return true;
            }
        }
        return false;
    }
    private void SetEventText(string[] events)
    {
        if (events == null)
        {
            m_cLbEventText.text = string.Empty;
            return;
        }
        string str = string.Empty;
        for (int i = 0; i < events.Length; ++i)
        {
            // Each event ends with a newline, so ["a","b"] becomes "a\nb\n".
            str += events[i] + "\n";
        }
        m_cLbEventText.text = str;
    }
    private void SetResOutput()
    {
        for (int i = 0; i < m_lstResObjs.Length; ++i)
        {
            UILabel num = m_lstResObjs[i].transform.Find("Num").GetComponent<UILabel>();
            // Without reward data all eight slots show "0" and the bars are left as they are.
            if (m_lstRewardID == null)
            {
                num.text = "0";
            }
            else
            {
                if (i < m_lstRewardID.Length)
                {
                    // Amounts above 100000 are shown in units of ten thousand with integer
                    // division, e.g. 250000 becomes "25万", while exactly 100000 stays as written;
                    // LstRewardNum must be at least as long as LstRewardID.
                    num.text = LstRewardNum[i] > 100000 ? (LstRewardNum[i] / 10000) + "万" : LstRewardNum[i].ToString();
                    // Only slots 4 to 7 have a progress bar; slots 0 to 3 show just a number.
                    if (i>3)
                    {
                        UISlider slider = m_lstResObjs[i].transform.Find("Bar").GetComponent<UISlider>();
                        // Progress is the elapsed part of the period, e.g. a 60 s period with 15 s
                        // left gives 0.75.
                        slider.sliderValue =  (m_lstRewardTime[i] - m_lstCurRewardLeftTime[i]) / m_lstRewardTime[i];
                    }
                }
                else
                {
                    // Slots beyond the reward list show zero and an empty bar.
                    num.text = "0";
                    if (i > 3)
                    {
                        UISlider slider = m_lstResObjs[i].transform.Find("Bar").GetComponent<UISlider>();
                        slider.sliderValue =0;
                    }
                    continue;
                }
            }
        }
    }
    #endregion

    #region 界面事件
    void OnAuto(GUI_INPUT_INFO info, object[] args)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Only the request is sent; the button look changes when BAutoSupple is later set.
            Game.Base.Singleton<SendAgent>.GetInstance().ReqPeakAuto();
        }
    }
    void OnArmyExit(GUI_INPUT_INFO info, object[] args)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Confirmation is asked only when the role's recorded seat is actually held in the
            // player list.
            if (m_iCurPlayerLevel != -1 && HasPlayer(m_iCurPlayerLevel, m_iCurPlayerLevelIndex) != null)
            {
                m_cGUIMgr.GetMessage().ShowMessageYesNo("是否确定要军队离开常胜峰？", OnPressYesNo, new object[0]);
            }
            else
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("当前没有占领任何的据点");
            }
        }
    }
    void OnInfo(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            GUIHelp guiHelp = m_cGUIMgr.GetGUIHelp();
            guiHelp.StrResPath = "GUIHelp/Help_Peak";
            guiHelp.Show();
        }
    }
    void OnPressYesNo(bool isYes, object[] arg)
    {
        if (isYes)
        {
            // The loading screen is shown before the request is sent.
            m_cGUIMgr.GetGUILoading().Show();
            Game.Base.Singleton<SendAgent>.GetInstance().ReqPeakArmyExit();
        }
    }
    void OnExit(GUI_INPUT_INFO info, object[] args)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Leaving sends the exit request, hides this panel, requests the current fief's data
            // and then switches the scene back to the field.
            Game.Base.Singleton<SendAgent>.GetInstance().ReqPeakExit();
			Hiden();
			Game.Base.Singleton<SendAgent>.GetInstance().ReqFieldInfo(GameGlobal.CurrentFief);
            Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeField();
        }
        
    }
    void OnRankSeat(GUI_INPUT_INFO info, object[] args)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int level = (int)args[0];
            int index = (int)args[1];
            // Open levels request the seat's details behind a loading screen; closed levels show
            // what is needed to unlock them instead.
            if (IsLevelOpen(level))
            {
                m_cGUIMgr.GetGUILoading().Show();
                Game.Base.Singleton<SendAgent>.GetInstance().ReqPeakInfo(level, index);
            }
            else
            {
                PeakTable peak = Game.Base.Singleton<PeakTableManager>.GetInstance().GetCurPeakTable(level);
                string str = "此据点需要声望等级" + peak.IHonourLevel;
                // The middle clause is appended for every level except 6.
                if (level != 6)
                {
                    str += "并在上一级据点占领30分钟";
                }
                str += "才可开启";
                m_cGUIMgr.GetMessage().ShowMessageYes(str);

                return;
            }
        }

    }
    #endregion


}
