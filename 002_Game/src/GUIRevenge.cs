/*
 * Shows the list of players who sneak-attacked this player and starts a revenge attack on one of
 * them. The host GUISneakAttackField supplies RevengeRoles. RefreshRole clears the old rows and
 * builds one row per entry, each placed 65 units below the previous one. Clicking a row opens the
 * revenge battle-deploy panel directly while ISneakNum is above zero; otherwise it falls back to
 * an item prompt whose yes branch uses the item and opens the same panel. A row's look button
 * hides the host panel and sends a request to view that player, and rows can only be built after
 * Show has run CreateGUI.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game.Utili;
using Game.Base;

public class GUIRevenge : GUIBase
{
    private const string RES_MAIN = "GUISneakAttackField/GUIRevenge";
    private const string RES_REVENGE_ROLE = "GUISneakAttackField/RevengeRole";
    private const string GUI_REVENGE_ROLE_PARENT = "RoleParent";
    private const string GUI_LABEL_ROLE_TXT = "Dats/Txt";
    private const string GUI_LABEL_ROLE_LOST_WOOD = "Dats/Wood";
    private const string GUI_LABEL_ROLE_LOST_IRON = "Dats/Iron";
    private const string GUI_LABEL_ROLE_LOST_FOOD = "Dats/Food";
    private const string GUI_LABEL_ROLE_LOST_MONEY = "Dats/Money";
    private const string GUI_LABEL_ROLE_FIGHTPOINT = "Dats/FightPoint";
    private const string GUI_OBJ_ROLE_SELECT = "Dats/Select";
    private const string GUI_BTN_LOOK = "Look";

    private GameObject m_cResRevengeRole;
    private GameObject m_cParent;
    private GUISneakAttackField m_cGUIParent;
    private GameObject m_cRevengeRoleParent;
    private GameObject m_cRoleFieldParent;
    /// <summary>
    /// Row objects keyed by RoleID; the key check in AddRevengeRoleBtn gives a RoleID listed twice
    /// in RevengeRoles only one row.
    /// </summary>
    private Dictionary<long, GameObject> m_lstRevengeRoleObjs = new Dictionary<long, GameObject>();
    private Dictionary<int, GameObject> m_lstFieldObjs = new Dictionary<int, GameObject>();
    private int m_iSneakNum;
    /// <summary>
    /// -1 means no row is selected; AddRevengeRoleBtn and SelectRoleObj compare against this to
    /// decide which row keeps its Select marker.
    /// </summary>
    private long m_lSelectRoleID = -1;
    private long m_lSelectRolePvpID = -1;
    private int m_iSelectCityID = -1;
    private long m_lSelectFieldID = -1;
    /// <summary>
    /// Local position for the next row, reset to zero by ClearRevengeRoleBtns; each added row
    /// advances it by m_cVectorRoleDis, so rows land at y = 0, -65, -130 and so on.
    /// </summary>
    private Vector3 m_cVectorRoleNextPos = Vector3.zero;
    private Vector3 m_cVectorRoleDis = new Vector3(0, -65, 0);

    public GUIRevenge(GUIManager guiMgr,GameObject parent,GUISneakAttackField guiParent) : base(guiMgr)
    {
        m_cParent = parent;
        m_cGUIParent = guiParent;
    }

    /// <summary>
    /// Remaining sneak count, set from outside; OnRevengeRole goes straight to the deploy panel
    /// only while this is above zero.
    /// </summary>
    public int ISneakNum
    {
        get { return m_iSneakNum; }
        set { m_iSneakNum = value; }
    }

    public override void Show()
    {
        // CreateGUI returns early after its first run, so repeated Show calls reuse one object;
        // rows are cleared on every Show and stay empty until RefreshRole runs.
        CreateGUI();
        ClearRevengeRoleBtns();
        SetLocalPos(0, 0);
        base.Show();
    }

    public override void Hiden()
    {
        if (!IsShow()) return;
        // Parks the panel far from the origin instead of destroying it; Show moves it back to
        // (0,0).
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    private void CreateGUI()
    {
        if (m_cGUIObject != null) return;
        GameObject res = Resources.Load(RES_MAIN) as GameObject;
        // The row prefab is loaded only here, and AddRevengeRoleBtn does nothing while it is null,
        // so no rows can be added before the first Show.
        m_cResRevengeRole = Resources.Load(RES_REVENGE_ROLE) as GameObject;
        m_cGUIObject = GameObject.Instantiate(res) as GameObject;
        SetParent(m_cParent.transform);
        m_cRevengeRoleParent = m_cGUIObject.transform.Find(GUI_REVENGE_ROLE_PARENT).gameObject;
    }

    public override void Initialize()
    {
        
    }

    public void RefreshRole()
    {            
        // Clearing first also resets the next position, so a refresh stacks rows from the top
        // again; a null RevengeRoles leaves the list empty.
        ClearRevengeRoleBtns();
        if (m_cGUIParent.RevengeRoles != null)
        {
            foreach (RevengeRoleDat dat in m_cGUIParent.RevengeRoles)
            {
                AddRevengeRoleBtn(dat);
            }
        }       
    }

    //添加被偷袭名单按钮
    private void AddRevengeRoleBtn(RevengeRoleDat dat)
    {
        if (m_cResRevengeRole == null) return;
        // A RoleID that already has a row is skipped, and the position does not advance for it.
        if (m_lstRevengeRoleObjs.ContainsKey(dat.RoleID)) return;
        GameObject obj = GameObject.Instantiate(m_cResRevengeRole) as GameObject;
        obj.transform.parent = m_cRevengeRoleParent.transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = m_cVectorRoleNextPos;
        m_cVectorRoleNextPos += m_cVectorRoleDis;
        m_lstRevengeRoleObjs.Add(dat.RoleID, obj);

        UILabel labelTxt = obj.transform.Find(GUI_LABEL_ROLE_TXT).GetComponent<UILabel>();
        UILabel labelWood = obj.transform.Find(GUI_LABEL_ROLE_LOST_WOOD).GetComponent<UILabel>();
        UILabel labelIron = obj.transform.Find(GUI_LABEL_ROLE_LOST_IRON).GetComponent<UILabel>();
        UILabel labelFood = obj.transform.Find(GUI_LABEL_ROLE_LOST_FOOD).GetComponent<UILabel>();
        UILabel labelMoney = obj.transform.Find(GUI_LABEL_ROLE_LOST_MONEY).GetComponent<UILabel>();
        UILabel labelFightPoint = obj.transform.Find(GUI_LABEL_ROLE_FIGHTPOINT).GetComponent<UILabel>();
        GameObject objBtn = obj.transform.Find(GUI_BTN_LOOK).gameObject;
        GameObject objSelect = obj.transform.Find(GUI_OBJ_ROLE_SELECT).gameObject;

        // Only the row for the selected RoleID keeps the Select marker as the prefab has it; every
        // other row hides it.
        if (m_lSelectRoleID != dat.RoleID)
            objSelect.SetActiveRecursively(false);

        // A PvpID of 0 hides the look button, so OnRoleLook can only be reached from rows with a
        // nonzero PvpID.
        if (dat.PvpID == 0)
        {
            objBtn.SetActiveRecursively(false);
        }
        else
        {
            objBtn.SetActiveRecursively(true);
        }

        DateTime dtTime = GameGUIUtility.UNIXTimeToCDateTime(dat.Time);
        // TimeOfDay prints as hh:mm:ss, so the first five characters are hours and minutes; for
        // example 14:05:30 becomes 14:05.
        string timSpan = dtTime.TimeOfDay.ToString().Substring(0,5);
        labelTxt.text = "被" + dat.RoleName+ "(等级"+dat.Level+")于" + dtTime.Month + "月" + dtTime.Day + "日 " + timSpan + "偷袭";
        labelWood.text = dat.Wood.ToString();
        labelIron.text = dat.Iron.ToString();
        labelFood.text = dat.Food.ToString();
        labelMoney.text = dat.Money.ToString();
        labelFightPoint.text = "战斗力: " + dat.FightPoint.ToString();
        
        // The look button's handler gets PvpID as arg[0] and the whole row's handler gets the
        // RevengeRoleDat, which the click callbacks cast back.
        GUIComponentEvent evt = objBtn.AddComponent<GUIComponentEvent>();
        evt.AddIntputDelegate(OnRoleLook, dat.PvpID);
        evt = obj.AddComponent<GUIComponentEvent>();
        evt.AddIntputDelegate(OnRevengeRole, dat);
    }

    private void SelectRoleObj(RevengeRoleDat role)
    {
        // Turns off the previous row's marker before turning on the new one; both IDs must have
        // rows in m_lstRevengeRoleObjs or the indexer throws.
        if (m_lSelectRoleID != -1)
        {
            GameObject obj0 = m_lstRevengeRoleObjs[m_lSelectRoleID];
            GameObject objSelect0 = obj0.transform.Find(GUI_OBJ_ROLE_SELECT).gameObject;
            objSelect0.SetActiveRecursively(false);
        }

        m_lSelectRoleID = role.RoleID;
        GameObject obj = m_lstRevengeRoleObjs[m_lSelectRoleID];
        GameObject objSelect = obj.transform.Find(GUI_OBJ_ROLE_SELECT).gameObject;
        objSelect.SetActiveRecursively(true);
    }

    private void ClearRevengeRoleBtns()
    {
        foreach (GameObject obj in m_lstRevengeRoleObjs.Values)
        {
            GameObject.Destroy(obj);
        }
        // Destroy is deferred by Unity, but the dictionary and the next position reset at once, so
        // new rows can reuse the same RoleIDs and start again at zero.
        m_lstRevengeRoleObjs.Clear();
        m_cVectorRoleNextPos = Vector3.zero;
    }

    //点击某个人的偷袭
    private void OnRevengeRole(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            RevengeRoleDat role = (RevengeRoleDat)arg[0];
            // The item count matters only once ISneakNum is used up: zero items shows error
            // message 4005, a positive count asks whether to use one, and either way the click
            // ends there.
            int itemNum = Role.ROLE.GetItemProperty().GetItemNum(50156);
            if (m_iSneakNum <= 0)
            {
                if (itemNum == 0)
                {
                    string strError45 = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4005).MessageText;
                    m_cGUIMgr.GetMessage().ShowMessageYes(strError45);
                }
                else if (itemNum > 0)
                {
                    string strError46 = "是否使用偷袭令?";
                    m_cGUIMgr.GetMessage().ShowMessageYesNo(strError46, OnPressYesNo, role);
                }
                return;
            }
            // With sneaks left, the host panel is hidden, the revenge deploy panel is opened for
            // this RoleID, the army deploy is requested and the loading screen is shown.
            GUISneakAttackField panel = m_cGUIMgr.GetGUISneakAttackField();
            panel.Hiden();

            GUISneakRevengeBattleDeploy deploy = m_cGUIMgr.GetGUISneakRevengeBattleDeploy();
            deploy.Show();
            deploy.LRoleID = role.RoleID;      
            Singleton<SendAgent>.GetInstance().SneakGetArmyDeploy();
            m_cGUIMgr.GetGUILoading().Show();
        }
    }

    private void OnPressYesNo(bool isYes, object[] arg)
    {
        if (isYes)
        {
            // arg[0] is the RevengeRoleDat passed to ShowMessageYesNo in OnRevengeRole.
            RevengeRoleDat role = (RevengeRoleDat)arg[0];
            ItemBase item = Role.ROLE.GetItemProperty().GetItemByTableID(50156);
            // Sends the item-use request and carries on without waiting for its reply, then opens
            // the same deploy panel as the direct path.
            Singleton<SendAgent>.GetInstance().ReqItemUse(item.ID, 0);

            GUISneakAttackField panel = m_cGUIMgr.GetGUISneakAttackField();
            panel.Hiden();

            GUISneakRevengeBattleDeploy deploy = m_cGUIMgr.GetGUISneakRevengeBattleDeploy();
            deploy.Show();
            deploy.FEnemyFightPoint = role.FightPoint;
            deploy.LRoleID = role.RoleID;
            Singleton<SendAgent>.GetInstance().SneakGetArmyDeploy();
            m_cGUIMgr.GetGUILoading().Show();
        }
    }

    //查看玩家
    private void OnRoleLook(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUILoading().Show();
            // arg[0] is the PvpID boxed in AddRevengeRoleBtn; the host panel is hidden before the
            // look request is sent.
            long pvpID = (long)arg[0];
            m_cGUIParent.Hiden();
            Singleton<SendAgent>.GetInstance().SneakAttackRevengeRoleLook(pvpID);  
        }
    }
}
