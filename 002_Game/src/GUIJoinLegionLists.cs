/*
 * Lists joinable legions, one row each, and lets the player request to join a legion or cancel a
 * pending request. The list data is set from outside through LstLegionInfo. Refresh then destroys
 * the old rows and builds one row per entry from a row prefab, stacking the rows downward. Each
 * row's button carries its LegionInfo, so OnJoin knows which legion to send and whether to cancel
 * or join, and SetLegionJoinState flips that flag on matching entries. Show only builds and
 * centres the frame; the rows come from Refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using static Role;
using Game.Base;

public class GUIJoinLegionLists : GUIBase
{
    private const string RAS_MAIN = "GUILegion/GUILegionJoinList/GUILegionJoinList";
    private const string RES_LEGION_LIST_CONTAIN = "GUILegion/GUILegionJoinList/ListContain";
    
    private const string GUI_OBJ_PARENT = "Parent";
    private const string GUI_BTN_CLOSE = "Close";

    private const string GUI_LABEL_NUM          = "Num";
    private const string GUI_LABEL_NAME         = "Name";
    private const string GUI_LABEL_LEVEL        = "Level";
    private const string GUI_LABEL_MEMBER_NUM   = "MemberNum";

    private const string GUI_BTN_JOIN = "Join";
    private const string GUI_SPRITE_JOIN = "ShenQingJiaRu";
    private const string GUI_SPRITE_CANCEL_JOIN = "QuXiaoShenQing";

    /// <summary>
    /// Row prefab loaded once in CreateGUI and instantiated once per row; it is never placed in the
    /// scene itself.
    /// </summary>
    private GameObject m_cResLegionListContain;
    private GameObject m_cLegionParent;

    private List<LegionInfo> m_lstLegionInfo;

    /// <summary>
    /// Position of the next row. Each row moves it by m_cVectorLegionDis, so the rows sit at y 0,
    /// -50, -100 and so on.
    /// </summary>
    private Vector3 m_cVectorLegionNextPos = Vector3.zero;
    private Vector3 m_cVectorLegionDis = new Vector3(0f, -50f, 0f);

    public GUIJoinLegionLists(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public List<LegionInfo> LstLegionInfo
    {
        get
        {
            return m_lstLegionInfo;
        }
        set
        {
            m_lstLegionInfo = value;
        }
    }

    public override void Initialize()
    {

    }

    public override void Show()
    {
        CreateGUI();
        SetLocalPos(0, 0);
        base.Show();
    }

    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    /// <summary>
    /// Needs CreateGUI to have run, so that m_cLegionParent is set, and a list assigned through
    /// LstLegionInfo; the foreach has no null check.
    /// </summary>
    public override void Refresh()
    {
        // The child count is read once, and Unity defers Destroy until the end of the frame, so
        // GetChild(index) keeps returning the old rows throughout this loop.
        for (int legionIndex = m_cLegionParent.transform.childCount, index = 0; index < legionIndex; index++)
        {
            Transform child = m_cLegionParent.transform.GetChild(index);
            GameObject.Destroy(child.gameObject);
        }

        // Reset so the new rows start again at the top instead of below the destroyed ones.
        m_cVectorLegionNextPos = Vector3.zero;

        // Row numbers shown to the player start at 1, not at the list index.
        int count = 1;
        foreach (LegionInfo legionInfo in m_lstLegionInfo)
        {
            AddLegionObj(count++, legionInfo);
        }

        base.Refresh();
    }

    public override void Destory()
    {
        base.Destory();
    }

    private void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }

        GameObject cAnchorPos = GameObject.Find("ROOT/Anchor_Center");


        m_cResLegionListContain = Resources.Load(RES_LEGION_LIST_CONTAIN) as GameObject;
        m_cGUIObject = GameObject.Instantiate(Resources.Load(RAS_MAIN)) as GameObject;
        SetParent(cAnchorPos.transform);

        GameObject btnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;

        m_cLegionParent = m_cGUIObject.transform.Find(GUI_OBJ_PARENT).gameObject;

        GUIComponentEvent cEvent = btnClose.AddComponent<GUIComponentEvent>();
        cEvent.AddIntputDelegate(OnClose);
    }


    private void AddLegionObj(int legionIndex, LegionInfo info)
    {
        GameObject tempLegionUI     = GameObject.Instantiate(m_cResLegionListContain) as GameObject;
        tempLegionUI.transform.parent = m_cLegionParent.transform;
        tempLegionUI.transform.localScale = Vector3.one;

        tempLegionUI.transform.localPosition = m_cVectorLegionNextPos;
        m_cVectorLegionNextPos += m_cVectorLegionDis;

        UILabel labelIndex          = tempLegionUI.transform.Find(GUI_LABEL_NUM).GetComponent<UILabel>();
        UILabel labelLegionName     = tempLegionUI.transform.Find(GUI_LABEL_NAME).GetComponent<UILabel>();
        UILabel labelLevel          = tempLegionUI.transform.Find(GUI_LABEL_LEVEL).GetComponent<UILabel>();
        UILabel labelMemberNum      = tempLegionUI.transform.Find(GUI_LABEL_MEMBER_NUM).GetComponent<UILabel>();

        GameObject joinBtn          = tempLegionUI.transform.Find(GUI_BTN_JOIN).gameObject;
        UISprite btnSprite          = joinBtn.transform.Find("Txt").GetComponent<UISprite>();
        // Entries already requested show the cancel sprite; the others show the join sprite.
        btnSprite.spriteName        = info.m_bIsJion ? GUI_SPRITE_CANCEL_JOIN : GUI_SPRITE_JOIN;

        labelIndex.text             = legionIndex.ToString();
        labelLegionName.text        = info.m_strLegionName;
        labelLevel.text             = info.m_nLegionLevel.ToString();
        labelMemberNum.text         = info.m_nCurrentMemberCount.ToString();

        GUIComponentEvent cEvent    = joinBtn.AddComponent<GUIComponentEvent>();
        // The LegionInfo is handed to the button and comes back as arg[0] in OnJoin.
        cEvent.AddIntputDelegate(OnJoin, info);
    }

    private void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    private void OnJoin(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            LegionInfo legionInfo = (LegionInfo)arg[0];
            // A pending request is cancelled, otherwise a join request is sent; in both cases the
            // loading panel is shown after sending.
            if (legionInfo.m_bIsJion)
            {
                Singleton<SendAgent>.GetInstance().CancelRequest(legionInfo.m_nLegionID);
                m_cGUIMgr.GetGUILoading().Show();
            } 
            else
            {
                Singleton<SendAgent>.GetInstance().JoinLegion(legionInfo.m_nLegionID);
                m_cGUIMgr.GetGUILoading().Show();
            }
        }
    }

    /// <summary>
    /// Sets the flag on every entry with that id, not only the first. Rows are not rebuilt here, so
    /// button sprites change only on the next Refresh. LegionInfo is a reference type changed in
    /// place, so the object held by a row reflects the new state.
    /// </summary>
    public void SetLegionJoinState(long id, bool state)
    {
        for (int index = 0; index < m_lstLegionInfo.Count; index++)
        {
            if (m_lstLegionInfo[index].m_nLegionID == id)
            {
                m_lstLegionInfo[index].m_bIsJion = state;
            }
        }
    }
}
