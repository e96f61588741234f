/*
 * Builds the sneak-attack tab: nine country buttons, a list of target players for the chosen
 * country, and a button that opens the defence army deploy panel. Clicking a country that is
 * neither the player's own nor without cities highlights it, stores it as CountryID on the sneak
 * attack field panel and requests that country's targets. Refresh then rebuilds the target rows
 * from the host's CountryRoleDats and appends a button that repeats the same request. Clicking a
 * target opens the sneak battle deploy panel, either directly while ISneakNum is above zero or
 * after confirming use of an item. RefreshAllCountryBtn labels each country from the panel's
 * CountryCitys counts.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class GUISneakAttack : GUIBase
{
    private const string RES_MAIN = "GUISneakAttackField/GUISneakAttack";
    private const string RES_FIELD_BTN = "GUISneakAttackField/FieldButton";
    private const string RES_BTN_CHANGE_FIELDS = "GUISneakAttackField/ChangeFieldBtn";

    private const string GUI_COUNTRY_BTNS = "Countrys/Country";
    private const string GUI_LABEL_CITY_NUM = "CityNum";
    private const string GUI_SPRITE_EFFECT = "Sprite (TouXi_GuoJia_effect)";

    private const string GUI_FIELD_DAT_PARENT = "Parent";

    private const string GUI_BTN_DEPLOY_ARMY = "Buttons/DeployArmy";
    private const string GUI_LABEL_FIGHT_POINT = "Dats/FightPoint";
    private const string GUI_LABEL_DEPLOY_ARMY_NUM = "Dats/DeployArmyNum";

    private const string GUI_LABEL_FIELD_ROLE_NAME = "Name";
    private const string GUI_LABEL_FIELD_COUNTRY = "GuoJia";
    private const string GUI_LABEL_FIELD_WOOD = "Wood";
    private const string GUI_LABEL_FIELD_IRON = "Iron";
    private const string GUI_LABEL_FIELD_FOOD = "Food";
    private const string GUI_LABEL_FIELD_MONEY = "Money";
    private const string GUI_LABEL_FIELD_ROLE_LEVEL = "Level";
    private const string GUI_LABEL_FIELD_ROLE_FIGHT_POINT = "FightPoint";

    private GameObject m_cSelectField;
    private UISprite m_cSpriteCountryIcon;
    private UILabel m_cLabelCountryName;
    private UILabel m_cLabelCountryCityNum;
    private UILabel m_cLabelFightPoint;
    private UILabel m_cLabelDeployArmyNum;

    private GameObject m_cParent;
    private GUISneakAttackField m_cGUIParent;
    private GameObject m_cCountryRoleFieldDatParent;
    private GameObject m_cResRoleFieldDat;
    private GameObject m_cResChangeFields;

    /// <summary>
    /// Remaining sneak count, set from outside; OnRoleBtn opens the deploy panel directly only
    /// while this is above zero.
    /// </summary>
    private int m_iSneakNum;
    /// <summary>
    /// Every target row plus the trailing change button, in creation order; ClearAllRoleFieldBtn
    /// destroys all of them.
    /// </summary>
    private List<GameObject> m_lstRoleFieldObjs = new List<GameObject>();
    /// <summary>
    /// Country buttons keyed 0 to 8, filled once in CreateGUI.
    /// </summary>
    private Dictionary<int,GameObject> m_mapCountryBtns = new Dictionary<int,GameObject>();
    /// <summary>
    /// Next row position; each row or change button moves it 60 units down, and clearing resets it
    /// to zero.
    /// </summary>
    private Vector3 m_cVectorFieldDatNextPos = Vector3.zero;
    private Vector3 m_cVectorFieldDatDis = new Vector3(0,-60,0);

    public GUISneakAttack(GUIManager guiMgr,GameObject parent, GUISneakAttackField guiPanel) : base(guiMgr)
    {
        m_cParent = parent;
        m_cGUIParent = guiPanel;
        m_iID = (GUI_DEFINE.GUI_SNEAK_ATTACK_SNEAKATTACK);
    }

    public int ISneakNum
    {
        get { return m_iSneakNum; }
        set { m_iSneakNum = value; }
    }

    public override void Initialize()
    {
        
    }

    public override void Show()
    {
        CreateGUI();
        // Brings the panel back to the origin after Hiden parked it far away.
        SetLocalPos(0, 0);
        base.Show();
    }

    public override void Hiden()
    {
        // There is no IsShow check here, so the panel is moved and base.Hiden runs even when it is
        // already hidden.
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    /// <summary>
    /// 创建偷袭界面
    /// </summary>
    public void CreateGUI()
    {
        // Later calls return here, so the country buttons and their handlers are registered only
        // once.
        if (m_cGUIObject != null) return;
        GameObject res = Resources.Load(RES_MAIN) as GameObject;
        m_cResRoleFieldDat = Resources.Load(RES_FIELD_BTN) as GameObject;
        m_cResChangeFields = Resources.Load(RES_BTN_CHANGE_FIELDS) as GameObject;
        m_cGUIObject = GameObject.Instantiate(res) as GameObject;
        SetParent(m_cParent.transform);

        m_cLabelDeployArmyNum = m_cGUIObject.transform.Find(GUI_LABEL_DEPLOY_ARMY_NUM).GetComponent<UILabel>();
        m_cLabelFightPoint = m_cGUIObject.transform.Find(GUI_LABEL_FIGHT_POINT).GetComponent<UILabel>();
        m_cCountryRoleFieldDatParent = m_cGUIObject.transform.Find(GUI_FIELD_DAT_PARENT).gameObject;
        GameObject objDeployArmy = m_cGUIObject.transform.Find(GUI_BTN_DEPLOY_ARMY).gameObject;

        // Finds Country0 to Country8 by appending the index to the path; each button's handler
        // gets that index as its country ID, and its city label starts blank until
        // RefreshAllCountryBtn fills it.
        for (int i = 0; i < 9;i++ )
        {
            GameObject countryBtn = m_cGUIObject.transform.Find(GUI_COUNTRY_BTNS+i).gameObject;
            UILabel labelCityNum = countryBtn.transform.Find(GUI_LABEL_CITY_NUM).GetComponent<UILabel>();
            labelCityNum.text = string.Empty;
            GUIComponentEvent evt = countryBtn.AddComponent<GUIComponentEvent>();
            evt.AddIntputDelegate(OnCountry,i);
            m_mapCountryBtns.Add(i, countryBtn);
            
        }

        // Highlights button 0 by default; this must come after the loop because SetSelectEffect
        // reads m_mapCountryBtns.
        SetSelectEffect(0);
        GUIComponentEvent evt2 = objDeployArmy.AddComponent<GUIComponentEvent>();
        evt2.AddIntputDelegate(OnDeployArmy);
    }

    //选择一个国家按钮，不是掠夺
    private void OnCountry(GUI_INPUT_INFO info, object[] arg)
    {
        int countryID = (int)arg[0];

        // Both checks are computed on every input event but acted on only for clicks.
        bool isMycountry = Role.ROLE.GetBaseProperty().CountryID == countryID ? true : false;

        int cityCount = 0;
        GUISneakAttackField panel = m_cGUIMgr.GetGUISneakAttackField();
        // A country missing from CountryCitys counts as zero cities and is turned away like one
        // with none left.
        if (panel.CountryCitys.ContainsKey(countryID))
        {
            cityCount = panel.CountryCitys[countryID];
        }

        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if (isMycountry)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("不能选择自己的国家偷袭.");
                return;
            }
            if (cityCount <= 0)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("不能选择灭亡的国家偷袭.");
                return;
            }
            // Runs only after both checks pass: the button is highlighted, the country is stored
            // on the host for later refreshes and for the change button, its targets are requested
            // and the loading screen is shown.
            SetSelectEffect(countryID);
            panel.CountryID = countryID;
            Singleton<SendAgent>.GetInstance().ReqSneakAttackCountry(countryID);
            m_cGUIMgr.GetGUILoading().Show();
        }
    }

    //设置选择效果
    private void SetSelectEffect(int countryID)
    {
        // Clears the effect on all buttons, then turns it on for the chosen one; countryID must be
        // a key from 0 to 8 or the lookup throws.
        foreach (int cID in m_mapCountryBtns.Keys)
        {
            GameObject btn = m_mapCountryBtns[cID];
            GameObject objEffect = btn.transform.Find(GUI_SPRITE_EFFECT).gameObject;
            objEffect.active = false;
        }
        GameObject obj = m_mapCountryBtns[countryID].transform.Find(GUI_SPRITE_EFFECT).gameObject;
        obj.active = true;
    }

    //添加Button
    private void AddRoleFieldBtn(SneakAttackCountryRoleDat dat)
    {
        if (m_cResRoleFieldDat == null) return;
        GameObject obj = GameObject.Instantiate(m_cResRoleFieldDat) as GameObject;
        obj.transform.parent = m_cCountryRoleFieldDatParent.transform;
        obj.transform.localPosition = m_cVectorFieldDatNextPos;
        obj.transform.localScale = Vector3.one;
        // Rows are placed 60 units apart, for example at y = 0, -60, -120 for three targets.
        m_cVectorFieldDatNextPos += m_cVectorFieldDatDis;

        UILabel labelName = obj.transform.Find(GUI_LABEL_FIELD_ROLE_NAME).GetComponent<UILabel>();
        UILabel labelWood = obj.transform.Find(GUI_LABEL_FIELD_WOOD).GetComponent<UILabel>();
        UILabel labelIron = obj.transform.Find(GUI_LABEL_FIELD_IRON).GetComponent<UILabel>();
        UILabel labelFood = obj.transform.Find(GUI_LABEL_FIELD_FOOD).GetComponent<UILabel>();
        UILabel labelMoney = obj.transform.Find(GUI_LABEL_FIELD_MONEY).GetComponent<UILabel>();
        UILabel labelLevel = obj.transform.Find(GUI_LABEL_FIELD_ROLE_LEVEL).GetComponent<UILabel>();
        UILabel labelFightPoint = obj.transform.Find(GUI_LABEL_FIELD_ROLE_FIGHT_POINT).GetComponent<UILabel>();
        UILabel labelCountry = obj.transform.Find(GUI_LABEL_FIELD_COUNTRY).GetComponent<UILabel>();

        labelName.text = dat.Name;
        // The country name comes from the country table, looked up by the row's countryID.
        labelCountry.text = Singleton<CountryTableManager>.GetInstance().GetCountry(dat.countryID).Name;
        labelLevel.text = "等级:"+dat.Level;
        labelWood.text = dat.Wood.ToString();
        labelIron.text = dat.Iron.ToString();
        labelFood.text = dat.Food.ToString();
        labelMoney.text = dat.Money.ToString();
        labelFightPoint.text = "战斗力:" + dat.FightPoint.ToString();

        // The click handler gets this SneakAttackCountryRoleDat as arg[0].
        GUIComponentEvent evt = obj.AddComponent<GUIComponentEvent>();
        evt.AddIntputDelegate(OnRoleBtn, dat);
        m_lstRoleFieldObjs.Add(obj);
    }

    private void AddChangeFieldsBtn()
    {
        if (m_cResChangeFields == null) return;
        GameObject obj = GameObject.Instantiate(m_cResChangeFields) as GameObject;
        obj.transform.parent = m_cCountryRoleFieldDatParent.transform;
        // Uses the running position, so when called after the rows it lands one step below the
        // last; with three rows it sits at y = -180.
        obj.transform.localPosition = m_cVectorFieldDatNextPos;
        obj.transform.localScale = Vector3.one;
        m_cVectorFieldDatNextPos += m_cVectorFieldDatDis;
        GUIComponentEvent evt = obj.AddComponent<GUIComponentEvent>();
        evt.AddIntputDelegate(OnChangeSomeCountryRole);
        // Stored with the rows so the next clear also removes it.
        m_lstRoleFieldObjs.Add(obj);
    }

    private void ClearAllRoleFieldBtn()
    {
        foreach (GameObject obj in m_lstRoleFieldObjs)
        {
            GameObject.Destroy(obj);
        }
        m_lstRoleFieldObjs.Clear();
        m_cVectorFieldDatNextPos = Vector3.zero;
    }

    private void OnDeployArmy(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            GUISneakAttackField panel = m_cGUIMgr.GetGUISneakAttackField();
            panel.Hiden();
            // The host panel is hidden before the defence deploy panel is shown and the current
            // army deploy is requested.
            GUISneakDefenceArmyDeploy deploy = m_cGUIMgr.GetGUISneakDefenceArmyDeploy();
            deploy.Show();
            Singleton<SendAgent>.GetInstance().SneakGetArmyDeploy();
            m_cGUIMgr.GetGUILoading().Show();
        }
    }

    /// <summary>
    /// 刷新显示
    /// </summary>
    public void Refresh()
    {
        // Rows are rebuilt only when target data exists; with null data the old rows stay, but the
        // panel is still repositioned and the guide checked.
        if (m_cGUIParent.CountryRoleDats != null)
        {
            ClearAllRoleFieldBtn();
            foreach (SneakAttackCountryRoleDat dat in m_cGUIParent.CountryRoleDats)
            {
                AddRoleFieldBtn(dat);
            }

            CountryTable countryTable = Singleton<CountryTableManager>.GetInstance().GetCountry(m_cGUIParent.CountryID);
            // The fight point label reads IFightPoint from the host panel.
            m_cLabelFightPoint.text = m_cGUIMgr.GetGUISneakAttackField().IFightPoint.ToString();

            // Added after the loop so the change button is always the last entry; with zero
            // targets it sits at y = 0.
            AddChangeFieldsBtn();
        }
        // The SetLocalPos calls run after this, so this panel and the host end at the origin
        // whatever it did to their positions.
        m_cGUIParent.HidenAllContain();
        SetLocalPos(0,0);
        m_cGUIParent.SetLocalPos(0,0);
        CheckGuide();
    }

    //掠夺
    private void OnRoleBtn(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            SneakAttackCountryRoleDat dat = (SneakAttackCountryRoleDat)arg[0];
            // Same gate as the revenge list: with no sneaks left, zero items shows error 4005, a
            // positive count asks whether to use one, and the click stops there.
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
                    m_cGUIMgr.GetMessage().ShowMessageYesNo(strError46, OnPressYesNo, dat);
                }
                return;
            }

            // With sneaks left, the host is hidden and the battle deploy panel gets the target's
            // fight point and RoleID before the army deploy request.
            GUISneakAttackField panel = m_cGUIMgr.GetGUISneakAttackField();
            panel.Hiden();
            
            GUISneakBattleDeploy deploy = m_cGUIMgr.GetGUISneakBattleDeploy();
            deploy.Show();
            deploy.FEnemyFightPoint = dat.FightPoint;
            deploy.LRoleID = dat.RoleID;
            Singleton<SendAgent>.GetInstance().SneakGetArmyDeploy();
            m_cGUIMgr.GetGUILoading().Show();
        }
    }

    private void OnPressYesNo(bool isYes, object[] arg)
    {
        if (isYes)
        {
            SneakAttackCountryRoleDat dat = (SneakAttackCountryRoleDat)arg[0];
            // Looks up the held item by table ID and sends its instance ID to use it, then
            // proceeds without waiting for the reply.
            ItemBase item = Role.ROLE.GetItemProperty().GetItemByTableID(50156);
            Singleton<SendAgent>.GetInstance().ReqItemUse(item.ID, 0);

            GUISneakAttackField panel = m_cGUIMgr.GetGUISneakAttackField();
            panel.Hiden();
            
            GUISneakBattleDeploy deploy = m_cGUIMgr.GetGUISneakBattleDeploy();
            deploy.Show();
            deploy.FEnemyFightPoint = dat.FightPoint;
            deploy.LRoleID = dat.RoleID;      
            Singleton<SendAgent>.GetInstance().SneakGetArmyDeploy();
            m_cGUIMgr.GetGUILoading().Show();
        }
    }

    public override bool CheckGuide()
    {
        // Starts the guide only when the base check returns true, and passes that result back
        // unchanged.
        bool ret = base.CheckGuide();
        if (ret)
        {
            Singleton<GUIGuideManager>.GetInstance().StartGuide();
        }
        return ret;
    }

    private void OnChangeSomeCountryRole(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUILoading().Show();
            // Re-sends the target request for the CountryID that OnCountry last stored on the
            // host.
            Singleton<SendAgent>.GetInstance().ReqSneakAttackCountry(m_cGUIParent.CountryID);
        }
    }

    public void RefreshAllCountryBtn()
    {
        GUISneakAttackField panel = m_cGUIMgr.GetGUISneakAttackField();
        // Returns before touching any label when no city counts have arrived, so the country, army
        // and fight point labels keep their old text.
        if (panel.CountryCitys.Count == 0) return;
        foreach (int cid in m_mapCountryBtns.Keys)
        {
            GameObject btn = m_mapCountryBtns[cid];
            int cityCount = 0;
            if (panel.CountryCitys.ContainsKey(cid))
            {
                cityCount = panel.CountryCitys[cid];
            }

            UILabel labelJS = btn.transform.Find(GUI_LABEL_CITY_NUM).GetComponent<UILabel>();
            bool isMycountry = Role.ROLE.GetBaseProperty().CountryID == cid ? true : false;

            // The player's own country is grayed whatever its city count; other countries are
            // white unless their count is zero or missing, which grays them and labels them as
            // fallen.
            if (isMycountry)
            {
                GameGUIUtility.SetGameObjectColor(btn, Color.gray);
                labelJS.text = "本国";
            }
            else
            {
                GameGUIUtility.SetGameObjectColor(btn, Color.white);
                if (cityCount > 0)
                {
                    labelJS.text = cityCount + "座城池";
                }
                else
                {
                    GameGUIUtility.SetGameObjectColor(btn, Color.gray);
                    labelJS.text = "已灭亡";
                }
            }
            
        }
       
        // Shows ArmyDeployNum against a fixed 5, so a count of 3 reads 3/5 after the prefix.
        m_cLabelDeployArmyNum.text = "禁卫军:" + panel.ArmyDeployNum + "/5";
        m_cLabelFightPoint.text = panel.IFightPoint.ToString();
    }

    public override void Destory()
    {
        base.Destory();
    }

    private void OnBack(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // On click, tells the host panel to show tag 0.
            m_cGUIParent.ShowTag(0);
        }
    }
}
