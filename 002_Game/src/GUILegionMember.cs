/*
 * Lists legion members as rows showing name, office name, level and battle value, each with a
 * manage button. m_lCurManagerLegionRoleID records whose action menu is open; clicking manage
 * toggles it and calls Refresh, which rebuilds all rows and inserts the menu right below the
 * selected member. The menu offers promote, demote, hand over leadership and remove, enabled by
 * comparing the player's office value with the member's. Each menu button sends a request carrying
 * the member's ID. The public setters edit the cached LegionRole list without refreshing.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUILegionMember : GUIBase
{
    private const string RES_MAIN = "GUILegion/LegionMember/GUILegionMember";
    private const string RES_MEMBER_OBJ = "GUILegion/LegionMember/Member";
    private const string RES_MEMBER_MENU = "GUILegion/LegionManager/GUILegionManagerMenu";
    private const string GUI_OBJ_PARENT = "Parent";
    private const string GUI_LABEL_NAME = "Name";
    private const string GUI_LABEL_OFFICE = "Position";
    private const string GUI_LABEL_LEVEL = "Level";
    private const string GUI_LABEL_BATTLE_VALUE = "BattleValue";
    private const string GUI_BTN_MANAGER = "Manager";
    private const string GUI_BTN_UP_OFFICE = "UpOffice";
    private const string GUI_BTN_DOWN_OFFICE = "DownOffice";
    private const string GUI_BTN_GIVE_LEADER = "GiveLeader";
    private const string GUI_BTN_REMOVE_MEMBER = "RemoveMember";

    private GameObject m_cResMemberContain = null;
    private GameObject m_cResMemberMenu = null;
    private GameObject m_cMemberParent = null;
    private List<LegionRole> m_lstLegionRole = new List<LegionRole>();
    /// <summary>
    /// ID of the member whose menu is open, with -1 for none. Hiden resets it and OnManager toggles
    /// it.
    /// </summary>
    private long m_lCurManagerLegionRoleID = -1;

    /// <summary>
    /// Next vertical slot. A member row advances it by m_cVectorMemberMenuDis (-35 in y) and an
    /// open menu by m_cVectorMemberDis (-50).
    /// </summary>
    private Vector3 m_cVectorNextMemberPos = Vector3.zero;
    private Vector3 m_cVectorMemberDis = new Vector3(0, -50, 0);
    private Vector3 m_cVectorMemberMenuDis = new Vector3(0, -35, 0);

    #region Property
    public List<LegionRole> LstLegionRole
    {
        get { return m_lstLegionRole; }
        set { m_lstLegionRole = value; }
    }
    #endregion

    #region Functions
    public GUILegionMember(GUIManager guiMgr)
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
        // Closing the window also closes any open member menu, so the next Show starts with none
        // selected.
        m_lCurManagerLegionRoleID = -1;
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Refresh()
    {
        // Old children are destroyed (removal happens at frame end) and positions restart at zero.
        // Example with members A, B and C and B's menu open: A at y 0, B at -35, the menu at -80
        // (slot -70 plus its own -10), and C at -120.
        int childCount = m_cMemberParent.transform.childCount;

        for (int i = 0; i < childCount; ++i)
        {
            Transform child = m_cMemberParent.transform.GetChild(i);
            GameObject.Destroy(child.gameObject);
        }
        m_cVectorNextMemberPos = Vector3.zero;

        foreach (LegionRole tmpRole in LstLegionRole)
        {
            AddMemberObj(tmpRole);
            // The menu is added right after its member's row, so it takes the slot beneath it. If
            // the selected ID is no longer in the list, no menu appears.
            if (m_lCurManagerLegionRoleID == tmpRole.m_lID)
            {
                AddMemberMenu(tmpRole);
            }
        }

        base.Refresh();
    }

    public override void Destory()
    {
        base.Destory();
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
        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        m_cResMemberContain = Resources.Load(RES_MEMBER_OBJ) as GameObject;
        m_cResMemberMenu = Resources.Load(RES_MEMBER_MENU) as GameObject;
        SetParent(cRootCenter.transform);

        m_cMemberParent = m_cGUIObject.transform.Find(GUI_OBJ_PARENT).gameObject;
    }

    /// <summary>
    /// 增加军团成员
    /// </summary>
    /// <param name="role"></param>
    private void AddMemberObj(LegionRole role)
    {
        GameObject memberContain = GameObject.Instantiate(m_cResMemberContain) as GameObject;
        memberContain.transform.parent = m_cMemberParent.transform;
        memberContain.transform.localScale = Vector3.one;
        memberContain.transform.localPosition = m_cVectorNextMemberPos;
        m_cVectorNextMemberPos += m_cVectorMemberMenuDis;

        UILabel label_name = memberContain.transform.Find(GUI_LABEL_NAME).GetComponent<UILabel>();
        UILabel label_office = memberContain.transform.Find(GUI_LABEL_OFFICE).GetComponent<UILabel>();
        UILabel label_level = memberContain.transform.Find(GUI_LABEL_LEVEL).GetComponent<UILabel>();
        UILabel label_battleValue = memberContain.transform.Find(GUI_LABEL_BATTLE_VALUE).GetComponent<UILabel>();
        GameObject btn_manager = memberContain.transform.Find(GUI_BTN_MANAGER).gameObject;

        int playerOffice = Role.ROLE.GetBaseProperty().LegionOfficePosition;

        // Manage is disabled for the player's own row and for any member whose office value is
        // equal to or higher than the player's. For example, a player at 1 can manage members at 0
        // only.
        if (playerOffice <= role.m_iPositionOffice || role.m_lID == Role.ROLE.GetBaseProperty().ID)
        {
            Game.Utili.GameGUIUtility.SetGreenImageButtonEnable(btn_manager, false);
        }

        label_name.text = role.m_strName;
        // The office value indexes LEGION_OFFICE_NAME, so it must lie within that array's bounds.
        label_office.text = GAME_DEFINE.LEGION_OFFICE_NAME[role.m_iPositionOffice];
        label_level.text = role.m_iLevel.ToString();
        label_battleValue.text = role.m_iServerValue.ToString();

        GUIComponentEvent componentEvent = btn_manager.AddComponent<GUIComponentEvent>();
        // The LegionRole object itself is the delegate argument, so later edits to it through
        // SetLegionRoleOfficePosition or ChangeLegionLeader are seen when OnManager runs.
        componentEvent.AddIntputDelegate(OnManager, role);
    }

    private void AddMemberMenu(LegionRole role)
    {
        GameObject cMemberMenu = GameObject.Instantiate(m_cResMemberMenu) as GameObject;
        cMemberMenu.transform.parent = m_cMemberParent.transform;
        cMemberMenu.transform.localScale = Vector3.one;
        // The menu is drawn 10 units below its slot.
        cMemberMenu.transform.localPosition = new Vector3(0, -10, 0) + m_cVectorNextMemberPos;
        m_cVectorNextMemberPos += m_cVectorMemberDis;

        GameObject btn_UpOffice = cMemberMenu.transform.Find(GUI_BTN_UP_OFFICE).gameObject;
        GameObject btn_DownOffice = cMemberMenu.transform.Find(GUI_BTN_DOWN_OFFICE).gameObject;
        GameObject btn_GiveLeader = cMemberMenu.transform.Find(GUI_BTN_GIVE_LEADER).gameObject;
        GameObject btn_RemoveMember = cMemberMenu.transform.Find(GUI_BTN_REMOVE_MEMBER).gameObject;

        int playerLegionPosition = Role.ROLE.GetBaseProperty().LegionOfficePosition;
        // Hand over leadership is enabled only when the player's office value is 2.
        if (playerLegionPosition != 2)
        {
            Game.Utili.GameGUIUtility.SetRedImageButtonEnable(btn_GiveLeader, false);
        }
        else
        {
            Game.Utili.GameGUIUtility.SetRedImageButtonEnable(btn_GiveLeader, true);
        }
        GameLog.Log("playerLegionPosition = " + playerLegionPosition + " role.m_iPositionOffice = " + role.m_iPositionOffice);
        // Remove is disabled for members at or above the player's office value; otherwise the
        // prefab's own state is kept.
        if (playerLegionPosition <= role.m_iPositionOffice)
        {
            Game.Utili.GameGUIUtility.SetRedImageButtonEnable(btn_RemoveMember, false);
        }

        // Demote is enabled only for members at office value 1; 0 or below and 2 or above disable
        // it.
        if ((role.m_iPositionOffice <= 0) || (role.m_iPositionOffice >= 2))
        {
            Game.Utili.GameGUIUtility.SetRedImageButtonEnable(btn_DownOffice, false);
        }
        else
        {
            Game.Utili.GameGUIUtility.SetRedImageButtonEnable(btn_DownOffice, true); 
        }

        // Promote is enabled only for members below office value 1.
        if (role.m_iPositionOffice >= 1)
        {
            Game.Utili.GameGUIUtility.SetRedImageButtonEnable(btn_UpOffice, false);
        }
        else
        {
            Game.Utili.GameGUIUtility.SetRedImageButtonEnable(btn_UpOffice, true);
        }

        // Office value 2 keeps the states set above. Value 1 has promote, demote and hand over
        // disabled again through the green helper, overriding the earlier checks. For example, a
        // player at 1 opening a member at 0 first gets promote enabled, then disabled here.
        if (playerLegionPosition == 2)
        { 
        }
        else if (playerLegionPosition == 1)
        {
            Game.Utili.GameGUIUtility.SetGreenImageButtonEnable(btn_UpOffice, false);
            Game.Utili.GameGUIUtility.SetGreenImageButtonEnable(btn_DownOffice, false);
            Game.Utili.GameGUIUtility.SetGreenImageButtonEnable(btn_GiveLeader, false);
        }

        GUIComponentEvent componentEvent = btn_UpOffice.AddComponent<GUIComponentEvent>();
        componentEvent.AddIntputDelegate(OnUpOffice, role);
        componentEvent = btn_DownOffice.AddComponent<GUIComponentEvent>();
        componentEvent.AddIntputDelegate(OnDownOffice, role);
        componentEvent = btn_GiveLeader.AddComponent<GUIComponentEvent>();
        componentEvent.AddIntputDelegate(OnGiveLeader, role);
        componentEvent = btn_RemoveMember.AddComponent<GUIComponentEvent>();
        componentEvent.AddIntputDelegate(OnRemoveMember, role);
    }

    private void OnUpOffice(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Each menu handler casts arg[0] back to the LegionRole passed in AddMemberMenu and
            // sends only its ID.
            LegionRole role = (LegionRole)arg[0];
            Game.Base.Singleton<SendAgent>.GetInstance().UpLegionMemberPosition(role.m_lID);
        }
    }

    private void OnDownOffice(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            LegionRole role = (LegionRole)arg[0];
            Game.Base.Singleton<SendAgent>.GetInstance().DownLegionMemberPosition(role.m_lID);
        }
    }

    private void OnGiveLeader(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            LegionRole role = (LegionRole)arg[0];
            Game.Base.Singleton<SendAgent>.GetInstance().ShiftLegionLeader(role.m_lID);
        }
    }

    private void OnRemoveMember(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            LegionRole role = (LegionRole)arg[0];
            Game.Base.Singleton<SendAgent>.GetInstance().RemoveLegionMember(role.m_lID);
        }
    }

    private void OnManager(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            LegionRole role = (LegionRole)arg[0];
            // Clicking the open member's manage button closes the menu, and clicking another
            // member's moves it there. Refresh rebuilds every row to show the change.
            if (m_lCurManagerLegionRoleID == role.m_lID)
            {
                m_lCurManagerLegionRoleID = -1;
            }
            else
            {
                m_lCurManagerLegionRoleID = role.m_lID;
            }
            Refresh();
        }
    }

    /// <summary>
    /// 设置职位
    /// </summary>
    /// <param name="roleID"></param>
    /// <param name="position">军团职位</param>
    public void SetLegionRoleOfficePosition(long roleID, int position)
    {
        // Updates every entry with this ID, not only the first. The displayed rows change only on
        // the next Refresh.
        foreach (LegionRole tmpRole in m_lstLegionRole)
        {
            if (tmpRole.m_lID == roleID)
            {
                tmpRole.m_iPositionOffice = position;
            }
        }
    }

    public void RemoveLegionRole(long roleID)
    {
        // Removes only the first entry with this ID; an unknown ID leaves the list unchanged.
        for (int i = 0; i < m_lstLegionRole.Count; ++i)
        {
            if (m_lstLegionRole[i].m_lID == roleID)
            {
                m_lstLegionRole.RemoveAt(i);
                return;
            }
        }
    }

    public void ChangeLegionLeader(long roleID)
    {
        // One pass: any member at 2 is set to 1, and the member with roleID is set to 2. If that
        // member already held 2, it is lowered and raised again in the same iteration, so it ends
        // at 2 and every other former holder of 2 ends at 1.
        foreach (LegionRole tmpRole in m_lstLegionRole)
        {
            if (tmpRole.m_iPositionOffice == 2)
            {
                tmpRole.m_iPositionOffice = 1;
            }
            if (tmpRole.m_lID == roleID)
            {
                tmpRole.m_iPositionOffice = 2;
            }
        }
    }

    #endregion
}
