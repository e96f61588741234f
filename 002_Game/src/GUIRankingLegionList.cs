/*
 * Shows a numbered ranking of legions from a list that the caller supplies through LstLegionInfo.
 * Refresh destroys the old rows and adds one row per entry in list order, numbered from 1 and
 * spaced 50 units downward. Close hides the list and reopens the legion panel. SetLegionJoinState
 * updates the join flag that OnJoin reads to choose between withdrawing a request and joining.
 */
using System.Collections.Generic;
using Game.Base;
using UnityEngine;
public class GUIRankingLegionList : GUIBase
{
    private const string RAS_MAIN = "GUILegion/GUILegionRankingList/GUILegionRankingList";
    private const string RES_LEGION_LIST_CONTAIN = "GUILegion/GUILegionRankingList/ListContain";

    private const string GUI_OBJ_PARENT = "Parent";
    private const string GUI_BTN_CLOSE = "Close";
    private const string GUI_LABEL_NUM = "Num";
    private const string GUI_LABEL_NAME = "Name";
    private const string GUI_LABEL_LEVEL = "Level";
    private const string GUI_LABEL_MEMBER_NUM = "MemberNum";

    private GameObject m_cResLegionListContain;

    private GameObject m_cLegionParent;

    /// <summary>
    /// Assigned by the caller; Refresh iterates it, so it must be non-null before Refresh runs.
    /// </summary>
    private List<LegionInfo> m_lstLegionInfo;
    private Vector3 m_cVectorLegionNextPos = Vector3.zero;
    /// <summary>
    /// Rows stack 50 units apart, so the third row sits at (0,-100,0).
    /// </summary>
    private Vector3 m_cVectorLegionDis = new Vector3(0, -50, 0);


    public GUIRankingLegionList(GUIManager guiMgr) :
        base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public List<LegionInfo> LstLegionInfo
    {
        set
        {
            this.m_lstLegionInfo = value;
        }

        get
        {
            return this.m_lstLegionInfo;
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
    /// Unity defers Destroy to the end of the frame, so indexing children in the loop stays valid.
    /// Ranks start at 1, so the list's first entry is labeled "1".
    /// </summary>
    public override void Refresh()
    {
        int count = m_cLegionParent.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform o = m_cLegionParent.transform.GetChild(i);
            GameObject.Destroy(o.gameObject);
        }

        m_cVectorLegionNextPos = Vector3.zero;

        int index = 1;
        foreach (LegionInfo info in m_lstLegionInfo)
        {
            AddLegionObj(index++, info);
        }

        base.Refresh();
    }

    public override void Destory()
    {
        base.Destory();
    }
    /// <summary>
    /// Loads the row prefab and builds the panel only once; later calls return immediately.
    /// </summary>
    private void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }
        GameObject anchorCenter = GameObject.Find("ROOT/Anchor_Center");

        m_cResLegionListContain = Resources.Load(RES_LEGION_LIST_CONTAIN) as GameObject;

        m_cGUIObject = GameObject.Instantiate(Resources.Load(RAS_MAIN)) as GameObject;
        SetParent(anchorCenter.transform);
        GameObject closeBTN = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        m_cLegionParent = m_cGUIObject.transform.Find(GUI_OBJ_PARENT).gameObject;
        GUIComponentEvent gui = closeBTN.AddComponent<GUIComponentEvent>();
        gui.AddIntputDelegate(OnClose);

    }

    /// <summary>
    /// Fills one row at the next slot and advances the slot by 50 units.
    /// </summary>
    private void AddLegionObj(int legionIndex, LegionInfo info)
    {
        GameObject legionObj = GameObject.Instantiate(m_cResLegionListContain) as GameObject;
        legionObj.transform.parent = m_cLegionParent.transform;
        legionObj.transform.localScale = Vector3.one;
        legionObj.transform.localPosition = m_cVectorLegionNextPos;
        m_cVectorLegionNextPos += m_cVectorLegionDis;
        UILabel numLabel = legionObj.transform.Find(GUI_LABEL_NUM).GetComponent<UILabel>();
        UILabel nameLabel = legionObj.transform.Find(GUI_LABEL_NAME).GetComponent<UILabel>();
        UILabel levelLabel = legionObj.transform.Find(GUI_LABEL_LEVEL).GetComponent<UILabel>();
        UILabel memberNumLabel = legionObj.transform.Find(GUI_LABEL_MEMBER_NUM).GetComponent<UILabel>();

        numLabel.text = legionIndex.ToString();
        nameLabel.text = info.m_strLegionName;
        levelLabel.text = info.m_nLegionLevel.ToString();
        memberNumLabel.text = info.m_nCurrentMemberCount.ToString();
    }

    void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    Hiden();
                    m_cGUIMgr.GetGUILegion().Show();
                    break;
                }
        }
    }

    /// <summary>
    /// arg[0] is the LegionInfo for the row. If a join request is already pending, it is withdrawn;
    /// otherwise a join request is sent.
    /// </summary>
    void OnJoin(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    LegionInfo legionInfo = (LegionInfo)arg[0];
                    if (legionInfo.m_bIsJion)
                    {
                        SendAgent.GetInstance().CancelRequest(legionInfo.m_nLegionID);
                    }
                    else
                    {
                        SendAgent.GetInstance().JoinLegion(legionInfo.m_nLegionID);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Updates every entry with the matching ID, not just the first. The rows are not rebuilt here.
    /// </summary>
    public void SetLegionJoinState(long id, bool state)
    {
        for (int i = 0; i < m_lstLegionInfo.Count; i++)
        {
            if (m_lstLegionInfo[i].m_nLegionID == id)
            {
                m_lstLegionInfo[i].m_bIsJion = state;
            }
        }
    }

}
