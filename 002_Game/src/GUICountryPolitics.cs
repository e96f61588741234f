/*
 * Lists the country's politics cities as clickable rows. For the selected city, it shows the field
 * count and the honour rank taken from the city's battle value. Show builds the panel once.
 * Refresh destroys and rebuilds every row from Country.PoliticsCity, and keeps the selection only
 * if that city is still listed. Clicking a row records m_iSelectCityID, which the three buttons
 * then act on: raising or lowering the city's honour tier, or expanding its fields. Each button
 * sends its request through SendAgent after its checks pass, and each failed check shows a message
 * from the error-message table.
 */
using UnityEngine;
using Game.Base;
using System.Collections.Generic;

public class GUICountryPolitics : GUIBase
{
    private const string RES_POLITICS = "GUICountry/Country_Politics";
    private const string RES_POLITICS_CITY = "GUICountry/CountryCity";

    private const string GUI_CITYS_PARENT = "Parent";
    private const string GUI_CITY_NAME = "Name";
    private const string GUI_CITY_LEVEL = "Level";
    private const string GUI_CITY_TYPE = "Type";
    private const string GUI_OBJ_SELECT = "Select";
    private const string GUI_BTN_COUNTRY_OFFICE_POSITION_UP = "All_Button/Up";
    private const string GUI_BTN_COUNTRY_OFFICE_POSITION_DOWN = "All_Button/Down";
    private const string GUI_BTN_CITY_ADD_FIELD = "All_Button/Extend";
    private const string GUI_LABEL_FIELD_NUM = "Dats/FieldNum";
    private const string GUI_LABEL_CITY_BATTLE_VALUE = "Dats/Nobility";

    /// <summary>
    /// Row prefab. It is loaded once in CreateGUI, and AddCity instantiates one copy per city.
    /// </summary>
    private GameObject m_cResCity;
    private GameObject m_cParent;
    private GameObject m_cCityParent;
    private UILabel m_cLabelCityField;//田地
    private UILabel m_cLabelCityBattleValue;//城池爵位
    private bool needDatRefresh = false;
    private bool m_bIsLock;
    /// <summary>
    /// Maps each listed city id to its row object. After Refresh, the keys match
    /// Country.PoliticsCity.
    /// </summary>
    private Dictionary<int, GameObject> m_lstCitys = new Dictionary<int, GameObject>();
    private Vector3 m_cCityNextPos = Vector3.zero;
    /// <summary>
    /// Each new row sits 30 units below the previous one. With m_cCityNextPos reset to zero, the
    /// third row lands at y = -60.
    /// </summary>
    private Vector3 m_cCityDis = new Vector3(0, -30, 0);
    /// <summary>
    /// A value of -1 means no city is selected, and in that state the field label shows "--".
    /// </summary>
    private int m_iSelectCityID = -1;//选择城池

    public GUICountryPolitics(GUIManager guiMgr, GameObject parent)
        : base(guiMgr)
    {
        m_cParent = parent;
    }

    public override void Initialize()
    {
        
    }

    public void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }
        // The selection is reset only when the panel is first built. Later Show calls leave it as
        // it was.
        m_iSelectCityID = -1;
        GameObject obj = Resources.Load(RES_POLITICS) as GameObject;
        m_cResCity = Resources.Load(RES_POLITICS_CITY) as GameObject;
        m_cGUIObject = Object.Instantiate(obj) as GameObject;
        SetParent(m_cParent.transform);
        GameObject btnOfferAdd = m_cGUIObject.transform.Find(GUI_BTN_COUNTRY_OFFICE_POSITION_UP).gameObject;
        GameObject btnOfferDel = m_cGUIObject.transform.Find(GUI_BTN_COUNTRY_OFFICE_POSITION_DOWN).gameObject;
        GameObject btnCityFieldExpand = m_cGUIObject.transform.Find(GUI_BTN_CITY_ADD_FIELD).gameObject;
        m_cCityParent = m_cGUIObject.transform.Find(GUI_CITYS_PARENT).gameObject;
        m_cLabelCityField = m_cGUIObject.transform.Find(GUI_LABEL_FIELD_NUM).GetComponent<UILabel>();
        // The field label shows "--" until a city is selected.
        m_cLabelCityField.text = "--";
        m_cLabelCityBattleValue = m_cGUIObject.transform.Find(GUI_LABEL_CITY_BATTLE_VALUE).GetComponent<UILabel>();

        GUIComponentEvent eventHandle = btnOfferAdd.AddComponent<GUIComponentEvent>();
        eventHandle.AddIntputDelegate(OnCityOfferUp);
        eventHandle = btnOfferDel.AddComponent<GUIComponentEvent>();
        eventHandle.AddIntputDelegate(OnCityOfferDown);
        eventHandle = btnCityFieldExpand.AddComponent<GUIComponentEvent>();
        eventHandle.AddIntputDelegate(OnCityFieldExpand);
    }

    public override void Refresh()
    {
        if (m_cGUIObject == null)
        {
            return;
        }
        // Moves the panel back on screen, undoing the off-screen offset set by Hiden.
        SetLocalPos(0, 0);
        Country country = Game.Base.Singleton<Country>.GetInstance();
        // Rebuilding the rows from scratch also hides every Select marker, so the highlight must
        // be set again further down.
        ClearAllCity();
        foreach (int cityID in country.PoliticsCity)
        {
            AddCity(cityID);
        }
        // A selected city that is no longer listed is dropped and its field text is reset. The
        // honour label keeps its last text.
        if (m_iSelectCityID != -1 && !m_lstCitys.ContainsKey(m_iSelectCityID))
        {
            m_iSelectCityID = -1;
            m_cLabelCityField.text = "--";
        }
        // A selection that is still listed is highlighted again, and its right-side data is
        // redrawn with current values.
        if (m_iSelectCityID != -1)
        {
            SetCitySelect(m_iSelectCityID);
            RefreshRightDat();
        }
        base.Refresh();
    }

    /// <summary>
    /// Builds one row for cityID, showing its name and the level and name of its city type, with a
    /// click handler that passes the id back as arg[0]. Dictionary.Add throws on an existing key,
    /// so each id may appear only once between clears.
    /// </summary>
    private void AddCity(int cityID)
    {
        if (m_cResCity != null)
        {
            CityTable cityTable = Game.Base.Singleton<CityTableManager>.GetInstance().GetCity(cityID);
            CityTypeTable cityTypeTable = Game.Base.Singleton<CityTableManager>.GetInstance().GetCityType(cityTable.Type);
            GameObject obj = Object.Instantiate(m_cResCity) as GameObject;
            GameObject objSelect = obj.transform.Find(GUI_OBJ_SELECT).gameObject;
            // New rows start unselected. SetCitySelect shows the marker later.
            objSelect.SetActiveRecursively(false);
            obj.transform.parent = m_cCityParent.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = m_cCityNextPos;
            // Advances the layout cursor so the next row is placed below this one.
            m_cCityNextPos = m_cCityNextPos + m_cCityDis;
            UILabel labelName = obj.transform.Find(GUI_CITY_NAME).GetComponent<UILabel>();
            UILabel labelLevel = obj.transform.Find(GUI_CITY_LEVEL).GetComponent<UILabel>();
            UILabel labelType = obj.transform.Find(GUI_CITY_TYPE).GetComponent<UILabel>();
            labelName.text = cityTable.Name;
            labelLevel.text = cityTypeTable.Level.ToString();
            labelType.text = cityTypeTable.Name;
            m_lstCitys.Add(cityID, obj);
            GUIComponentEvent eventHandle = obj.AddComponent<GUIComponentEvent>();
            eventHandle.AddIntputDelegate(OnCity, cityID);
        }
    }

    /// <summary>
    /// Hides the Select marker on every row, then shows it on the row for cityID. That id must
    /// already be a key in m_lstCitys, or the indexer throws.
    /// </summary>
    private void SetCitySelect(int cityID)
    {
        foreach (GameObject obj in m_lstCitys.Values)
        {
            GameObject objSelect = obj.transform.Find(GUI_OBJ_SELECT).gameObject;
            objSelect.SetActiveRecursively(false);
        }
        GameObject objSelected = m_lstCitys[cityID].transform.Find(GUI_OBJ_SELECT).gameObject;
        objSelected.SetActiveRecursively(true);
    }

    private void ClearAllCity()
    {
        foreach (GameObject obj in m_lstCitys.Values)
        {
            Object.Destroy(obj);
        }
        m_lstCitys.Clear();
        // The layout cursor is reset so the next set of rows starts again at the top.
        m_cCityNextPos = Vector3.zero;
    }

    /// <summary>
    /// Only builds the widgets. The rows appear when Refresh runs.
    /// </summary>
    public override void Show()
    {
        CreateGUI();
    }

    /// <summary>
    /// Hiding only moves the panel far off screen. The rows and the selection stay as they are.
    /// </summary>
    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000);
    }

    public override void Destory()
    {
        base.Destory();
    }

    private void OnCity(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int cityID = (int)arg[0];
            // The highlight is updated and the id stored before RefreshRightDat runs, because
            // RefreshRightDat reads the stored id.
            SetCitySelect(cityID);
            m_iSelectCityID = cityID;
            RefreshRightDat();
        }
    }

    /// <summary>
    /// Redraws the right side for m_iSelectCityID. Both callers only call it when the id is not -1.
    /// </summary>
    private void RefreshRightDat()
    {
        // The field text reads current/max+expanded. For example, 3 current fields, a table
        // maximum of 10 and 2 expanded fields give 3/10+2.
        CityTable table = Game.Base.Singleton<CityTableManager>.GetInstance().GetCity(m_iSelectCityID);
        //刷新右侧田地信息
        m_cLabelCityField.text = Game.Base.Singleton<Country>.GetInstance().GetPoliticsCityFieldNum(m_iSelectCityID) + "/" + table.MaxFieldNum +
            "+" + Game.Base.Singleton<Country>.GetInstance().GetPoliticsCityExpendFieldNum(m_iSelectCityID);
        //刷新右侧爵位信息
        int battle = Game.Base.Singleton<Country>.GetInstance().GetPoliticsCityBattleValue(m_iSelectCityID);
        // The honour tier is looked up from the city's battle value, and its Military text is
        // shown as the rank.
        HonourTable honour = Game.Base.Singleton<HonourTableManager>.GetInstance().GetCurHonourTable(battle);
        m_cLabelCityBattleValue.text = honour.Military;
    }

    /// 调整城池爵位
    private void OnCityOfferUp(GUI_INPUT_INFO info, object[] arg)
    {
        // The checks run in order: a city must be selected, the player must be a manager, and the
        // city must not be the player's capital. Each failed check shows its own table message and
        // stops.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            //未选中城池
            if (m_iSelectCityID == -1)
            {
                string str = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(3303).MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(str);
                return;
            }

            long roleID = Role.ROLE.GetBaseProperty().ID;
            bool isManager = Game.Base.Singleton<Country>.GetInstance().RoleIsManager(roleID);
            if (!isManager)
            {
                string str = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(3008).MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(str);
                return;
            }
            if (m_iSelectCityID == Game.Base.Singleton<CountryTableManager>.GetInstance().GetCountry(Role.ROLE.GetBaseProperty().CountryID).Capital)
            {
                string str = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(3021).MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(str);
                return;
            }
            int battle = Game.Base.Singleton<Country>.GetInstance().GetPoliticsCityBattleValue(m_iSelectCityID);
            // The request carries the BattleValue of the tier returned after the city's current
            // one. When no tier is returned, nothing is sent and a table message is shown instead.
            HonourTable honourNext = Game.Base.Singleton<HonourTableManager>.GetInstance().GetCurHonourTableAfter(battle);
            if (honourNext != null)
            {
                Game.Base.Singleton<SendAgent>.GetInstance().ChangeCityBattleValue(m_iSelectCityID, honourNext.BattleValue);
            }
            else
            {
                string str = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(3023).MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(str);
            }
        }
    }

    /// <summary>
    /// Same three checks as OnCityOfferUp, but it uses the tier returned before the current one
    /// instead of after it.
    /// </summary>
    private void OnCityOfferDown(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if (m_iSelectCityID == -1)
            {
                string str = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(3303).MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(str);
                return;
            }

            long roleID = Role.ROLE.GetBaseProperty().ID;
            bool isManager = Game.Base.Singleton<Country>.GetInstance().RoleIsManager(roleID);
            if (!isManager)
            {
                string str = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(3008).MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(str);
                return;
            }
            if (m_iSelectCityID == Game.Base.Singleton<CountryTableManager>.GetInstance().GetCountry(Role.ROLE.GetBaseProperty().CountryID).Capital)
            {
                string str = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(3021).MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(str);
                return;
            }
            int battle = Game.Base.Singleton<Country>.GetInstance().GetPoliticsCityBattleValue(m_iSelectCityID);
            HonourTable honourBefor = Game.Base.Singleton<HonourTableManager>.GetInstance().GetCurHonourTableBefore(battle);
            // When no earlier tier is returned, nothing is sent and a table message is shown.
            if (honourBefor != null)
            {
                Game.Base.Singleton<SendAgent>.GetInstance().ChangeCityBattleValue(m_iSelectCityID, honourBefor.BattleValue);
            }
            else
            {
                string str = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(3022).MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(str);
            }
        }
    }

    //增加城池田地
    private void OnCityFieldExpand(GUI_INPUT_INFO info, object[] arg)
    {
        // Unlike the honour buttons, field expansion does not exclude the capital. It only needs a
        // selected city and a manager.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if (m_iSelectCityID == -1)
            {
                string str = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(3303).MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(str);
                return;
            }

            long roleID = Role.ROLE.GetBaseProperty().ID;
            bool isManager = Game.Base.Singleton<Country>.GetInstance().RoleIsManager(roleID);
            if (!isManager)
            {
                string str = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(3008).MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(str);
                return;
            }
            // Only the request is sent. The field label is not changed here.
            Game.Base.Singleton<SendAgent>.GetInstance().ExpandCityField(m_iSelectCityID);
        }
    }
}
