/*
 * Shows the country's three city-call slots, each either an empty call button or a filled entry
 * with the called city's name and a countdown, plus the number of calls left this week. Show
 * builds the widgets once from Resources prefabs, and Refresh tears down and rebuilds the slot
 * buttons from the Country singleton's slot data. Clicking an empty slot lets a manager pick a
 * city in the shared city-select panel, whose callback sends the call for the remembered slot.
 * Clicking a filled slot's manager button opens the child city-info panel and requests that city's
 * data. Update keeps the countdown labels current and asks the server for fresh military data when
 * a countdown runs out.
 */
using UnityEngine;
using Game.Utili;
using Game.Base;

public class GUICountryMilitary : GUIBase
{
    private const string RES_MAIN = "GUICountry/CountryMalitary";
    private const string RES_COUNTRY_CALLED = "GUICountry/ShowCountryCall";
    private const string RES_COUNTRY_CALL = "GUICountry/CountryCall";

    private const string GUI_LABEL_NUM = "Dats/Num";
    private const string GUI_OBJ_BTN_PARENT = "Parent";
    private const string GUI_BTN_CALLED_MANAGER = "Manager";
    private const string GUI_LABEL_CALLED_NAME = "Name";
    private const string GUI_LABEL_CALLED_TIME = "Time";

    private Vector3 m_cBtnNextPos = Vector3.zero;
    /// <summary>
    /// Vertical step between slot buttons: slot i sits at m_cBtnDis * i, so slot 2 is at y = -150
    /// under the button parent.
    /// </summary>
    private Vector3 m_cBtnDis = new Vector3(0, -75, 0);
    /// <summary>
    /// Indexed by slot 0..2. An entry holds the button built for that slot by the last Refresh, or
    /// null once it has been cleared.
    /// </summary>
    private GameObject[] m_cBtnCountryCall = new GameObject[3];
    /// <summary>
    /// Countdown label for each slot, set only for filled slots. Update treats a non-null entry as
    /// the sign that the slot has a timer to redraw.
    /// </summary>
    private UILabel[] m_cLabelCountryCallTime = new UILabel[3];
    private GameObject m_cResCountryCalled;
    private GameObject m_cResCountryCall;
    private GameObject m_cObjBtnParent;
    private UILabel m_cLabelNum;
    private GameObject m_cParent;
    private bool needDatRefresh = false;
    /// <summary>
    /// Set when an empty slot is clicked, so OnSelectCity, which only receives a city id, can pair
    /// the picked city with this slot.
    /// </summary>
    private int m_iCurSelectCallIndex;//当前选择调动的城池索引
    private float m_fLastTime;
    private GUICountryCityInfo m_cGUICountryCityInfo;

    public GUICountryMilitary(GUIManager guiMgr, GameObject parent)
        : base(guiMgr)
    {
        m_cParent = parent;
    }

    public GUICountryCityInfo GUICountryCityInfo
    {
        get { return m_cGUICountryCityInfo; }
    }

    public override void Initialize()
    {
    }

    /// <summary>
    /// Show only builds the widgets if they don't exist yet. The slot buttons are filled in by
    /// Refresh.
    /// </summary>
    public override void Show()
    {
        CreateGUI();
        needDatRefresh = true;
    }

    public override void Hiden()
    {
        // Hiding moves the panel far off screen instead of deactivating it. Refresh moves it back
        // to the origin.
        SetLocalPos(Vector3.one * 10000);
        m_cGUICountryCityInfo.Hiden();
        base.Hiden();
    }

    public override void Destory()
    {
        m_cGUICountryCityInfo.Destory();
        base.Destory();
    }

    public override void Refresh()
    {
        if (m_cGUIObject == null)
        {
            return;
        }
        needDatRefresh = false;
        SetLocalPos(0, 0);
        // Old buttons are destroyed first, so each slot index ends up with exactly one fresh
        // button.
        ClearAllCallBtn();
        for (int i = 0; i < 3; i++)
        {
            int cityID = Game.Base.Singleton<Country>.GetInstance().GetCountryCall(i);
            long time = Game.Base.Singleton<Country>.GetInstance().GetCountryCallTime(i);
            CityTable cityTable = Game.Base.Singleton<CityTableManager>.GetInstance().GetCity(cityID);
            // A slot city id of -1 marks an empty slot. Any other id is a called city, shown with
            // its name and remaining time.
            if (cityID == -1)
            {
                AddBtnCountryCall(i);
            }
            else
            {
                AddBtnCountryCalled(i, cityTable.Name, time);
            }
        }
        // CallCityCount is placed inside the fixed label text. For example, a count of 2 gives
        // 本周剩余2次.
        m_cLabelNum.text = "本周剩余" + Game.Base.Singleton<Country>.GetInstance().CallCityCount.ToString() + "次";
        base.Refresh();
    }

    private void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }
        // Both slot prefabs are kept in fields so each Refresh can instantiate new buttons without
        // loading them again. The child city-info panel is created here, once, alongside the main
        // panel.
        GameObject obj = Resources.Load(RES_MAIN) as GameObject;
        m_cResCountryCalled = Resources.Load(RES_COUNTRY_CALLED) as GameObject;
        m_cResCountryCall = Resources.Load(RES_COUNTRY_CALL) as GameObject;
        m_cGUIObject = Object.Instantiate(obj) as GameObject;
        SetParent(m_cParent.transform);
        m_cObjBtnParent = m_cGUIObject.transform.Find(GUI_OBJ_BTN_PARENT).gameObject;
        m_cLabelNum = m_cGUIObject.transform.Find(GUI_LABEL_NUM).GetComponent<UILabel>();
        m_cGUICountryCityInfo = new GUICountryCityInfo(m_cGUIMgr);
    }

    private void AddBtnCountryCalled(int index, string name, long time)
    {
        if (m_cResCountryCalled != null)
        {
            GameObject obj = Object.Instantiate(m_cResCountryCalled) as GameObject;
            obj.transform.parent = m_cObjBtnParent.transform;
            obj.transform.localScale = Vector3.one;
            m_cBtnCountryCall[index] = obj;
            // The Time label is kept so Update can redraw this slot's countdown on every tick.
            m_cLabelCountryCallTime[index] = obj.transform.Find(GUI_LABEL_CALLED_TIME).GetComponent<UILabel>();
            obj.transform.localPosition = m_cBtnDis * index;
            GameObject objManager = obj.transform.Find(GUI_BTN_CALLED_MANAGER).gameObject;
            UILabel labelName = obj.transform.Find(GUI_LABEL_CALLED_NAME).GetComponent<UILabel>();
            UILabel labelTime = obj.transform.Find(GUI_LABEL_CALLED_TIME).GetComponent<UILabel>();
            labelName.text = name;
            labelTime.text = GameGUIUtility.UNIXTimeToTimeString(time);
            // Only the Manager child reacts to clicks, and it passes the slot index back as
            // arg[0].
            GUIComponentEvent eventHandle = objManager.AddComponent<GUIComponentEvent>();
            eventHandle.AddIntputDelegate(OnCountryCalledManager, index);
        }
    }

    private void AddBtnCountryCall(int index)
    {
        if (m_cResCountryCall != null)
        {
            GameObject obj = Object.Instantiate(m_cResCountryCall) as GameObject;
            obj.transform.parent = m_cObjBtnParent.transform;
            obj.transform.localScale = Vector3.one;
            m_cBtnCountryCall[index] = obj;
            // An empty slot has no countdown, so its label entry is cleared to keep Update from
            // writing to it.
            m_cLabelCountryCallTime[index] = null;
            obj.transform.localPosition = m_cBtnDis * index;
            // Here the whole button is clickable, again passing the slot index as arg[0].
            GUIComponentEvent eventHandle = obj.AddComponent<GUIComponentEvent>();
            eventHandle.AddIntputDelegate(OnCountryCall, index);
        }
    }

    //------------------------------------------------------------------------------------------
    private void OnCountryCalledManager(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int callIndex = (int)arg[0];
            m_cGUICountryCityInfo.Show();
            // The city id is read from Country at click time, so it reflects the latest slot data.
            int callCityID = Game.Base.Singleton<Country>.GetInstance().GetCountryCall(callIndex);
            Game.Base.Singleton<SendAgent>.GetInstance().ReqCityInfo(callCityID);
        }
    }

    private void OnCountryCall(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Only a country manager may start a call. Any other player gets a message from the
            // error-message table instead.
            bool isManager = Game.Base.Singleton<Country>.GetInstance().RoleIsManager(Role.ROLE.GetBaseProperty().ID);
            if (isManager)
            {
                int callIndex = (int)arg[0];
                GUICitySelect select = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetCitySelect();
                select.Show();
                select.SetCondition(1);
                select.OnSelectCity = OnSelectCity;
                // The slot index is stored so OnSelectCity can send it together with the city the
                // player picks.
                m_iCurSelectCallIndex = callIndex;
            }
            else
            {
                string str = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(3008).MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYes(str);
            }
        }
    }

    /// <summary>
    /// Collects the foreign cities reachable from the player's capital through a chain of the
    /// player's own cities. The capital itself is removed from the result.
    /// </summary>
    private System.Collections.Generic.List<int> GetCanSelectCity()
    {
        System.Collections.Generic.List<int> ret = new System.Collections.Generic.List<int>();

        //获得国都
        int countryID = Game.Base.Singleton<GameManager>.GetInstance().GetRoleMgr().GetMainRole().GetBaseProperty().CountryID;
        int capitalCityID = Game.Base.Singleton<CountryTableManager>.GetInstance().GetCountry(countryID).Capital;
        System.Collections.Generic.List<int> filterCityIDs = new System.Collections.Generic.List<int>();
        //分析存在路径的城池
        AnalysisCanSelectCity(capitalCityID, ret, filterCityIDs);
        ret.Remove(capitalCityID);
        return ret;
    }

    /// <summary>
    /// Depth-first walk over the route matrix, where routes[a, b] &gt; 0 means a route from a to b
    /// and city ids double as matrix indices. Each neighbour is marked in filterCityIDs the first
    /// time it is seen, so no city is visited or added twice. A neighbour owned by the same country
    /// as sourceCityID is walked through recursively; any other city is added to canSelectCity and
    /// not walked past. Example: capital 0 links to own city 1 and foreign city 2, and city 1 links
    /// to foreign city 3, giving [2, 3].
    /// </summary>
    private void AnalysisCanSelectCity(int sourceCityID, System.Collections.Generic.List<int> canSelectCity, System.Collections.Generic.List<int> filterCityIDs)
    {
        float[,] routes = Game.Base.Singleton<CityTableManager>.GetInstance().LstCityRoutes;
        int myCountryID = Game.Base.Singleton<CityManager>.GetInstance().GetCity(sourceCityID).CountryID;
        for (int i = 0; i < routes.GetLength(1); i++)
        {
            if (routes[sourceCityID, i] > 0 && sourceCityID != i && (!filterCityIDs.Contains(i)))
            {
                //添加过滤
                filterCityIDs.Add(i);
                ObjCity city = Game.Base.Singleton<CityManager>.GetInstance().GetCity(i);
                // A city with no runtime object is still marked in the filter, but it is neither
                // walked through nor added.
                if (city != null)
                {
                    int countryID = city.CountryID;
                    if (myCountryID == countryID)
                    {
                        AnalysisCanSelectCity(i, canSelectCity, filterCityIDs);
                    }
                    else
                    {
                        canSelectCity.Add(i);
                    }
                }
            }
        }
    }

    private void OnSelectCity(int cityID)
    {
        // Sends the slot remembered by OnCountryCall together with the chosen city id.
        Game.Base.Singleton<SendAgent>.GetInstance().CountryCityCall(m_iCurSelectCallIndex, cityID);
    }

    /// <summary>
    /// 清理所有调动按钮
    /// </summary>
    private void ClearAllCallBtn()
    {
        for (int i = 0; i < 3; i++)
        {
            if (m_cBtnCountryCall[i] != null)
            {
                // Unity's Destroy removes the object at the end of the frame. The array entries
                // are nulled right away so Update stops writing to the old labels.
                Object.Destroy(m_cBtnCountryCall[i]);
                m_cLabelCountryCallTime[i] = null;
                m_cBtnCountryCall[i] = null;
            }
        }
    }

    public override bool Update()
    {
        // The city-info panel is updated from here only while it is showing.
        if (m_cGUICountryCityInfo.IsShow())
        {
            m_cGUICountryCityInfo.Update();
        }
        // Country's own Update runs on every tick of this panel, before the countdowns are read
        // from it.
        Game.Base.Singleton<Country>.GetInstance().Update();
        for (int i = 0; i < 3; i++)
        {
            if (m_cLabelCountryCallTime[i] != null)
            {
                long time = Game.Base.Singleton<Country>.GetInstance().GetCountryCallTime(i);
                m_cLabelCountryCallTime[i].text = GameGUIUtility.UNIXTimeToTimeString(time);
                // When a slot's countdown reaches zero or below, fresh military data is requested
                // from the server.
                if (time <= 0)
                {
                    Game.Base.Singleton<SendAgent>.GetInstance().GetCountryMalitray();
                }
            }
        }
        return base.Update();
    }
}
