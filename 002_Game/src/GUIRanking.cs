/*
 * Builds a ranking panel with two tabs, a main ranking list and a match view, and switches between
 * them. GUIRanking instantiates the panel prefab once, wires its close, tab and reward-help
 * buttons, and creates both tab containers under one shared parent object. The ranking lists, the
 * player's own ranking and the flags are set from outside through GUIRanking's properties.
 * MainRankingContain reads them back in its Refresh and when paging. MainRankingContain requests
 * inclusive 20-entry windows of the ranking with ReqRankingTotleInfo; a horizontal drag across a
 * row moves to the next or previous window within the selected 200-entry stage.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Sfs2X.Util;
using System.Collections.Generic;

public class GUIRanking : GUIBase
{
    private const int TAG_MAIN_RANKING = 0;
    private const int TAG_MATCH = 1;

    #region ----------配置文件参数-------------
    private const string GUI_ANCHOR = "Anchor_Center";
    private const string RES_MAIN = "GUIRanking/Ranking";

    private const string GUI_BTN_REWARD_INFO = "Buttons/RewardInfo";
    private const string GUI_BTN_CLOSE = "Buttons/Close";

    private const string GUI_BTN_TAG_MAIN_RANKING = "Buttons/Tag/MainRanking";
    private const string GUI_BTN_TAG_MATCH = "Buttons/Tag/Match";
    private const string GUI_OBJ_PARENT = "Parent";

    private const string GUI_SPRITE_TAG_BACK = "Back";
    private const string GUI_LABEL_TAG_TXT = "Text";

    private const string GUI_BACK_NORMAL_SPRITE = "Tab_page_n";
    private const string GUI_BACK_PRESS_SPRITE = "Tab_page_chick";

    /// <summary>
    /// The label text colour of a tab that is not selected; the TINT value below it goes to the
    /// label's effectColor.
    /// </summary>
    private Color32 GUI_TAG_TEXT_NORMAL_COLOR = new Color32(196, 177, 152, 255);
    private Color32 GUI_TAG_TEXT_NORMAL_COLOR_TINT = new Color32(130, 108, 80, 255);

    /// <summary>
    /// The label text colour and effect colour of the selected tab, applied by SelectTag.
    /// </summary>
    private Color32 GUI_TAG_TEXT_PRESS_COLOR = new Color32(217, 201, 177, 255);
    private Color32 GUI_TAG_TEXT_PRESS_COLOR_TINT = new Color32(137, 108, 80, 255);

    #endregion
    /// <summary>
    /// Maps TAG_MAIN_RANKING and TAG_MATCH to their tab button objects; CreateGUI fills it and
    /// Destory sets it to null.
    /// </summary>
    private Dictionary<int, GameObject> m_mapTagObjs;
    /// <summary>
    /// Holds the selected tab; -1 means none, and Refresh and ShowCurTag then show no container.
    /// </summary>
    private int m_iCurTag = -1;

    private List<RankingRoleInfo> m_lstRankingRoleInfos;
    private List<RankingRoleInfo> m_lstMatchRoleInfos;

    private int m_iPlayerMatchNum;
    private int m_iCurPlayerRanking;
    private bool m_bIsCanReward;
    /// <summary>
    /// When true, MainRankingContain will not request a next page.
    /// </summary>
    private bool m_bIsRankingEnd;

    private MainRankingContain m_cMainRankingContain;
    private MatchContain m_cMatchContain;

    private RankingRewardInfo m_cRankingRewardInfo;


    public List<RankingRoleInfo> RankingRoleInfos { get { return m_lstRankingRoleInfos; } set { m_lstRankingRoleInfos = value; } }

    public List<RankingRoleInfo> MatchRoleInfos { get { return m_lstMatchRoleInfos; } set { m_lstMatchRoleInfos = value; } }

    public int MatchNum { get { return m_iPlayerMatchNum; } set { m_iPlayerMatchNum = value; } }

    public int CurPlayerRanking { get { return m_iCurPlayerRanking; } set { m_iCurPlayerRanking = value; } }

    public bool IsCanReward { get { return m_bIsCanReward; } set { m_bIsCanReward = value; } }

    public bool IsRankingEnd { get { return m_bIsRankingEnd; } set { m_bIsRankingEnd = value; } }

    public GUIRanking(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public override void Initialize()
    {
        
    }

    public override void Show()
    {
        // CreateGUI returns at once if the prefab already exists, so repeated Show calls keep the
        // same objects and containers.
        CreateGUI();
        // Each Show opens on the match tab, whatever tab was selected before.
        SelectTag(TAG_MATCH);
        SetLocalPos(0.0f, 0.0f);
        base.Show();
    }

    public override void Resume()
    {
        // Needs CreateGUI to have run, because ShowCurTag calls Hiden on both containers.
        ShowCurTag();
        SetLocalPos(0.0f, 0.0f);
        base.Resume();
    }

    public override void Hiden()
    {
        if (!IsShow())
            return;

        // The panel is hidden by moving it far off screen rather than destroying it, so
        // CreateGUI's objects and handlers survive a later Show.
        SetLocalPos(Vector3.one * 10000);

        m_cMainRankingContain.Hiden();
        m_cMatchContain.Hiden();
        //把所有子界面都隐藏
        base.Hiden();
    }

    public override void Destory()
    {
        m_mapTagObjs = null;
        base.Destory();
    }

    //-------------------------------------//产生一个GUI
    public void CreateGUI()
    {
        // Runs only once per prefab instance; later calls keep the existing buttons, handlers and
        // containers.
        if (m_cGUIObject != null)
            return;

        // Needs a scene object with this exact name; Find returns null otherwise and the next
        // lines fail.
        GameObject objAnchor = GameObject.Find(GUI_ANCHOR);
        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        SetParent(objAnchor.transform);
        
        GameObject objClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        GameObject objMainRanking = m_cGUIObject.transform.Find(GUI_BTN_TAG_MAIN_RANKING).gameObject;
        GameObject objMatch = m_cGUIObject.transform.Find(GUI_BTN_TAG_MATCH).gameObject;
        GameObject objParent = m_cGUIObject.transform.Find(GUI_OBJ_PARENT).gameObject;
        GameObject objRewardInfo = m_cGUIObject.transform.Find(GUI_BTN_REWARD_INFO).gameObject;

        GUIComponentEvent cEvent = objClose.AddComponent<GUIComponentEvent>();
        cEvent.AddIntputDelegate(OnClose);

        cEvent = objMainRanking.AddComponent<GUIComponentEvent>();
        // The tag value passed here comes back to OnTag as arg[0].
        cEvent.AddIntputDelegate(OnTag, TAG_MAIN_RANKING);

        cEvent = objMatch.AddComponent<GUIComponentEvent>();
        cEvent.AddIntputDelegate(OnTag, TAG_MATCH);

        cEvent = objRewardInfo.AddComponent<GUIComponentEvent>();
        cEvent.AddIntputDelegate(OnRewardInfo);


        m_mapTagObjs = new Dictionary<int, GameObject>();
        m_mapTagObjs.Add(TAG_MAIN_RANKING, objMainRanking);
        m_mapTagObjs.Add(TAG_MATCH, objMatch);

        UISprite objBack = objMainRanking.transform.Find(GUI_SPRITE_TAG_BACK).GetComponent<UISprite>();
        UILabel objLable = objMainRanking.transform.Find(GUI_LABEL_TAG_TXT).GetComponent<UILabel>();
        // Both tabs start with the normal look; SelectTag then gives the chosen one the pressed
        // look.
        objBack.spriteName = GUI_BACK_NORMAL_SPRITE;
        objLable.color = GUI_TAG_TEXT_NORMAL_COLOR;
        objLable.effectColor = GUI_TAG_TEXT_NORMAL_COLOR_TINT;

        objBack = objMatch.transform.Find(GUI_SPRITE_TAG_BACK).GetComponent<UISprite>();
        objLable = objMatch.transform.Find(GUI_LABEL_TAG_TXT).GetComponent<UILabel>();
        objBack.spriteName = GUI_BACK_NORMAL_SPRITE;
        objLable.color = GUI_TAG_TEXT_NORMAL_COLOR;
        objLable.effectColor = GUI_TAG_TEXT_NORMAL_COLOR_TINT;

        // Both containers get the same parent object, so only one of them should be visible at a
        // time, which ShowCurTag ensures.
        m_cMainRankingContain = new MainRankingContain(m_cGUIMgr, this, objParent);
        m_cMatchContain = new MatchContain(m_cGUIMgr, this, objParent);

        m_cRankingRewardInfo = new RankingRewardInfo(m_cGUIMgr);
    }

    //------------------------------------//选择一个标签
    public void SelectTag(int index)
    {
        // Puts the previous tab back to its normal look before the new one is highlighted.
        if (m_iCurTag != -1)
        {
            GameObject objTag = m_mapTagObjs[m_iCurTag];

            UISprite objBack = objTag.transform.Find(GUI_SPRITE_TAG_BACK).GetComponent<UISprite>();
            UILabel objLable = objTag.transform.Find(GUI_LABEL_TAG_TXT).GetComponent<UILabel>();

            objBack.spriteName = GUI_BACK_NORMAL_SPRITE;
            objLable.color = GUI_TAG_TEXT_NORMAL_COLOR;
            objLable.effectColor = GUI_TAG_TEXT_NORMAL_COLOR_TINT;
        }

        // With -1 only the previous tab is reset; m_iCurTag keeps its old value and the containers
        // are left as they are.
        if (index != -1)
        {
            // Any index other than the two tags throws, because the dictionary holds only those
            // two keys.
            GameObject objTag = m_mapTagObjs[index];

            UISprite objBack = objTag.transform.Find(GUI_SPRITE_TAG_BACK).GetComponent<UISprite>();
            UILabel objLable = objTag.transform.Find(GUI_LABEL_TAG_TXT).GetComponent<UILabel>();

            objBack.spriteName = GUI_BACK_PRESS_SPRITE;
            objLable.color = GUI_TAG_TEXT_PRESS_COLOR;
            objLable.effectColor = GUI_TAG_TEXT_PRESS_COLOR_TINT;

            // The tag is stored before ShowCurTag, which reads m_iCurTag to decide which container
            // to show.
            m_iCurTag = index;
            ShowCurTag();
        }
    }

    private void ShowCurTag()
    {
        // Both containers are hidden first, so the switch below leaves exactly the selected one
        // visible.
        HidenAllTagContain();
        switch (m_iCurTag)
        {
            case TAG_MAIN_RANKING:
                m_cMainRankingContain.Show();
                break;

            case TAG_MATCH:
                m_cMatchContain.Show();
                break;

        }
    }

    public override void Refresh()
    {
        // Passes the refresh only to the container of the selected tab; with no tab selected only
        // the base refresh runs.
        switch (m_iCurTag)
        {
            case TAG_MAIN_RANKING:
                m_cMainRankingContain.Refresh();
                break;
            case TAG_MATCH:
                m_cMatchContain.Refresh();
                break;
        }
        base.Refresh();
    }

    private void HidenAllTagContain()
    {
        m_cMainRankingContain.Hiden();//隐藏主界面
        m_cMatchContain.Hiden();
    }

    private void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Closing only hides the panel; the prefab and the data lists stay in memory.
            Hiden();
        }
    }

    private void OnTag(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // The tag value stored when the delegate was added in CreateGUI.
            int iTag = (int)arg[0];

            SelectTag(iTag);
        }
    }

    /// <summary>
    /// 显示奖励明细
    /// </summary>
    private void OnRewardInfo(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            GUIHelp guiHelp = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIHelp();
            // The help resource path must be set before Show so the help window shows the
            // ranking's reward details.
            guiHelp.StrResPath = "GUIHelp/Help_JingJiChang";
            guiHelp.Show();
        }
    }
}


/// <summary>
/// Shows one 20-entry page of the overall ranking and the player's own ranking, level and stage
/// label, with two buttons that pick a 200-entry stage and drag paging inside it.
/// </summary>
public class MainRankingContain : GUIBase
{

    /// <summary>
    /// Entries per page; every requested window is start to start + 19, inclusive.
    /// </summary>
    private const int GUI_SHOW_RANKING_ROLE_NUM = 20;
    #region ------------------配置文件参数-----------------------

    private const string RES_MAIN = "GUIRanking/MainRankingContain";
    private const string RES_RANKING_ROLE = "GUIRanking/RankingRole";

    private const string GUI_RANKING_ROLE_PARENT = "Parent";
    private const string GUI_LABEL_PLAYER_RANKING = "Dats/Ranking";
    private const string GUI_LABEL_PLAYER_LEVEL = "Dats/Level";
    private const string GUI_LABEL_PLAYER_STAGE = "Dats/Stage";
    private const string GUI_BTN_STAGE_SILVER = "Buttons/StageSilver";
    private const string GUI_BTN_STAGE_COPPER = "Buttons/StageCopper";
    private const string GUI_LABEL_PAGES = "Dats/Pages";

    private const string GUI_LABEL_ROLE_RANKING = "Ranking";
    private const string GUI_LABEL_ROLE_LEVEL = "Level";
    private const string GUI_LABEL_ROLE_COUNTRY = "Country";
    private const string GUI_LABEL_ROLE_NAME = "Name";

    private const string GUI_SPRITE_ROLE_STAGE_ICON = "StageIcon";
    private const string GUI_LABEL_ROLE_STAGE_LEVEL = "StageLevel";


    #endregion

    private UILabel m_cLabelRanking;
    private UILabel m_cLabelLevel;
    private UILabel m_cLabelStage;
    private UILabel m_cLabelPages;

    private GameObject m_cRankingRoleParent;
    private GameObject m_cResRankingRole;

    private GameObject m_cObjParent;

    private GUIRanking m_cGUIParent;

    private UIDraggablePanel m_cDragPanel;

    private int m_iRankingStart = 0;
    /// <summary>
    /// This first value is overwritten by Show and Hiden, which both set the end to start + 19.
    /// </summary>
    private int m_iRankingEnd = GUI_SHOW_RANKING_ROLE_NUM;

    /// <summary>
    /// Selects a 200-entry block of the ranking: 0 covers 0 to 199 (silver button), 1 covers 200 to
    /// 399 (copper button).
    /// </summary>
    private int m_iCurSelectStage = 0;

    private Vector3 m_cRankingRoleParentPos;

    /// <summary>
    /// Local position for the next row Refresh creates; it steps down by m_cRankingRoleInfoDis, 40
    /// units per row.
    /// </summary>
    private Vector3 m_cRankingRoleInfoNextPos = Vector3.zero;
    private Vector3 m_cRankingRoleInfoDis = new Vector3(0.0f, -40.0f, 0.0f);

    /// <summary>
    /// Sums the horizontal drag delta over the rows; OnRankingRole compares it with plus and minus
    /// 150 to choose paging.
    /// </summary>
    private Vector3 m_cDragCurPos = Vector3.zero;

    public MainRankingContain(GUIManager guiMgr, GUIRanking guiParent, GameObject Objparent)
        : base(guiMgr)
    {
        m_cObjParent = Objparent;
        m_cGUIParent = guiParent;
    }

    public override void Initialize()
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public override void Show()
    {
        CreateGUI();

        SetLocalPos(0, 0);

        // Every Show goes back to stage 0 and the first page, so a copper selection is not kept
        // between showings.
        m_iCurSelectStage = 0;
        m_iRankingStart = m_iCurSelectStage * 200;
        // For stage 0 the window is 0 to 19.
        m_iRankingEnd = m_iRankingStart + GUI_SHOW_RANKING_ROLE_NUM - 1;

        // The loading view is shown through m_cGUIMgr and again through the GameManager
        // singleton's GUI manager before the request is sent.
        m_cGUIMgr.GetGUILoading().Show();

        Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();

        Game.Base.Singleton<SendAgent>.GetInstance().ReqRankingTotleInfo(m_iRankingStart, m_iRankingEnd);

        base.Show();
    }

    public override void Hiden()
    {
        if (!IsShow())
            return;

        m_iRankingStart = 0;
        // Resets the window to 0 to 19 while leaving m_iCurSelectStage unchanged; Show resets the
        // stage anyway.
        m_iRankingEnd = m_iRankingStart + GUI_SHOW_RANKING_ROLE_NUM - 1;

        ClearRankingRoleObjs();

        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    public override void Refresh()
    {
        // Nothing is redrawn until the parent holds a ranking list, and old rows stay in place.
        if (m_cGUIParent.RankingRoleInfos == null)
            return;

        ClearRankingRoleObjs();
        List<RankingRoleInfo> lstRankingRoleInfos = m_cGUIParent.RankingRoleInfos;
        // The layout restarts at the parent's origin, so rows go to y = 0, -40, -80 and so on; a
        // full page of 20 ends at -760.
        m_cRankingRoleInfoNextPos = Vector3.zero;
        foreach (RankingRoleInfo info in lstRankingRoleInfos)
        {
            //获取国家信息
            CountryTable country = Game.Base.Singleton<CountryTableManager>.GetInstance().GetCountry(info.CountryID);

            GameObject objRankingRole = GameObject.Instantiate(m_cResRankingRole) as GameObject;
            // The stage name and icon come from the table lookup by the entry's rank number, not
            // from the data sent for the entry.
            RankingNameTable rankingname = Game.Base.Singleton<RankingTableManager>.GetInstance().GetRankingName(info.Ranking);

            objRankingRole.transform.parent = m_cRankingRoleParent.transform;
            objRankingRole.transform.localScale = Vector3.one;
            objRankingRole.transform.localPosition = m_cRankingRoleInfoNextPos;
            m_cRankingRoleInfoNextPos += m_cRankingRoleInfoDis;

            UILabel objNameLabel = objRankingRole.transform.Find(GUI_LABEL_ROLE_NAME).GetComponent<UILabel>();
            UILabel objLevelLabel = objRankingRole.transform.Find(GUI_LABEL_ROLE_LEVEL).GetComponent<UILabel>();
            UILabel objCountryLabel = objRankingRole.transform.Find(GUI_LABEL_ROLE_COUNTRY).GetComponent<UILabel>();
            UILabel objRankingLabel = objRankingRole.transform.Find(GUI_LABEL_ROLE_RANKING).GetComponent<UILabel>();

            UILabel objStageLevelLabel = objRankingRole.transform.Find(GUI_LABEL_ROLE_STAGE_LEVEL).GetComponent<UILabel>();

            UISprite objStageIcon = objRankingRole.transform.Find(GUI_SPRITE_ROLE_STAGE_ICON).GetComponent<UISprite>();

            objNameLabel.text = info.Name;
            objLevelLabel.text = info.Level.ToString();
            objCountryLabel.text = country.Name;
            objRankingLabel.text = info.Ranking.ToString();
            objStageLevelLabel.text = rankingname.RankingStageLevel;

            // The row uses the small version of the stage icon, named by adding "_small" to the
            // table's icon name.
            objStageIcon.spriteName = rankingname.RankingIcon + "_small";

            GUIComponentEvent cEvent = objRankingRole.AddComponent<GUIComponentEvent>();
            // Each row gets the drag handler, so a drag anywhere over the list feeds the paging in
            // OnRankingRole.
            cEvent.AddIntputDelegate(OnRankingRole);
        }

        m_cLabelLevel.text = Role.ROLE.GetBaseProperty().Level.ToString();
        // A player ranking of -1 means the player is not ranked; both the rank and the stage
        // labels then show "无".
        if (m_cGUIParent.CurPlayerRanking == -1)
        {
            m_cLabelStage.text = "无";
            m_cLabelRanking.text = "无";
        }
        else
        {
            m_cLabelRanking.text = m_cGUIParent.CurPlayerRanking.ToString();
            // The stage name is looked up with the player's own rank number.
            m_cLabelStage.text = Game.Base.Singleton<RankingTableManager>.GetInstance().GetRankingName(m_cGUIParent.CurPlayerRanking).RankingName;
        }
       
        base.Refresh();
    }

    private void CreateGUI()
    {
        // Runs once; later Shows reuse the same instance, the cached row prefab and the button
        // handlers.
        if (m_cGUIObject != null)
            return;

        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        // The row prefab is only loaded here, not instantiated; Refresh creates one copy of it per
        // entry.
        m_cResRankingRole = Resources.Load(RES_RANKING_ROLE) as GameObject;
        SetParent(m_cObjParent.transform);

        m_cLabelRanking = m_cGUIObject.transform.Find(GUI_LABEL_PLAYER_RANKING).GetComponent<UILabel>();
        m_cLabelLevel = m_cGUIObject.transform.Find(GUI_LABEL_PLAYER_LEVEL).GetComponent<UILabel>();
        m_cLabelStage = m_cGUIObject.transform.Find(GUI_LABEL_PLAYER_STAGE).GetComponent<UILabel>();
        m_cRankingRoleParent = m_cGUIObject.transform.Find(GUI_RANKING_ROLE_PARENT).gameObject;
        m_cRankingRoleParentPos = m_cRankingRoleParent.transform.localPosition;

        m_cDragPanel = m_cRankingRoleParent.GetComponent<UIDraggablePanel>();
        
        GameObject objSilverBtn = m_cGUIObject.transform.Find(GUI_BTN_STAGE_SILVER).gameObject;
        GameObject objCopperBtn = m_cGUIObject.transform.Find(GUI_BTN_STAGE_COPPER).gameObject;

        GUIComponentEvent cEvent = objSilverBtn.AddComponent<GUIComponentEvent>();
        cEvent.AddIntputDelegate(OnSilverBtn);

        cEvent = objCopperBtn.AddComponent<GUIComponentEvent>();
        cEvent.AddIntputDelegate(OnCopperBtn);
    }

    private void ClearRankingRoleObjs()
    {
        // The count is read before the loop; Unity's Destroy takes effect at the end of the frame,
        // so GetChild(i) stays valid for every index here.
        int iChildCount = m_cRankingRoleParent.transform.childCount;

        for (int i = 0; i < iChildCount; ++i)
        {
            GameObject obj = m_cRankingRoleParent.transform.GetChild(i).gameObject;
            GameObject.Destroy(obj);
        }

        // Puts the draggable list back at its start so a new page does not open at an old scroll
        // offset.
        m_cDragPanel.ResetPosition();
    }


    //--------------------------------------输入回调
    private void OnRankingRole(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
        }
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
        {
            // Only the horizontal part of the drag is summed; vertical movement does not count
            // towards paging.
            m_cDragCurPos += new Vector3(info.m_vecDelta.x, 0.0f, 0.0f);
        }

        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.PRESS)
        {
            // On a PRESS with m_bDone false the summed drag decides the paging; on a PRESS with
            // m_bDone true it is reset to zero.
            if (!info.m_bDone)
            {
                float fPosX = m_cDragCurPos.x;
                if (fPosX < -150.0f)//表示输入为向左拖拽
                {
                    //需要判断是否可以继续向下有排行榜数据
                    int iRankingMax = (m_iCurSelectStage + 1) * 200;//上限
                
                    // A next page is sent only if it ends within the stage. Example for stage 0:
                    // end 179 gives 199 <= 200, so the window becomes 180 to 199; end 199 gives
                    // 219 > 200, so paging stops.
                    if (m_iRankingEnd + GUI_SHOW_RANKING_ROLE_NUM <= iRankingMax&&!m_cGUIParent.IsRankingEnd)
                    {
                        //下一页
                        m_iRankingStart += GUI_SHOW_RANKING_ROLE_NUM;
                        m_iRankingEnd = m_iRankingStart + GUI_SHOW_RANKING_ROLE_NUM - 1;
                        Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
                        Game.Base.Singleton<SendAgent>.GetInstance().ReqRankingTotleInfo(m_iRankingStart, m_iRankingEnd);
                    }
                   
                }

                if (fPosX > 150.0f)
                {
                    // For stage 1 the lower limit is 200: a start of 220 is greater than 201, so
                    // the window goes back to 200 to 219, and at 200 it stops.
                    int iRankingMin = m_iCurSelectStage * 200;//下限
                    if (m_iRankingStart > iRankingMin + 1)
                    {
                        m_iRankingStart -= GUI_SHOW_RANKING_ROLE_NUM;
                        m_iRankingEnd = m_iRankingStart + GUI_SHOW_RANKING_ROLE_NUM - 1;
                        Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
                        Game.Base.Singleton<SendAgent>.GetInstance().ReqRankingTotleInfo(m_iRankingStart, m_iRankingEnd);
                    }

                }
                    

            }
            else 
            {
                // Clears the summed drag so the next gesture starts counting from zero.
                m_cDragCurPos = Vector3.zero;
            }
        }
    }

    private void OnSilverBtn(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // The silver button selects stage 0 and requests its first window, 0 to 19.
            m_iCurSelectStage = 0;

            m_iRankingStart = 0;
            m_iRankingEnd = m_iRankingStart + GUI_SHOW_RANKING_ROLE_NUM - 1;
            Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();

            Game.Base.Singleton<SendAgent>.GetInstance().ReqRankingTotleInfo(m_iRankingStart, m_iRankingEnd);
        }
    }

    private void OnCopperBtn(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // The copper button selects stage 1 and requests its first window, 200 to 219; drag
            // paging then stays within 200 to 399.
            m_iCurSelectStage = 1;

            m_iRankingStart = 200;
            m_iRankingEnd = m_iRankingStart + GUI_SHOW_RANKING_ROLE_NUM - 1;
            Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();

            Game.Base.Singleton<SendAgent>.GetInstance().ReqRankingTotleInfo(m_iRankingStart, m_iRankingEnd);
        }
    }

}
