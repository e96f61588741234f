/*
 * Runs a scrollable map screen whose 26 building slots show the current field's buildings and
 * which empty plots can be built on. On first Show, CreateGUI loads prefabs and atlases from
 * Resources, builds the panel under the center anchor, lays out one slot per building position
 * from BuildTableManager, and wires slot clicks, map drags and the four entry buttons. Refresh and
 * Update read the field named by m_iFieldID from Role.ROLE, push each building into its slot, then
 * rebuild the per-slot unlock flags that OnBuild reads. Update also ticks playing effects and
 * counts down the rob-monster timer, whose values outside code sets through the public properties.
 * Refresh, RefreshInfo and Update return early until CreateGUI has created m_cGUIObject.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Base;
using Game.Utili;

public class GUIFiefMap : GUIBase
{
    /// <summary>
    /// Number of slots CreateGUI instantiates and the length of m_lstBuildsUnLock; SetBuilding logs
    /// an error when the slot list count differs from it.
    /// </summary>
    private const int MAX_BUILDING = 26;
    private const string BUILDING_ICON_LOCK = "bujiankongdi_gray";
    private const string BUILDING_ICON_UNLOCK = "jiankongdi";
    /// <summary>
    /// Sprite for a filled hero frame in SetBuildingInfo; the next constant is the sprite for an
    /// empty frame.
    /// </summary>
    private const string BUILDING_ICON_HERO_HAVE = "Fengdi_Hero_Biaoshi_Nal";
    private const string BUILDING_ICON_HERO_NONE = "Fengdi_Hero_Biaoshi_Hui";

    private const string GUI_ANCHOR = "ROOT/Anchor_Center";
    private const string RES_MAIN = "GUIField/Field";
    private const string RES_BUILD = "GUIField/Building";
    private const string RES_MONSTER = "GUIField/Monster";
    private const string RES_MONSTER_ATLAS = "Atlas/Monster/Monster";
    private const string RES_ATLAS_ROB_MONSTER_ENTER = "Atlas/Effect/RobMonsterEnter";
    private const string RES_ATLAS_BUILDING = "Atlas/Building/Building";
    private const string RES_PEAK_EFFECT = "Atlas/Effect/PeakEffect";
    private const string GUI_MAP = "Map";
    private const string GUI_BUILD_PARENT = "BuildParent";
    private const string GUI_BTN_ROB_MONSTER = "RobMonster";
    private const string GUI_LABEL_ROB_MONSTER_OPEN = "RobMonster/RobOpen";
    private const string GUI_BTN_ABYSS = "Abyss";
    private const string GUI_BTN_TIGER = "Tiger";
    private const string GUI_LABEL_TIGER_OPEN = "Tiger/TigerOpen";
    private const string GUI_BTN_PEAK = "Peak";
    private const string GUI_LABEL_PEAK_OPEN = "Peak/PeakOpen";
    private const string GUI_PEAK_PIC = "Peak/PeakPic";
    private const string GUI_TIGER_PIC = "Tiger/TigerPic";
    private const string GUI_BUILD_ICON = "Icon";
    private const string GUI_BUILD_UPGRADE = "Upgrade";
    private const string GUI_BUILD_INFO = "Info";
    private const string GUI_BUILD_LOCK = "Lock";
    private const string GUI_BUILD_NAME = "Name";
    private const string GUI_BUILD_LEVEL = "Level";
    private const string GUI_BUILD_TIME = "Time";
    private const string GUI_BUILD_HERO = "Hero";
    private const string GUI_MONSTER_NAME = "Name";
    private const string GUI_MONSTER_ARMY_PARENT = "ArmyParent";
    private const string GUI_MONSTER_PROGRESS = "ProgressBar";
    private const string GUI_LABEL_ROB_MONSTER_STATE_TIME = "Time";
    private const string GUI_BAIMA_EFFECT = "Atlas/Effect/BaiMaJiangJun";

    private GameObject m_cResBaiMa;
    private TDEffect m_cBaiMaEffect;
    private UIAtlas m_cResAtlasRobMonsterEnter;
    private UIAtlas m_cResPeakEffect;
    private GameObject m_cResBuilding;
    private GameObject m_cResMonster;
    private GameObject m_cMonsterAtlas;
    private GameObject m_labUIRobMonsterOpen;
    private GameObject m_labUIPeakOpen;
    private GameObject m_labUITigerOpen;
    private UISprite m_cPeakPic;
    private UISprite m_cTigerPic;
    
    private GameObject m_cAnchor;
    /// <summary>
    /// These four lists run in parallel: entry i of each belongs to the child named "Building" + i,
    /// and all of them are indexed by building index.
    /// </summary>
    private List<GameObject> m_lstBuilds = new List<GameObject>();
    private List<GameObject> m_lstBuildsUpgrade = new List<GameObject>();
    private List<GameObject> m_lstBuildsInfo = new List<GameObject>();
    private List<GameObject> m_lstBuildsLock = new List<GameObject>();

    /// <summary>
    /// Rebuilt on every RefreshBuildingUnlock pass: true when the slot holds a building or its type
    /// and level requirement is met. OnBuild reads it to decide whether an empty slot may open the
    /// create panel.
    /// </summary>
    private bool[] m_lstBuildsUnLock = new bool[MAX_BUILDING];

    private GameObject m_cBackGround;
    private GameObject m_cBuildingParent;
    private GameObject m_cMonsterParent;

    private UILabel m_cLabelRobMonsterTime;

    private TDArmy m_cBtnMonsterArmy;
    private TDEffect m_cSymbolEffect;

    private TDEffect m_cEffectRobMonsterEnter;
    private TDArmy m_cEffectMassacreMonsterEnter;

    private UIRoot m_cRoot;

    /// <summary>
    /// Set by RefreshInfo. While it is 0, Update skips the per-frame building refresh.
    /// </summary>
    private long m_iFieldID;
    /// <summary>
    /// Starts at -1, so no countdown runs until outside code sets a positive value. Update drops it
    /// to 0 once it expires, so the state request goes out only once.
    /// </summary>
    private long m_lRobMonsterLeftTime = -1;
    /// <summary>
    /// GameRunTime value taken when the countdown began. Update subtracts it from the current
    /// GameRunTime to get the elapsed time.
    /// </summary>
    private float m_lRobMonsterStartTime;
    private int m_iRobMonsterState;

    private float m_fStartTime;

    /// <summary>
    /// Only sets the layer and ID. No scene objects exist until Show calls CreateGUI.
    /// </summary>
    public GUIFiefMap(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_BACKGROUND;
        m_iID = GUI_DEFINE.GUI_FIELD_MAP;
    }

    /// <summary>
    /// Written by outside code. Update uses it as the countdown base, scaled in milliseconds
    /// against the elapsed GameRunTime.
    /// </summary>
    public long LRobMonsterLeftTime
    {
        get { return m_lRobMonsterLeftTime; }
        set { m_lRobMonsterLeftTime = value; }
    }

    public float LRobMonsterStartTime
    {
        get { return m_lRobMonsterStartTime; }
        set { m_lRobMonsterStartTime = value; }
    }

    /// <summary>
    /// Compared with GAME_DEFINE.ROB_MONSTER_OPEN to choose the label prefix and to decide whether
    /// OnRobMonster reacts.
    /// </summary>
    public int IRobMonsterState
    {
        get { return m_iRobMonsterState; }
        set { m_iRobMonsterState = value; }
    }

    public override void Initialize()
    {
    }

    /// <summary>
    /// Guarded by the m_cGUIObject null check, so repeated Show calls build the panel only once.
    /// </summary>
    private void CreateGUI()
    {
        if (m_cGUIObject == null)
        {
            // Kept for OnDrag, which scales Screen.width by the root's pixelSizeAdjustment.
            m_cRoot = GameObject.Find("ROOT").GetComponent<UIRoot>();

            m_cAnchor = GameObject.Find(GUI_ANCHOR);

            GameObject cRes = Resources.Load(RES_MAIN) as GameObject;

            m_cResBuilding = Resources.Load(RES_BUILD) as GameObject;

            m_cResMonster = Resources.Load(RES_MONSTER) as GameObject;

            m_cMonsterAtlas = Resources.Load(RES_MONSTER_ATLAS) as GameObject;

            m_cResAtlasRobMonsterEnter = Resources.Load(RES_ATLAS_ROB_MONSTER_ENTER, typeof(UIAtlas)) as UIAtlas;

            m_cResPeakEffect = Resources.Load(RES_PEAK_EFFECT, typeof(UIAtlas)) as UIAtlas;

            m_cGUIObject = Object.Instantiate(cRes) as GameObject;

            SetParent(m_cAnchor.transform);

            SetLocalPos(0.0f, 0.0f);

            // The background must be found before the slot loop, because GetBuildingLocalPosX and
            // GetBuildingLocalPosY read its localScale.
            m_cBackGround = m_cGUIObject.transform.Find(GUI_MAP).gameObject;

            m_cBuildingParent = m_cGUIObject.transform.Find(GUI_BUILD_PARENT).gameObject;
            GameObject cBtnRobMonster = m_cGUIObject.transform.Find(GUI_BTN_ROB_MONSTER).gameObject;
            m_cLabelRobMonsterTime = cBtnRobMonster.transform.Find("Time").GetComponent<UILabel>();

            GameObject cBtnAbyss = m_cGUIObject.transform.Find(GUI_BTN_ABYSS).gameObject;
            GameObject cBtnPeak = m_cGUIObject.transform.Find(GUI_BTN_PEAK).gameObject;
            GameObject cBtnTiger = m_cGUIObject.transform.Find(GUI_BTN_TIGER).gameObject;

            m_labUIRobMonsterOpen = m_cGUIObject.transform.Find(GUI_LABEL_ROB_MONSTER_OPEN).gameObject;
            m_labUIPeakOpen = m_cGUIObject.transform.Find(GUI_LABEL_PEAK_OPEN).gameObject;
            m_labUITigerOpen = m_cGUIObject.transform.Find(GUI_LABEL_TIGER_OPEN).gameObject;
            
            m_cPeakPic = m_cGUIObject.transform.Find(GUI_PEAK_PIC).gameObject.GetComponent<UISprite>();
            m_cTigerPic = m_cGUIObject.transform.Find(GUI_TIGER_PIC).gameObject.GetComponent<UISprite>();

            // Each slot is instantiated, named with its index, positioned from the table, and its
            // Upgrade, Info and Lock children are stored. The slot starts in the empty look, and
            // the index i is registered as the click argument that OnBuild reads as arg[0].
            for (int i = 0; i < MAX_BUILDING; ++i)
            {
                GameObject cBuildingChild =  Object.Instantiate(m_cResBuilding) as GameObject;
                cBuildingChild.name = "Building" + i;
                cBuildingChild.transform.parent = m_cBuildingParent.transform;
                // Table positions are converted to a center origin with y flipped. With a
                // background scale of 2000x1200 and a table position of (300,200), the slot lands
                // at (-700,400).
                cBuildingChild.transform.localPosition = new Vector3(GetBuildingLocalPosX(i), GetBuildingLocalPosY(i), 0.0f);
                cBuildingChild.transform.localScale = Vector3.one;
                m_lstBuilds.Add(cBuildingChild);

                GameObject cBuildingUpgrade = cBuildingChild.transform.Find("Upgrade").gameObject;
                m_lstBuildsUpgrade.Add(cBuildingUpgrade);

                GameObject cBuildingInfo = cBuildingChild.transform.Find("Info").gameObject;
                m_lstBuildsInfo.Add(cBuildingInfo);

                GameObject cBuildingLock = cBuildingChild.transform.Find("Lock").gameObject;
                m_lstBuildsLock.Add(cBuildingLock);

                // Must follow the three Add calls above, because SetBuildUnLock indexes all the
                // slot lists.
                SetBuildUnLock(i);

                GUIComponentEvent com = cBuildingChild.AddComponent<GUIComponentEvent>();
                com.AddIntputDelegate(OnBuild, i);
            }

            // Each effect is parented to its button's transform and loops the "idel" animation.
            // Update ticks the field only while it is playing.
            m_cEffectRobMonsterEnter = new TDEffect(cBtnRobMonster.transform, m_cResAtlasRobMonsterEnter);
            m_cEffectRobMonsterEnter.PlayAnimation("idel", Game.Base.TDAnimationMode.Loop, 0.5f);
            m_cEffectRobMonsterEnter.SetLocalPos(new Vector3(-5.0f, -10.0f, -20.0f));

            m_cEffectRobMonsterEnter = new TDEffect(cBtnPeak.transform, m_cResPeakEffect);
            m_cEffectRobMonsterEnter.PlayAnimation("idel", Game.Base.TDAnimationMode.Loop, 0.5f);
            m_cEffectRobMonsterEnter.SetLocalPos(new Vector3(3.6f, -0.34f, -20.0f));

            float[,] iPosXY = Game.Base.Singleton<SoldierTableManager>.GetInstance().GetSoldierPosition(2).Poss;

            //拖拽地图
            GUIComponentEvent component = m_cBackGround.AddComponent<GUIComponentEvent>();
            // Dragging anywhere on the background pans the whole panel; see OnDrag for the
            // clamping.
            component.AddIntputDelegate(OnDrag);

            //打开破阵妖怪
            component = cBtnRobMonster.AddComponent<GUIComponentEvent>();
            component.AddIntputDelegate(OnRobMonster);

            //打开深渊
            component = cBtnAbyss.AddComponent<GUIComponentEvent>();
            component.AddIntputDelegate(OnAbyss);

            component = cBtnTiger.AddComponent<GUIComponentEvent>();
            component.AddIntputDelegate(OnTiger);

            component = cBtnPeak.AddComponent<GUIComponentEvent>();
            component.AddIntputDelegate(OnPeak);
        }
    }

    /// <summary>
    /// Gives the slot the locked look: lock overlay on, showing the required level, grey icon, and
    /// upgrade and info overlays hidden.
    /// </summary>
    private void SetBuildLock(int index, int level)
    {
        m_lstBuildsLock[index].SetActiveRecursively(true);
        UISprite icon = m_lstBuilds[index].transform.Find("Icon").GetComponent<UISprite>();
        UILabel levell = m_lstBuildsLock[index].GetComponentInChildren<UILabel>();
        levell.text = level.ToString();
        icon.spriteName = BUILDING_ICON_LOCK;
        icon.MakePixelPerfect();
        m_lstBuildsUpgrade[index].SetActiveRecursively(false);
        m_lstBuildsInfo[index].SetActiveRecursively(false);
    }

    /// <summary>
    /// Gives the slot the empty, available look, with all three overlays hidden. RemoveBuilding
    /// reuses it to clear a slot.
    /// </summary>
    private void SetBuildUnLock(int index)
    {
        UISprite icon = m_lstBuilds[index].transform.Find("Icon").GetComponent<UISprite>();
        icon.spriteName = BUILDING_ICON_UNLOCK;
        icon.MakePixelPerfect();
        m_lstBuildsUpgrade[index].SetActiveRecursively(false);
        m_lstBuildsInfo[index].SetActiveRecursively(false);
        m_lstBuildsLock[index].SetActiveRecursively(false);
    }

    /// <summary>
    /// Fills the slot at building.BuildingIndex from the build table entry for building.ItemID.
    /// Slot 0 hides its icon instead of showing the table image.
    /// </summary>
    public void SetBuilding(Building building)
    {
        if(m_lstBuilds[building.BuildingIndex] == null)
            return;
        
        if (m_lstBuilds.Count != MAX_BUILDING)
            Debug.LogError("m_lstBuilds.Count != MAX_BUILDING" + m_lstBuilds.Count);

        BuildTable table = BuildTableManager.GetInstance().GetBuild(building.ItemID);
        if (building.BuildingIndex != 0)
        {
            UISprite icon = m_lstBuilds[building.BuildingIndex].transform.Find("Icon").GetComponent<UISprite>();
            icon.spriteName = BuildTableManager.GetInstance().GetBuild(building.ItemID).Img;
            icon.MakePixelPerfect();
        }
        else
        {
            UISprite icon = m_lstBuilds[building.BuildingIndex].transform.Find("Icon").GetComponent<UISprite>();
            icon.gameObject.SetActiveRecursively(false);
        }

        UILabel buildName = m_lstBuildsInfo[building.BuildingIndex].transform.Find("Name").GetComponent<UILabel>();
        UILabel buildLevel = m_lstBuildsInfo[building.BuildingIndex].transform.Find("Level").GetComponent<UILabel>();
        buildName.text = table.Name;
        // While upgrading, the shown level is one below the table level; for example, table Level
        // 4 displays 3.
        if (building.State == (int)Building.BUILDING_STATE_UPGRADEING)
            buildLevel.text = (table.Level - 1).ToString();
        else
            buildLevel.text = table.Level.ToString();

        m_lstBuildsInfo[building.BuildingIndex].SetActiveRecursively(true);
        m_lstBuildsLock[building.BuildingIndex].SetActiveRecursively(false);
        // A building not in the normal state gets the timer and hero overlay. A normal building
        // hides it.
        if (building.State != (int)Building.BUILDING_STATE_NOMAL)
            SetBuildingInfo(building.BuildingIndex);
        else
        {
            m_lstBuildsUpgrade[building.BuildingIndex].SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Looks the building up again by index in the current field instead of taking it as a
    /// parameter, so it relies on m_iFieldID matching the field that SetBuilding was given.
    /// </summary>
    private void SetBuildingInfo(int index)
    {
        Building building = Role.ROLE.GetFieldProperty().GetField(m_iFieldID).GetBuilding_Index(index);

        UILabel time = m_lstBuildsUpgrade[index].transform.Find("Time").GetComponent<UILabel>();
        // Remaining time is LeftNeedTime minus LCurPassTime, formatted by UNIXTimeToTimeString.
        time.text = GameGUIUtility.UNIXTimeToTimeString(building.LeftNeedTime - building.LCurPassTime);

        // Fills the three frames Hero0 to Hero2 in order. With two appointed heroes, Hero0 and
        // Hero1 get the filled sprite and Hero2 the empty one.
        for (int i = 0; i < 3; ++i)
        {
            UISprite heroFrame = m_lstBuildsUpgrade[index].transform.Find("Hero" + i).GetComponent<UISprite>();
            if (i < building.GetAppointHeroNum())
            {
                heroFrame.spriteName = BUILDING_ICON_HERO_HAVE;
            }
            else
            {
                heroFrame.spriteName = BUILDING_ICON_HERO_NONE;
            }
        }
        m_lstBuildsUpgrade[index].SetActiveRecursively(true);
    }

    public void RemoveBuilding(int index)
    {
        SetBuildUnLock(index);
    }

    /// <summary>
    /// Converts the table X, measured from the background's left edge, to a coordinate centered on
    /// the background.
    /// </summary>
    private float GetBuildingLocalPosX(int index)
    {
        return BuildTableManager.GetInstance().GetBuildPosition(index).X - m_cBackGround.transform.localScale.x / 2.0f;
    }

    /// <summary>
    /// Converts the table Y, measured downward from the top edge, to a centered coordinate with y
    /// pointing up.
    /// </summary>
    private float GetBuildingLocalPosY(int index)
    {
        return -(BuildTableManager.GetInstance().GetBuildPosition(index).Y - m_cBackGround.transform.localScale.y / 2.0f);
    }

    /// <summary>
    /// A click has three outcomes. An unlocked empty slot opens the create panel, an existing
    /// building opens its info panel, and a locked empty slot shows an error-table message.
    /// </summary>
    private void OnBuild(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int index = (int)arg[0];
            Field field = Role.ROLE.GetFieldProperty().GetField(m_iFieldID);
            if (field == null)
                return;
            Building building = field.GetBuilding_Index(index);
            // Reflects the last RefreshBuildingUnlock pass, which Update repeats every frame while
            // a field is set.
            bool isUnlock = m_lstBuildsUnLock[index];
            if (isUnlock && building == null)
            {
                GameManager.GetInstance().GetGUIMgr().GetGUICreateBuildPanel().Show(m_iFieldID, index);
            }
            else if (building != null)
            {
                // A building still under construction only shows a notice and opens no panel.
                if (building.State == (int)Building.BUILDING_STATE_BUILDING)
                {
                    GUIMessage message = GameManager.GetInstance().GetGUIMgr().GetMessage();
                    message.ShowMessageYes("正在建造中...");
                    return;
                }

                GUIBuildInfoPanel panel = GameManager.GetInstance().GetGUIMgr().GetGUIBuildInfoPanel();
                panel.Show();
                panel.SetBuilding(m_iFieldID, building.ID);

                BuildTable table = BuildTableManager.GetInstance().GetBuild(building.ItemID);
                // For a barrack, role soldier data is also requested from the server after the
                // info panel opens.
                if (table.Type == (int)Building.BUILDING_TYPE_BARRACK)
                {
                    SendAgent.GetInstance().GetRoleSoldier();
                }
            }
            else
            {
                string strMessage = ErrorMessageTableManager.GetInstance().GetErrorMessage(4106).MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(strMessage);
            }
        }
    }

    /// <summary>
    /// Ignores clicks unless the rob-monster state is open. When open, it shows the loading panel
    /// before sending the scene request.
    /// </summary>
    private void OnRobMonster(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if(m_iRobMonsterState == (int)GAME_DEFINE.ROB_MONSTER_OPEN)
            {
                m_cGUIMgr.GetGUILoading().Show();
                SendAgent.GetInstance().ReqRobMonsterGetScene();
            }
        }
    }

    private void OnAbyss(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUILoading().Show();
            SendAgent.GetInstance().ReqAbyssMonsterSceneList();
        }
    }

    /// <summary>
    /// The level 6 gate matches the threshold EntryState uses to grey out this entry.
    /// </summary>
    private void OnTiger(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if(Role.ROLE.GetBaseProperty().Level < 6)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("声望6级才可进入");
                return;
            }

            m_cGUIMgr.GetGUILoading().Show();
            SendAgent.GetInstance().ReqTigerEnter();
        }
    }

    private void OnPeak(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUILoading().Show();
            SendAgent.GetInstance().ReqPeakEnter();
        }
    }

    /// <summary>
    /// Pans the panel by the drag delta and clamps it so the map edges stay on screen. When the map
    /// is not larger than the screen on an axis, both bounds are 0 and that axis stays fixed.
    /// </summary>
    private void OnDrag(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
        {
            float x = m_cBackGround.transform.localScale.x;
            float y = m_cBackGround.transform.localScale.y;

            float fScreenWidth = (Screen.width * m_cRoot.pixelSizeAdjustment);
            // With a map width of 2000 and an adjusted screen width of 1200, this bound is -400
            // and the next is 400. A position of 350 plus a delta of 100 becomes 450, which is
            // clamped to 400.
            float fMaxWidth = fScreenWidth < x ? (fScreenWidth - x) / 2.0f : 0.0f;
            float fMinWidth = fScreenWidth < x ? (fScreenWidth - x) / -2.0f : 0.0f;

            // The vertical bounds use Screen.height as it stands, with no pixelSizeAdjustment
            // scaling.
            float fMinHeight = Screen.height < y ? (y - Screen.height) / -2.0f : 0.0f;
            float fMaxHeight = Screen.height < y ? (y - Screen.height) / 2.0f : 0.0f;
            
            Vector3 localPos = m_cGUIObject.transform.localPosition;
            float localPosx = localPos.x + info.m_vecDelta.x;
            float localPosy = localPos.y + info.m_vecDelta.y;
            
            if (localPosx >= fMinWidth)
            {
                localPosx = fMinWidth;
            }
            
            if (localPosx <= fMaxWidth)
            {
                localPosx = fMaxWidth;
            }
            
            if (localPosy >= fMaxHeight)
            {
                localPosy = fMaxHeight;
            }
            
            if (localPosy <= fMinHeight)
            {
                localPosy = fMinHeight;
            }
            
            localPos.x = localPosx;
            localPos.y = localPosy;
            m_cGUIObject.transform.localPosition = localPos;
        }
    }

    /// <summary>
    /// Records the field to show, refreshes its buildings and, from role level 5, shows the
    /// rob-monster label using the stored left time. Below level 5 the label is blanked.
    /// </summary>
    private void RefreshInfo(long fieldId)
    {
        if (m_cGUIObject == null)
            return;
        m_fStartTime = GameGUIUtility.GameRunTime();
        m_iFieldID = fieldId;

        Field field = Role.ROLE.GetFieldProperty().GetField(fieldId);
        
        if (field != null)
        {
            UpdateBuildInfo(field.GetAllBuilding());
        }

        if (Role.ROLE.GetBaseProperty().Level < 5)
        {
            m_cLabelRobMonsterTime.text = string.Empty;
        }
        else
        {
            string strRobMonsteTimeLable = m_iRobMonsterState == (int)GAME_DEFINE.ROB_MONSTER_OPEN ? "活动开启\n" : "距离下次开启活动\n";
            m_cLabelRobMonsterTime.text = strRobMonsteTimeLable + GameGUIUtility.UNIXTimeToTimeString(m_lRobMonsterLeftTime);
        }
    }

    /// <summary>
    /// A CurrentFief of -1 skips the area lookup. Otherwise CurrentArea is set to the first area
    /// the city's dictionary enumerates, and the loop breaks after that one entry.
    /// </summary>
    public override void Refresh()
    {
        RefreshInfo(GameGlobal.CurrentFief);
        if (GameGlobal.CurrentFief != -1)
        {
            Field cField = Role.ROLE.GetFieldProperty().GetField(GameGlobal.CurrentFief);
            if (cField != null)
            {
                CityTable cCity = CityTableManager.GetInstance().GetCity(cField.CityID);
                foreach (var cItem in cCity.MapCityInArea.Values)
                {
                    GameGlobal.CurrentArea = cItem.areaID;
                    break;
                }
            }
        }
        
        EntryState();
        CheckGuide();
        base.Refresh();
    }

    /// <summary>
    /// Slots are filled before unlock flags are recomputed. The unlock pass then sets its own look
    /// only on slots that hold no building.
    /// </summary>
    private void UpdateBuildInfo(List<Building> builds)
    {
        foreach (Building building in builds)
        {
            SetBuilding(building);
        }

        RefreshBuildingUnlock(builds);
    }

    /// <summary>
    /// An empty slot needs its position's BuildType and BuildLevel. It unlocks if a building of
    /// that type is above the level, or exactly at the level and in the normal state. For example,
    /// with a need of type 3 level 2, a type-3 level-2 building that is upgrading is skipped, while
    /// a level-3 one unlocks the slot.
    /// </summary>
    private void RefreshBuildingUnlock(List<Building> buildLst)
    {
        for (int index = 0; index < MAX_BUILDING; ++index)
        {
            m_lstBuildsUnLock[index] = false;
            // Occupancy is read from the field named by m_iFieldID, not from buildLst.
            Building cBuild = Role.ROLE.GetFieldProperty().GetField(m_iFieldID).GetBuilding_Index(index);
            if (cBuild != null)
            {
                m_lstBuildsUnLock[index] = true;
            }
            else
            {
                int type = BuildTableManager.GetInstance().GetBuildPosition(index).BuildType;
                int needLevel = BuildTableManager.GetInstance().GetBuildPosition(index).BuildLevel;
                // The slot is set locked first, then switched to unlocked when a qualifying
                // building is found.
                SetBuildLock(index, needLevel);
                foreach (Building building in buildLst)
                {
                    int nowLevel = BuildTableManager.GetInstance().GetBuild(building.ItemID).Level;
                    int nowType = BuildTableManager.GetInstance().GetBuild(building.ItemID).Type;
                    int state = building.State;
                    if (nowType == type)
                    {
                        if (nowLevel >= needLevel)
                        {
                            if (nowLevel == needLevel && state != (int)Building.BUILDING_STATE_NOMAL)
                                continue;

                            m_lstBuildsUnLock[index] = true;
                            SetBuildUnLock(index);
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns false only when the panel has not been created. Otherwise it refreshes the field's
    /// buildings every frame, ticks effects and advances the countdown.
    /// </summary>
    public override bool Update()
    {
        if (m_cGUIObject == null)
            return false;

        if(m_iFieldID != 0)
        {
            Field field = Role.ROLE.GetFieldProperty().GetField(m_iFieldID);
            
            if (field != null)
            {
                UpdateBuildInfo(field.GetAllBuilding());
            }
        }

        if (m_cBtnMonsterArmy != null && m_cBtnMonsterArmy.IsPlay())
        {
            m_cBtnMonsterArmy.Update();
        }

        if (m_cSymbolEffect != null && m_cSymbolEffect.IsPlay())
        {
            m_cSymbolEffect.Update();
        }

        if (m_cEffectRobMonsterEnter != null && m_cEffectRobMonsterEnter.IsPlay())
        {
            m_cEffectRobMonsterEnter.Update();
        }

        if (m_cEffectMassacreMonsterEnter != null && m_cEffectMassacreMonsterEnter.IsPlay())
        {
            m_cEffectMassacreMonsterEnter.Update();
        }
        
        if (m_cBaiMaEffect != null && m_cBaiMaEffect.IsPlay())
        {
            m_cBaiMaEffect.Update();
        }

        if (m_lRobMonsterLeftTime > 0)
        {
            // With a left time of 60000, a start time of 10.0 and a current GameRunTime of 25.5,
            // lTime is 60000 - 15500 = 44500.
            long lTime = m_lRobMonsterLeftTime - (long)((GameGUIUtility.GameRunTime() - m_lRobMonsterStartTime) * 1000);
            if (lTime <= 0)
            {
                m_lRobMonsterLeftTime = 0;
                SendAgent.GetInstance().RobMonsterGetState();
            }

            if (Role.ROLE.GetBaseProperty().Level < 5)
            {
                m_cLabelRobMonsterTime.text = string.Empty;
            }
            else
            {
                string strRobMonsteTimeLable = m_iRobMonsterState == (int)GAME_DEFINE.ROB_MONSTER_OPEN ? "活动开启\n" : "距离下次开启活动\n";
                m_cLabelRobMonsterTime.text = strRobMonsteTimeLable + GameGUIUtility.UNIXTimeToTimeString(lTime);
            }
        }
        
        return true;
    }

    /// <summary>
    /// Starts the guide only when the base check passes and the current guide entry targets this
    /// GUI's ID.
    /// </summary>
    public override bool CheckGuide()
    {
        bool ret = base.CheckGuide();
        if (ret && GUIGuideManager.GetInstance().CGuideTable.GuideGUIID == m_iID)
            GUIGuideManager.GetInstance().StartGuide();
        
        return ret;
    }

    /// <summary>
    /// Builds the panel if needed and puts it back at the origin, undoing the offset that Hiden
    /// applies.
    /// </summary>
    public override void Show()
    {
        CreateGUI();
        EntryState();
        SetLocalPos(Vector3.zero);
        base.Show();
    }

    /// <summary>
    /// Returns early while the panel is not shown. The thresholds are level 6 for the Tiger entry,
    /// level 5 for rob-monster and level 15 for Peak; below each, the "open" hint label shows and
    /// the picture uses its grey sprite.
    /// </summary>
    private void EntryState()
    {
        if (!m_bShow)
            return;
        
        if (Role.ROLE.GetBaseProperty().Level >= 6)
        {
            m_labUITigerOpen.SetActiveRecursively(false);
            m_cTigerPic.spriteName = "TaiHuaShan";
        }
        else
        {
            m_labUITigerOpen.SetActiveRecursively(true);
            m_cTigerPic.spriteName = "TaiHuaShan_grey";
        }

        if (Role.ROLE.GetBaseProperty().Level >= 5)
        {
            m_labUIRobMonsterOpen.SetActiveRecursively(false);
        }
        else
        {
            m_labUIRobMonsterOpen.SetActiveRecursively(true);
        }

        if (Role.ROLE.GetBaseProperty().Level >= 15)
        {
            m_labUIPeakOpen.SetActiveRecursively(false);
            m_cPeakPic.spriteName = "ChangShengFeng";
        }
        else
        {
            m_labUIPeakOpen.SetActiveRecursively(true);
            m_cPeakPic.spriteName = "ChangShengFeng_grey";
        }
    }
    
    /// <summary>
    /// Hides by moving the panel to 65535 on every axis rather than deactivating it. Show moves it
    /// back to zero.
    /// </summary>
    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 65535);
        base.Hiden();
    }

    /// <summary>
    /// Destroys the symbol effect and clears the four slot lists. m_lstBuildsUnLock keeps its last
    /// values.
    /// </summary>
    public override void Destory()
    {
        if (m_cSymbolEffect != null)
        {
            m_cSymbolEffect.Destory();
            m_cSymbolEffect = null;
        }

        m_lstBuilds.Clear();
        m_lstBuildsInfo.Clear();
        m_lstBuildsUpgrade.Clear();
        m_lstBuildsLock.Clear();
        base.Destory();
    }
}
