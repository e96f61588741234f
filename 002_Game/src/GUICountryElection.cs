/*
 * Shows the country election panel. It builds the UI from prefabs on first Show, and Refresh fills
 * it from the Country singleton with rule indicators, a countdown, a candidate count and one
 * clickable row per candidate. Clicking a row stores its row index as the selection. The ticket
 * button turns that index back into a candidate ID by walking the same list the rows were built
 * from, while the join button sends its request directly. Update keeps the countdown label current
 * and asks the server once for fresh election data when both the running and the next election
 * times reach zero.
 */
using System;
using UnityEngine;
using Game.Base;
using Game.Utili;

public class GUICountryElection : GUIBase
{
    /// <summary>
    /// Local position for the next candidate row. AddElectionRole advances it by m_cElectionRoleDis
    /// and ClearAllElectionRoleObj resets it, so rows stack downward 30 units apart: 0, -30, -60.
    /// </summary>
    private Vector3 m_cNextElectionRolePos = Vector3.zero;
    private readonly Vector3 m_cElectionRoleDis = new Vector3(0, -30, 0);
    /// <summary>
    /// Row objects by row index, kept so the next Refresh can destroy them; its nine slots match
    /// the count shown as n/9.
    /// </summary>
    private GameObject[] m_lstElectionRoleObjs = new GameObject[9];
    /// <summary>
    /// Row index of the selected candidate, or -1 for none; Refresh resets it because the rows are
    /// rebuilt.
    /// </summary>
    private int m_iSelectRoleIndex = -1;

    private GameObject m_cResElectionRole;

    private GameObject m_cBtnElectionJoin;
    private GameObject m_cBtnElectionTicket;

    private GameObject m_cConditionTop50;
    private GameObject m_cConditionLastKing;

    private GameObject m_cElectionRoleParent;

    private UILabel m_cLabelElectionNum;
    private UILabel m_cLabelElectionTime; //选举倒计时

    private GameObject m_cParent;
    
    /// <summary>
    /// Makes UpdateElectionTime send its data request only once. Show and the request itself set
    /// it, and Refresh clears it.
    /// </summary>
    private bool needDatRefresh;

    public GUICountryElection(GUIManager guiMgr, GameObject parent)
        : base(guiMgr)
    {
        this.m_cParent = parent;
    }

    public override void Initialize() { }

    //创建GUI
    private void CreateElection()
    {
        // Builds only once; later Show calls reuse the existing object.
        if (m_cGUIObject != null) return;
        const string RES_ELECTION = "GUICountry/Country_Election";
        const string RES_ELECTION_ROLE = "GUICountry/CountryElectionRole";

        const string GUI_BTN_GIVE_TICKET = "All_Button/Ticket";
        const string GUI_BTN_JOIN_ELECTION = "All_Button/Join";

        const string GUI_GAMEOBJ_ROLE_PARENT = "Parent";
        const string GUI_ELECTION_TIME = "Dats/LeftTime";
        const string GUI_SPRITE_IS_IN_50 = "Dats/Condition1";
        const string GUI_SPRITE_NOT_KING_IN_4 = "Dats/Condition2";
        const string GUI_ELECTION_NUMS = "Dats/Nums";

        
        GameObject objRes = Resources.Load(RES_ELECTION) as GameObject;
        m_cResElectionRole = Resources.Load(RES_ELECTION_ROLE) as GameObject;

        
        m_cGUIObject = GameObject.Instantiate(objRes) as GameObject;

        m_cGUIObject.transform.parent = m_cParent.transform;
        m_cGUIObject.transform.localPosition = Vector3.zero;
        m_cGUIObject.transform.localScale = Vector3.one;

        m_cBtnElectionJoin = m_cGUIObject.transform.Find(GUI_BTN_JOIN_ELECTION).gameObject;
        m_cBtnElectionTicket = m_cGUIObject.transform.Find(GUI_BTN_GIVE_TICKET).gameObject;
        m_cElectionRoleParent = m_cGUIObject.transform.Find(GUI_GAMEOBJ_ROLE_PARENT).gameObject;
        m_cConditionTop50 = m_cGUIObject.transform.Find(GUI_SPRITE_IS_IN_50).gameObject;
        m_cConditionLastKing = m_cGUIObject.transform.Find(GUI_SPRITE_NOT_KING_IN_4).gameObject;
        m_cLabelElectionNum = m_cGUIObject.transform.Find(GUI_ELECTION_NUMS).GetComponent<UILabel>();
        m_cLabelElectionTime = m_cGUIObject.transform.Find(GUI_ELECTION_TIME).GetComponent<UILabel>();

        GUIComponentEvent input = m_cBtnElectionJoin.AddComponent<GUIComponentEvent>();
        input.AddIntputDelegate(OnElectionJoin);

        input = m_cBtnElectionTicket.AddComponent<GUIComponentEvent>();
        input.AddIntputDelegate(OnElectionTicket);
    }

    /// <summary>
    /// Marks one election rule as met or not met. The icon is visible only when met, and the text
    /// gets one of two fixed colors.
    /// </summary>
    private void SetElectionCondition(GameObject obj, bool ok)
    {
        const string GUI_ELECTION_CONDITION_ICON = "Icon";
        const string GUI_ELECTION_CONDITION_TEXT = "Text";

        UISprite icon = obj.transform.Find(GUI_ELECTION_CONDITION_ICON).GetComponent<UISprite>();
        UILabel text = obj.transform.Find(GUI_ELECTION_CONDITION_TEXT).GetComponent<UILabel>();

        if (ok)
        {
            icon.enabled = true;
            text.color = NGUITools.ParseColor("cac7b3", 0);
        }
        else
        {
            icon.enabled = false;
            text.color = NGUITools.ParseColor("C88383", 0);
        }
    }

    //设置选择
    private void SetSelectElectionRole()
    {

    }
    
    /// <summary>
    /// Instantiates one candidate row under the row parent, fills in its number, name and military
    /// title, and registers a click handler that passes index back. index must be 0 to 8 to fit
    /// m_lstElectionRoleObjs. Nothing is added if the row prefab failed to load.
    /// </summary>
    private void AddElectionRole(CountryElectionRoleDat role, int index)
    {
        const string GUI_ELECTION_ROLE_NUM = "Num";
        const string GUI_ELECTION_ROLE_NAME = "Name";
        const string GUI_ELECTION_ROLE_OFFER = "Offer";
        const string GUI_ELECTION_ROLE_SELECT = "Select";

         
        if (this.m_cResElectionRole != null)
        {
            GameObject objCell = GameObject.Instantiate(m_cResElectionRole) as GameObject;

            objCell.transform.parent = this.m_cElectionRoleParent.transform;
            objCell.transform.localScale = Vector3.one;
            // The position comes from the running cursor, not from index, so rows stay contiguous
            // as long as Refresh cleared them first.
            objCell.transform.localPosition = m_cNextElectionRolePos;
            this.m_cNextElectionRolePos += m_cElectionRoleDis;

            UILabel labelName = objCell.transform.Find(GUI_ELECTION_ROLE_NAME).GetComponent<UILabel>();
            UILabel labelNum = objCell.transform.Find(GUI_ELECTION_ROLE_NUM).GetComponent<UILabel>();
            UILabel labelOffer = objCell.transform.Find(GUI_ELECTION_ROLE_OFFER).GetComponent<UILabel>();
            GameObject objSelect = objCell.transform.Find(GUI_ELECTION_ROLE_SELECT).gameObject;
            // New rows start unselected; SetElectionRoleObjSelect turns the marker on later.
            objSelect.SetActiveRecursively(false);

            labelName.text = role.Name;
            // Shown numbers are one-based, so row index 0 displays 1.
            labelNum.text = (index + 1).ToString();
            // The title is looked up in the honour table by the candidate's battle value.
            labelOffer.text = HonourTableManager.GetInstance().GetCurHonourTable(role.BattleValue).Military;

            GUIComponentEvent input = objCell.AddComponent<GUIComponentEvent>();
            // index becomes the first callback argument, read back in OnElectionRole as arg[0].
            input.AddIntputDelegate(OnElectionRole, index);
            
            m_lstElectionRoleObjs[index] = objCell; //放进去 准备销毁
        }
    }
    
    //设置投票对象
    private void SetElectionRoleObjSelect(int index)
    {
        const string GUI_ELECTION_ROLE_SELECT = "Select";

        // Shows the marker on the row at index and hides it on every other filled slot. An index
        // of -1 leaves all markers off.
        for (int i = 0; i < 9; ++i)
        {
            if (m_lstElectionRoleObjs[i] != null)
            {
                GameObject objSelect = m_lstElectionRoleObjs[i].transform.Find(GUI_ELECTION_ROLE_SELECT).gameObject;

                if (i == index)
                {
                    objSelect.SetActiveRecursively(true);
                }
                else
                {
                    objSelect.SetActiveRecursively(false);
                }
            }
        }
    }

    public override void Refresh()
    {
        if (this.m_cGUIObject == null) return;

        // The rows are about to be rebuilt, so an old selection index could point at a different
        // candidate.
        this.m_iSelectRoleIndex = -1;
        this.needDatRefresh = false;
        Country country = Country.GetInstance();

        SetElectionCondition(this.m_cConditionTop50, country.ElectionRuleTop50);
        SetElectionCondition(this.m_cConditionLastKing, country.ElectionRuleLastKing);
        m_cLabelElectionTime.text = GameGUIUtility.UNIXTimeToTimeString((long)country.LeftElectionTime);

        if (country.ElectionRoleDats == null) m_cLabelElectionNum.enabled = false;
        else
        {
            this.m_cLabelElectionNum.enabled = true;
            // For example, 4 entries show "4/9". Length counts every entry, including those with
            // ID 0 that are not drawn as rows.
            this.m_cLabelElectionNum.text = country.ElectionRoleDats.Length + "/" + 9;
        }
        bool isInElection = false;

        int addIndex = 0;

        ClearAllElectionRoleObj();

        if (country.ElectionRoleDats != null)
        {
            foreach (CountryElectionRoleDat dat in country.ElectionRoleDats)
            {
                // Checks whether the local player is already a candidate, which disables joining
                // below.
                if (dat.ID == Role.ROLE.GetBaseProperty().ID) isInElection = true;

                // Entries with ID 0 are skipped and addIndex only counts added rows, so row
                // indices stay consecutive from 0.
                if (dat.ID != 0) AddElectionRole(dat, addIndex++);
            }
        }

        // Join is enabled only when both rules are met and the player is not already listed. In
        // every branch the ticket button is enabled exactly when the player has not voted yet.
        if (country.ElectionRuleLastKing && country.ElectionRuleTop50 && !isInElection)
        {
            if (country.IsTicketed) //MARK 已经投票了 则有加入的权利
            {
                GameGUIUtility.SetGreenImageButtonEnable(this.m_cBtnElectionTicket, false);
                GameGUIUtility.SetGreenImageButtonEnable(this.m_cBtnElectionJoin, true);
            }
            else
            {
                GameGUIUtility.SetGreenImageButtonEnable(this.m_cBtnElectionTicket, true);
                GameGUIUtility.SetGreenImageButtonEnable(this.m_cBtnElectionJoin, true);
            }
        }
        else
        {
            GameGUIUtility.SetGreenImageButtonEnable(this.m_cBtnElectionJoin, false);
            if (country.IsTicketed) //MARK 已经投票了
            {
                GameGUIUtility.SetGreenImageButtonEnable(this.m_cBtnElectionTicket, false);
            }
            else
            {
                GameGUIUtility.SetGreenImageButtonEnable(this.m_cBtnElectionTicket, true);
            }
        }

        base.Refresh();
    }

    private void ClearAllElectionRoleObj()
    {
        for (int i = 0; i < this.m_lstElectionRoleObjs.Length; ++i)
        {
            if (this.m_lstElectionRoleObjs[i] != null)
            {
                GameObject.Destroy(this.m_lstElectionRoleObjs[i]);
                this.m_lstElectionRoleObjs[i] = null;
            }
        }
        // The next rebuild starts placing rows at the top again.
        this.m_cNextElectionRolePos = Vector3.zero;
    }

    private void UpdateElectionTime()
    {
        if (this.m_cGUIObject == null) return;

        // Country is updated first, so the label and the zero check below use its values after
        // that update.
        Country.GetInstance().Update();

        ulong leftTime = Country.GetInstance().LeftElectionTime;
        ulong nextTime = Country.GetInstance().NextElectionTime;

        // When both times are zero, new election data is requested once. needDatRefresh stays true
        // until Refresh runs, so the request is not repeated on every update.
        if (leftTime == 0 && nextTime == 0 && !needDatRefresh)
        {
            needDatRefresh = true;
            SendAgent.GetInstance().GetCountryElection();
        }

        if (this.m_cLabelElectionTime != null)
        {
            this.m_cLabelElectionTime.text = GameGUIUtility.UNIXTimeToTimeString((long)leftTime);
        }
    }

    #region Call Back

    private void OnElectionJoin(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            SendAgent.GetInstance().JoinCountryElection();
        }
    }

    private void OnElectionTicket(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // With no row selected, nothing is sent.
            if (this.m_iSelectRoleIndex == -1) return;
            // The row index counts only entries with a non-zero ID, matching how Refresh adds rows.
            Int64 roleID = 0;
            int rowIndex = 0;
            foreach (CountryElectionRoleDat dat in Country.GetInstance().ElectionRoleDats)
            {
                if (dat.ID == 0) continue;
                if (rowIndex++ == m_iSelectRoleIndex) { roleID = dat.ID; break; }
            }
            SendAgent.GetInstance().TicketCountryElection(roleID);
        }
    }

    #endregion

    public override bool Update()
    {
        UpdateElectionTime();
        return base.Update();
    }

    #region Show Hiden

    public override void Show()
    {
        // Set before creation, so the zero-time request in UpdateElectionTime waits until a
        // Refresh clears the flag.
        this.needDatRefresh = true;
        CreateElection();
        SetLocalPos(0, 0);
    }

    public override void Hiden()
    {
        // Hides the panel by moving it far off-screen, 10000 on each local axis, instead of
        // deactivating it; Show moves it back to the origin.
        SetLocalPos(Vector3.one * 10000);
    }

    #endregion
    
    public override void Destory()
    {
        base.Destory();
    }

    private void OnElectionRole(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // This is the row index registered in AddElectionRole. It is stored so
            // OnElectionTicket can map it to a candidate ID.
            int index = (int)arg[0];
            SetElectionRoleObjSelect(index);
            this.m_iSelectRoleIndex = index;
        }
    }
}
