/*
 * Lists legion applicants from LstLegionRoles as rows with name, level and battle value, each with
 * accept and reject buttons that send the applicant's ID to the server. Show builds the window
 * once. Refresh destroys every existing row and rebuilds one per list entry, stacking them 40
 * units apart. RemoveLegionRole only edits the list, so callers must Refresh to update the rows.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 军团管理界面
/// </summary>
public class GUILegionManager : GUIBase
{
    private const string RES_MAIN = "GUIlegion/LegionManager/GUILegionManager";
    private const string RES_MEMBER_CONTAIN = "GUIlegion/LegionManager/ManagerMember";
    private const string GUI_MEMBER_PARENT = "Parent";
    private const string GUI_LABEL_NAME = "Name";
    private const string GUI_LABEL_LEVEL = "Level";
    private const string GUI_LABEL_BATTLE_VALUE = "BattleValue";
    private const string GUI_BTN_OK = "Ok";
    private const string GUI_BTN_CANCEL = "Cancel";

    /// <summary>
    /// Row prefab, loaded once in CreateGUI and instantiated for each applicant by
    /// AddManagerMember.
    /// </summary>
    private GameObject m_cResMemberContain = null;
    private GameObject m_cMemberParent = null;
    /// <summary>
    /// Local position for the next row. Refresh resets it to zero and each AddManagerMember moves
    /// it by m_cVectorMemberDis, so three applicants sit at y 0, -40 and -80.
    /// </summary>
    private Vector3 m_cVectorNextMemberPos = Vector3.zero;
    private Vector3 m_cVectorMemberDis = new Vector3(0, -40, 0);

    private List<LegionRole> m_lstLegionRoles = new List<LegionRole>();

    #region Property
    /// <summary>
    /// The setter replaces the whole list; Refresh renders whatever list is held when it runs.
    /// </summary>
    public List<LegionRole> LstLegionRoles
    {
        get { return m_lstLegionRoles; }
        set { m_lstLegionRoles = value; }
    }
    #endregion

    #region Functions
    public GUILegionManager(GUIManager guiMgr)
        : base(guiMgr)
    {

    }

    public override void Initialize()
    {
    }

    public override void Show()
    {
        CreateGUI();
        base.Show();
    }

    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    public override void Refresh()
    {
        // Uses m_cMemberParent from CreateGUI, so Show must have run first. Unity's Destroy takes
        // effect at the end of the frame, so GetChild(i) still visits every old row during the
        // loop. childCount is read before new rows are added, so the new rows are not destroyed.
        int childCount = m_cMemberParent.transform.childCount;

        for (int i = 0; i < childCount; ++i)
        {
            Transform child = m_cMemberParent.transform.GetChild(i);
            GameObject.Destroy(child.gameObject);
        }
        m_cVectorNextMemberPos = Vector3.zero;

        foreach (LegionRole tmpRole in m_lstLegionRoles)
        {
            AddManagerMember(tmpRole);
        }

        base.Refresh();
    }
    /// <summary>
    /// 创建GUI
    /// </summary>
    private void CreateGUI()
    {
        if (null != m_cGUIObject)
        {
            return;
        }

        GameObject cRootCenter = GameObject.Find("ROOT/Anchor_Center");
        // The row prefab is only loaded here; copies are made per applicant in AddManagerMember.
        m_cResMemberContain = Resources.Load(RES_MEMBER_CONTAIN) as GameObject;
        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        SetParent(cRootCenter.transform);

        m_cMemberParent = m_cGUIObject.transform.Find(GUI_MEMBER_PARENT).gameObject;
    }

    private void AddManagerMember(LegionRole role)
    {
        GameObject memberContain = GameObject.Instantiate(m_cResMemberContain) as GameObject;
        memberContain.transform.parent = m_cMemberParent.transform;
        memberContain.transform.localScale = Vector3.one;
        memberContain.transform.localPosition = m_cVectorNextMemberPos;
        m_cVectorNextMemberPos += m_cVectorMemberDis;

        UILabel label_name = memberContain.transform.Find(GUI_LABEL_NAME).GetComponent<UILabel>();
        UILabel label_level = memberContain.transform.Find(GUI_LABEL_LEVEL).GetComponent<UILabel>();
        UILabel label_battleValue = memberContain.transform.Find(GUI_LABEL_BATTLE_VALUE).GetComponent<UILabel>();
        GameObject btn_ok = memberContain.transform.Find(GUI_BTN_OK).gameObject;
        GameObject btn_cancel = memberContain.transform.Find(GUI_BTN_CANCEL).gameObject;

        label_name.text = role.m_strName;
        label_level.text = role.m_iLevel.ToString();
        label_battleValue.text = role.m_iServerValue.ToString();

        GUIComponentEvent componentEvent = btn_ok.AddComponent<GUIComponentEvent>();
        // The applicant ID is stored as the delegate argument, and OnOk and OnCancel read it back
        // as arg[0].
        componentEvent.AddIntputDelegate(OnOk, role.m_lID);
        componentEvent = btn_cancel.AddComponent<GUIComponentEvent>();
        componentEvent.AddIntputDelegate(OnCancel, role.m_lID);
    }

    private void OnOk(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // The unboxing cast needs arg[0] to hold a boxed long; any other stored type throws
            // InvalidCastException.
            long lRoleID = (long)arg[0];
            Game.Base.Singleton<SendAgent>.GetInstance().AddLegionAskMember(lRoleID);
        }
    }

    private void OnCancel(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            long lRoleID = (long)arg[0];
            Game.Base.Singleton<SendAgent>.GetInstance().RemoveLegionAskMember(lRoleID);
        }
    }

    /// <summary>
    /// 从列表中移除某个申请玩家
    /// </summary>
    /// <param name="roleID"></param>
    public void RemoveLegionRole(long roleID)
    {
        // Removes only the first entry with this ID and stops; an unknown ID leaves the list
        // unchanged. The rows on screen stay as they are until Refresh.
        for (int i = 0; i < m_lstLegionRoles.Count; ++i)
        {
            if (m_lstLegionRoles[i].m_lID == roleID)
            {
                m_lstLegionRoles.RemoveAt(i);
                return;
            }
        }
    }
    #endregion
}
