/*
 * Shows the area map as a draggable window in which the player picks a city, and reports the pick
 * through a callback. Show builds the map once, starts a refresh countdown and requests the
 * current area's cities through SendAgent. Refresh rebuilds one marker per city and one travel
 * button per linked area, and decides which cities are selectable by combining the condition codes
 * from SetCondition with the caller's can-select and cant-select lists. Clicking a selectable city
 * asks for confirmation, then calls the callback and destroys the window, while the quit button
 * only hides it. Update counts down city status timers and the area refresh timer and sends new
 * requests when they run out.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;

/// <summary>
/// GUICitySelect gui city select
/// </summary>
public class GUICitySelect : GUIBase {

    /// <summary>
    /// 可攻击条件
    /// </summary>
    public const int CONDITION_IS_CAN_ATTACK = 1;
    /// <summary>
    /// 是否敌人条件
    /// </summary>
    public const int CONDITION_IS_ENEMY = 2;
    /// <summary>
    /// 是否可达条件
    /// </summary>
    public const int CONDITION_IS_CAN_MOVE = 3;
    /// <summary>
    /// 是否不是原来的城市条件
    /// </summary>
    public const int CONDITION_IS_NOT_SOURCE_CITY = 4;
    /// <summary>
    /// 是否是玩家自己控制城市条件
    /// </summary>
    public const int CONDITION_IS_PLAYER_CITY = 5;
    /// <summary>
    /// 是否是同一国家条件
    /// </summary>
    public const int CONDITION_IS_SAME_COUNTRY = 6;
    /// <summary>
    /// 是否是近距离同国城市条件
    /// </summary>
    public const int CONDITION_IS_NEAR_COUNTRY_CITY = 7;

    //////////////////////////////////////////////////////////////////////
    // AreaMap Path
    //////////////////////////////////////////////////////////////////////
    private const string RES_AREA_MAP_PATH = "GUIArea/AreaMap";
    //////////////////////////////////////////////////////////////////////
    // BackGround Textrue Path
    //////////////////////////////////////////////////////////////////////
    private const string RES_BACKGROUND_TEXTURE_PATH = "GUIArea/AreaMap/";
    //////////////////////////////////////////////////////////////////////
    // City Path
    //////////////////////////////////////////////////////////////////////
    private const string RESOURCE_CITY_PATH = "GUIArea/City";
    //////////////////////////////////////////////////////////////////////
    // RoadDesign
    //////////////////////////////////////////////////////////////////////
    private const string RES_ROAD_DESIGN = "GUIArea/RoadDesign";

    //////////////////////////////////////////////////////////////////////
    // guiAreaBackGround
    //////////////////////////////////////////////////////////////////////
    private const string GUI_AREA_BACKGROUND = "Drag/BackGround";
    //////////////////////////////////////////////////////////////////////
    // guiCities
    //////////////////////////////////////////////////////////////////////
    private const string GUI_CITYS_PARENT = "Drag/CitysParent";
    //////////////////////////////////////////////////////////////////////
    // guiDrag
    //////////////////////////////////////////////////////////////////////
    private const string GUI_DRAG = "Drag";
    //////////////////////////////////////////////////////////////////////
    // guiQuit
    //////////////////////////////////////////////////////////////////////
    private const string GUI_BTN_QUIT = "Quit";

    //////////////////////////////////////////////////////////////////////
    // Root Path
    //////////////////////////////////////////////////////////////////////
    private const string ROOT_PATH = "ROOT/Anchor_Center";
    //////////////////////////////////////////////////////////////////////
    // Sprite Back
    //////////////////////////////////////////////////////////////////////
    private const string GUI_SPRITE_BACK = "Back";
    //////////////////////////////////////////////////////////////////////
    // Txt
    //////////////////////////////////////////////////////////////////////
    private const string GUI_LABEL_TXT = "Txt";

    //////////////////////////////////////////////////////////////////////
    // 城市状态 战争
    //////////////////////////////////////////////////////////////////////
    private const string CITY_STATE_BATTLE = "Battle";
    //////////////////////////////////////////////////////////////////////
    // 城市状态 废墟
    //////////////////////////////////////////////////////////////////////
    private const string CITY_STATE_RUIN = "Ruin";

    //////////////////////////////////////////////////////////////////////
    // 城市状态 国家召唤
    //////////////////////////////////////////////////////////////////////
    private const string CITY_STATE_COUNTRY_CALL = "CountryCall";

    //////////////////////////////////////////////////////////////////////
    // 可选择的城市标记
    //////////////////////////////////////////////////////////////////////
    private const string CITY_CAN_SELECT = "CanSelect";
    //////////////////////////////////////////////////////////////////////
    // 城市状态 准备
    //////////////////////////////////////////////////////////////////////
    private const string CITY_STATE_READY = "Ready";
    //////////////////////////////////////////////////////////////////////
    // 城市图片
    //////////////////////////////////////////////////////////////////////
    private const string CITY_IMG = "CityImg";
    //////////////////////////////////////////////////////////////////////
    // 城市城市(战)
    //////////////////////////////////////////////////////////////////////
    private const string CITY_HAS_FIELD = "HasField";
    //////////////////////////////////////////////////////////////////////
    // 城市名称
    //////////////////////////////////////////////////////////////////////
    private const string CITY_NAME = "Name";
    //////////////////////////////////////////////////////////////////////
    // City Sprite Name
    //////////////////////////////////////////////////////////////////////
    private const string CITY_SPRITE_NAME = "City";
    //////////////////////////////////////////////////////////////////////
    // City Country Sprite Name
    //////////////////////////////////////////////////////////////////////
    private const string CITY_SPRITE_COUNTRY = "Country";
    //////////////////////////////////////////////////////////////////////
    // City Country Back Sprite Name
    //////////////////////////////////////////////////////////////////////
    private const string CITY_SPRITE_COUNTRY_BACK = "CountryBack";
    //////////////////////////////////////////////////////////////////////
    // GUI_SPRITE_DIR
    //////////////////////////////////////////////////////////////////////
    private const string GUI_SPRITE_DIR = "Dir";

    //////////////////////////////////////////////////////////////////////
    // AreaBackGround
    //////////////////////////////////////////////////////////////////////
    private GameObject                      m_cAreaBackground               = null;
    //////////////////////////////////////////////////////////////////////
    // Area
    //////////////////////////////////////////////////////////////////////
    private GameObject                      m_cArea                         = null;
    //////////////////////////////////////////////////////////////////////
    // DragObj
    //////////////////////////////////////////////////////////////////////
    private GameObject                      m_cDragObj                      = null;
    //////////////////////////////////////////////////////////////////////
    // City Res
    //////////////////////////////////////////////////////////////////////
    private GameObject                      m_cResCity                      = null;
    //////////////////////////////////////////////////////////////////////
    // RoadDesign
    //////////////////////////////////////////////////////////////////////
    private GameObject                      m_cResRoadDesign                = null;
    //////////////////////////////////////////////////////////////////////
    // CurArea
    //////////////////////////////////////////////////////////////////////
    private int                             m_iCurAreaID                    = 0;
    //////////////////////////////////////////////////////////////////////
    // 层次
    //////////////////////////////////////////////////////////////////////
    private UIRoot                          m_cRoot                         = null;
    //////////////////////////////////////////////////////////////////////
    // City Obj List
    //////////////////////////////////////////////////////////////////////
    private List<GameObject>                m_lstCityObjs                   = new List<GameObject>();
    //////////////////////////////////////////////////////////////////////
    // RoadDesign List
    //////////////////////////////////////////////////////////////////////
    private List<GameObject>                m_lstRoadDesigns                = new List<GameObject>();
    //////////////////////////////////////////////////////////////////////
    // LstCanSelectCity
    //////////////////////////////////////////////////////////////////////
    private List<int>                       m_lstCanSelectCity              = null;
    //////////////////////////////////////////////////////////////////////
    // LstCantSelectCity
    //////////////////////////////////////////////////////////////////////
    private List<int>                       m_lstCantSelectCity             = null;
    //////////////////////////////////////////////////////////////////////
    // Cities appended to LstCanSelectCity because they passed the conditions
    //////////////////////////////////////////////////////////////////////
    private List<int>                       m_lstAddedCity                  = new List<int>();
    //////////////////////////////////////////////////////////////////////
    // City Condition
    //////////////////////////////////////////////////////////////////////
    private int[]                           m_lstCondition                  = null;
    //////////////////////////////////////////////////////////////////////
    // 选择城市回调
    //////////////////////////////////////////////////////////////////////
    private OnSelectCityDelegate            OnSelectCityDel                 = null;
    //////////////////////////////////////////////////////////////////////
    // 移动起始城市ID
    //////////////////////////////////////////////////////////////////////
    private int                             m_iSourceCityID                 = -1;
    //////////////////////////////////////////////////////////////////////
    // 距离下次刷新还有多少时间
    //////////////////////////////////////////////////////////////////////
    private long                            m_lLeftRefreshTime              = 0;

    //////////////////////////////////////////////////////////////////////
    // 构造函数
    //////////////////////////////////////////////////////////////////////
    public GUICitySelect(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL1;
    }

    //////////////////////////////////////////////////////////////////////
    // 选择城市回调
    //////////////////////////////////////////////////////////////////////
    public delegate void OnSelectCityDelegate(int id);
    //////////////////////////////////////////////////////////////////////
    // 设置可选城市集合
    //////////////////////////////////////////////////////////////////////
    public List<int> LstCanSelectCity
    {
        set
        {
            // Stores the caller's list itself, not a copy, so the cities Refresh adds and the
            // Clear in Hiden change the caller's list object too.
            m_lstCanSelectCity = value;
            // Entries recorded as added belong to the previous list, so they are forgotten here;
            // otherwise a caller-supplied ID that matched an old added ID would be treated as one
            // this class may remove.
            m_lstAddedCity.Clear();
        }
    }
    //////////////////////////////////////////////////////////////////////
    // 设置不可选城市集合
    //////////////////////////////////////////////////////////////////////
    public List<int> LstCantSelectCity
    {
        set
        {
            // Cities in this list never show the CanSelect marker, whatever the conditions say;
            // like the other setter it keeps the caller's list object.
            m_lstCantSelectCity = value;
        }
    }
    //////////////////////////////////////////////////////////////////////
    // 获取/设置回调
    //////////////////////////////////////////////////////////////////////
    public OnSelectCityDelegate OnSelectCity
    {
        get
        {
            return OnSelectCityDel;
        }
        set
        {
            // Hiden resets this to null, so a caller must set it again before each showing in
            // which it wants the selected city reported.
            OnSelectCityDel = value;
        }
    }

    //////////////////////////////////////////////////////////////////////
    // 窗口加载
    //////////////////////////////////////////////////////////////////////
	public override void Initialize()
    {
       
    }

    //////////////////////////////////////////////////////////////////////
    // 设置城市UI状态
    //////////////////////////////////////////////////////////////////////
    private void SetCityUiStatus(ObjCity oc, GameObject go)
    {
        // Sets every marker on one instantiated city prefab from the city's data, then decides
        // whether the city is selectable and updates the can-select bookkeeping as a side effect;
        // Refresh calls it once per city after placing it.
        int iStatus                 = oc.Status;
        bool iIsRuin                = oc.IsRuin;
        int iCountryCall            = oc.CallForCountryID;
        // The type table gives the sprite for the city image; the country entry is looked up even
        // for unowned cities but is only read when CountryID is non-zero.
        CityTypeTable ctt           = Game.Base.Singleton<CityTableManager>.GetInstance().GetCityType(oc.Type);
        CountryTable ct             = Game.Base.Singleton<CountryTableManager>.GetInstance().GetCountry(oc.CountryID);

        // FindChild returns null for a missing child, so the city prefab must contain each of
        // these named children or reading .gameObject throws.
        GameObject guiBattle        = go.transform.FindChild(CITY_STATE_BATTLE).gameObject;
        GameObject guiRuin          = go.transform.FindChild(CITY_STATE_RUIN).gameObject;
        GameObject guiCanSelect     = go.transform.FindChild(CITY_CAN_SELECT).gameObject;
        GameObject guiReady         = go.transform.FindChild(CITY_STATE_READY).gameObject;
        GameObject guiCountryCall   = go.transform.FindChild(CITY_STATE_COUNTRY_CALL).gameObject;
        GameObject guiCityImg       = go.transform.FindChild(CITY_IMG).gameObject;
        GameObject guiHasField      = go.transform.FindChild(CITY_HAS_FIELD).gameObject;

        UISprite guiCitySpriteCountry   = go.transform.FindChild(CITY_SPRITE_COUNTRY).GetComponent<UISprite>();
        UISprite guiCitySpriteCounBack  = go.transform.FindChild(CITY_SPRITE_COUNTRY_BACK).GetComponent<UISprite>();
        UISprite currItemSprite         = guiCityImg.GetComponent<UISprite>();

        // MakePixelPerfect resizes the sprite to the chosen image, so each city type's image is
        // shown at its own pixel size.
        currItemSprite.spriteName = ctt.Image;
        currItemSprite.MakePixelPerfect();

        // CountryID 0 marks a city with no owner: both the flag and its backing are hidden.
        if (oc.CountryID == 0)
        {
            guiCitySpriteCountry.enabled    = false;
            guiCitySpriteCounBack.enabled   = false;
        }
        else
        {
            guiCitySpriteCountry.enabled    = true;
            guiCitySpriteCounBack.enabled   = true;
            guiCitySpriteCountry.spriteName = ct.Flag;
        }

        // These branches only ever switch Battle and Ready off: a normal or unknown status hides
        // both, Ready hides Battle and Battle hides Ready, and the marker left untouched keeps
        // whatever active state the instantiated prefab gives it.
        if (iStatus == (int)GAME_DEFINE.CITY_STATE_NOMAL)
        {
            guiBattle.SetActiveRecursively(false);
            guiReady.SetActiveRecursively(false);
        }
        else if (iStatus == (int)GAME_DEFINE.CITY_STATE_READY)
        {
            guiBattle.SetActiveRecursively(false);
        }
        else if (iStatus == (int)GAME_DEFINE.CITY_STATE_BATTLE)
        {
            guiReady.SetActiveRecursively(false);                
        }
        else
        {
            guiBattle.SetActiveRecursively(false);
            guiReady.SetActiveRecursively(false);
        }


        // The country-call marker appears only when the call is for the player's own country.
        if (iCountryCall == Role.ROLE.GetBaseProperty().CountryID)
        {
            guiCountryCall.SetActiveRecursively(true);
        }
        else
        {
            guiCountryCall.SetActiveRecursively(false);
        }

        if (iIsRuin)
        {
            guiRuin.SetActiveRecursively(true);
        }
        else
        {
            guiRuin.SetActiveRecursively(false);
        }

        // A positive MyFieldID shows the HasField marker; zero or a negative value hides it.
        if (oc.MyFieldID > 0)
        {
            guiHasField.SetActiveRecursively(true);
        }
        else
        {
            guiHasField.SetActiveRecursively(false);
        }


        // Selectable means passing the conditions or being supplied by the caller, and not being
        // in the cant-select list. Caller-supplied means in the can-select list but not in
        // m_lstAddedCity, so a city this class added on an earlier refresh has to pass the
        // conditions again to stay.
        bool isOk = AnalysisCondition(oc);
        bool isContainsInSelectCity = m_lstCanSelectCity.Contains(oc.ID) && !m_lstAddedCity.Contains(oc.ID);
        bool isContainsInNotSelectCity = m_lstCantSelectCity.Contains(oc.ID);
        if (isOk || isContainsInSelectCity)
        {
            if (!isContainsInNotSelectCity)
            {
                guiCanSelect.SetActiveRecursively(true);
                // A city that passes on conditions alone is appended and recorded as added, so a
                // later refresh can take it back out without touching the caller's entries.
                // Example: the caller gives [3]; city 5 passes, giving [3, 5] and added [5]; if 5
                // later fails, both lists drop it and [3] remains.
                if (!m_lstCanSelectCity.Contains(oc.ID))
                {
                    m_lstCanSelectCity.Add(oc.ID);
                    m_lstAddedCity.Add(oc.ID);
                }
            }
            else
            {
                guiCanSelect.SetActiveRecursively(false);
                // Remove returns true only for IDs this class added, so caller-supplied IDs stay
                // in the can-select list even while their marker is hidden.
                if (m_lstAddedCity.Remove(oc.ID))
                    m_lstCanSelectCity.Remove(oc.ID);
            }
        }
        else
        {
            // The city fails the conditions and is not caller-supplied: its marker is hidden and
            // it is withdrawn if this class had added it.
            guiCanSelect.SetActiveRecursively(false);
            if (m_lstAddedCity.Remove(oc.ID))
                m_lstCanSelectCity.Remove(oc.ID);
        }
    }

    //////////////////////////////////////////////////////////////////////
    // 重新设置背景位置
    //////////////////////////////////////////////////////////////////////
    public void ResetBackGroundPos()
    {
        // m_cDragObj is assigned in CreateGUI together with m_cGUIObject, so checking the root is
        // enough to know the drag object exists; the reset undoes any panning done in OnDrag.
        if (m_cGUIObject != null)
        {
            m_cDragObj.transform.localPosition = Vector3.zero;
        }
    }

    //////////////////////////////////////////////////////////////////////
    // 设置城市条件集合
    //////////////////////////////////////////////////////////////////////
    public void SetCondition(params int[] conditions)
    {
        // The array is kept by reference and read on every Refresh. Calling SetCondition with no
        // arguments stores an empty array, which is not null, so AnalysisCondition returns false
        // for every city and only caller-supplied cities stay selectable.
        m_lstCondition = conditions;
    }

    //////////////////////////////////////////////////////////////////////
    // 清楚城市条件
    //////////////////////////////////////////////////////////////////////
    public void ClearCondition()
    {
        // With no conditions, AnalysisCondition accepts every city, so every city not in the
        // cant-select list becomes selectable on the next Refresh.
        m_lstCondition = null;
    }

    //////////////////////////////////////////////////////////////////////
    // 设置城市UI名称
    //////////////////////////////////////////////////////////////////////
    private void SetCityUiName(ObjCity oc, GameObject go)
    {
    }

    //////////////////////////////////////////////////////////////////////
    // 获取背景图片
    //////////////////////////////////////////////////////////////////////
    private Texture GetAreaBackGround(int id)
    {
        // The area's BackGround entry names an asset under GUIArea/AreaMap/ in Resources; if that
        // asset is missing or is not a texture, the as-cast yields null.
        string res = Game.Base.Singleton<AreaTableManager>.GetInstance().GetArea(id).BackGround;
        return Resources.Load(RES_BACKGROUND_TEXTURE_PATH + res) as Texture;
    }

    //////////////////////////////////////////////////////////////////////
    // 点击城市的响应
    //////////////////////////////////////////////////////////////////////
    public void OnClickCity(GUI_INPUT_INFO info, object[] arg)
    {
        // Only clicks count; arg is the array bound in Refresh, whose first element is the city
        // ID.
        if (info.m_eType != GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
            return;

        int cityID                  = (int)arg[0];
        GUIMessage msg              = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage();

        // Selectability is read from the can-select list as last built by SetCityUiStatus, not
        // from the markers; the city ID is handed on to the yes/no callback as its argument.
        if (m_lstCanSelectCity.Contains(cityID))
        {
            msg.ShowMessageYesNo("选择这个城市? ", OnPressMessageYes, cityID);
        }
        else
        {
            msg.ShowMessageYes("这个城市不可以被选择! ");
        }
        
    }

    //////////////////////////////////////////////////////////////////////
    // 点击确定按钮的回调
    //////////////////////////////////////////////////////////////////////
    private void OnPressMessageYes(bool isYes, object[] arg) 
    {
        // Only a Yes continues; No leaves the map open for another pick.
        if (isYes)
        {
            int cityID = (int)arg[0];
            if (OnSelectCityDel != null)
            {
                // The callback runs first, then the window is destroyed outright rather than
                // hidden as the quit button does.
                OnSelectCityDel(cityID);
            }
           
            Destory();
        }
    }

    //////////////////////////////////////////////////////////////////////
    // 清空所有city对象
    //////////////////////////////////////////////////////////////////////
    private void ClearAllCityObj()
    {
        // Destroy defers removal to the end of the frame, so the old markers still exist in the
        // hierarchy while Refresh instantiates the new ones; clearing the list only drops the
        // references.
        foreach (GameObject obj in m_lstCityObjs)
        {
            GameObject.Destroy(obj);
        }
        m_lstCityObjs.Clear();
    }

    //////////////////////////////////////////////////////////////////////
    // 刷新界面
    //////////////////////////////////////////////////////////////////////
    public override void Refresh()
    {
        // There is nothing to rebuild before Show has created the map.
        if (m_cGUIObject == null)
            return;

        // Creates empty lists when the caller set none, so the Contains calls in SetCityUiStatus
        // and OnClickCity have a list to check.
        if (m_lstCanSelectCity == null)
        {
            m_lstCanSelectCity      = new List<int>();
        }

        if (m_lstCantSelectCity == null)
        {
            m_lstCantSelectCity     = new List<int>();
        }

        // City objects are rebuilt on every refresh; the can-select list is kept, and cities added
        // on an earlier refresh are removed again once they no longer pass the conditions.
        ClearAllCityObj();

        // The area is read from GameGlobal.CurrentArea each time, so whichever area is current
        // when Refresh runs is the one drawn.
        AreaTable curArea               = Game.Base.Singleton<AreaTableManager>.GetInstance().GetArea(GameGlobal.CurrentArea);
        UITexture guiAreaBackTexture    = m_cAreaBackground.GetComponent<UITexture>();

        guiAreaBackTexture.mainTexture  = GetAreaBackGround(curArea.ID);
        // The background's localScale after MakePixelPerfect is what the city and road positions
        // below are measured against.
        guiAreaBackTexture.MakePixelPerfect();


        List<ObjCity> curCity           = Game.Base.Singleton<CityManager>.GetInstance().GetAllCity(GameGlobal.CurrentArea);
        foreach (ObjCity oc in curCity)
        {  
            // Each city gets a fresh instance of the City prefab, parented under CitysParent
            // inside the Drag object so it pans with the background.
            GameObject goCity           = GameObject.Instantiate(m_cResCity) as GameObject;

            m_lstCityObjs.Add(goCity);

            goCity.transform.parent     = m_cArea.transform;

            CityTable ct                = Game.Base.Singleton<CityTableManager>.GetInstance().GetCity(oc.ID);

            float cityPosX              = 0;
            float cityPosY              = 0;
            // Table coordinates have their origin at the top-left of the background with y growing
            // downward; they are shifted into the centre-origin, y-up local space. Example:
            // background scale 1600 by 960 and map point (400, 100) give (400 - 800, -100 + 480) =
            // (-400, 380).
            if (ct.MapCityInArea.ContainsKey(GameGlobal.CurrentArea))
            {

                cityPosX    = ct.MapCityInArea[GameGlobal.CurrentArea].x - guiAreaBackTexture.transform.localScale.x / 2;
                cityPosY    = -ct.MapCityInArea[GameGlobal.CurrentArea].y + guiAreaBackTexture.transform.localScale.y / 2;
            }
            else
            {
                // A city with no position for this area is still created and clickable but stays
                // at local (0, 0).
                Debug.LogError("Current Area" + GameGlobal.CurrentArea + " not found city " + oc.ID);
            }
           
            // Cities use z of -1, while the road buttons in AddRoadDesign use -10.
            Vector3 cityPos             = new Vector3(cityPosX, cityPosY, -1);

            goCity.transform.localPosition = cityPos;
            goCity.transform.localScale = Vector3.one;
            GameObject guiCityName = goCity.transform.FindChild(CITY_NAME).gameObject;
            UILabel guiCityUILabel = guiCityName.GetComponent<UILabel>();
            guiCityUILabel.text = oc.Name;

            // SetCityUiStatus sets the markers and also updates the can-select lists, so the
            // selectable set is complete only after the loop has visited every city.
            SetCityUiStatus(oc, goCity);
            GUIComponentEvent compEvent = goCity.AddComponent<GUIComponentEvent>();
            // The city ID bound here comes back as arg[0] in OnClickCity.
            compEvent.AddIntputDelegate(OnClickCity, oc.ID);
        }

        // Travel buttons are rebuilt together with the cities so they match the current area.
        AddRoadDesign();

        // Moves the window from its parked position onto its place once the map is built.
        SetLocalPos(0, 0);

        base.Refresh();
    }


    //////////////////////////////////////////////////////////////////////
    // 判断城市条件是否满足
    //////////////////////////////////////////////////////////////////////
    private bool AnalysisCondition(ObjCity city)
    {
        // The conditions are AND-ed: each code is tested in order and the first failure returns
        // false. Codes the switch does not handle leave ret unchanged, so an unknown first code
        // fails the city and a later one repeats the previous result. Example: {1, 4} passes a
        // city only if it is attackable and is not the source city.
        bool ret                    = false;

        // No conditions set means every city passes.
        if (m_lstCondition == null)
        {
            return true;
        }

        foreach(int condition in m_lstCondition)
        {
            switch(condition)
            {
                // 是否敌方城市
                case CONDITION_IS_ENEMY:
                    ret         = IsEnemyCity(city);
                    break;

                // 是否可攻击
                case CONDITION_IS_CAN_ATTACK:
                    ret         = IsCanAttack(city);
                    break;

                // 是否可到达
                case CONDITION_IS_CAN_MOVE:
                    ret         = IsCanMove(city);
                    break;

                // 是否可不是原来城市
                case CONDITION_IS_NOT_SOURCE_CITY:
                    ret         = IsNotSourceCity(city);
                    break;

                // 是否是我方城市
                case CONDITION_IS_PLAYER_CITY:
                    ret         = IsPlayerCity(city);
                    break;

                // 是否同国城市
                case CONDITION_IS_SAME_COUNTRY:
                    ret         = IsSameCountry(city);
                    break;

                // 是否附近同国城市
                case CONDITION_IS_NEAR_COUNTRY_CITY:
                    ret         = IsNearCountryCity(city);
                    break;

            }

            if (ret == false)
            {
                return ret;
            }
        }
        
        // Reached with true only when every code passed, or with false when the array is empty.
        return ret;
    }

    //////////////////////////////////////////////////////////////////////
    // 是否是我方城市
    //////////////////////////////////////////////////////////////////////
    private bool IsPlayerCity(ObjCity city)
    {
        bool ret                     = false;
        // True for a city owned by any country, not only the player's; only unowned cities
        // (CountryID 0) fail.
        if (city.CountryID != 0)
        {
            ret = true;
        }

        return ret;
    }

    //////////////////////////////////////////////////////////////////////
    // 是否是同国
    //////////////////////////////////////////////////////////////////////
    private bool IsSameCountry(ObjCity city)
    {
        bool ret = false;
        // An unowned city passes only if the player's CountryID is also 0.
        if (city.CountryID == Role.ROLE.GetBaseProperty().CountryID)
        {
            ret = true;
        }

        return ret;
    }

    //////////////////////////////////////////////////////////////////////
    // 判断是否是近距离同国城市
    //////////////////////////////////////////////////////////////////////
    private bool IsNearCountryCity(ObjCity city)
    {
        bool ret                    = false;
        // LstCityRoutes is indexed by city ID on both axes, and a positive entry at [a, b] means a
        // route from a to b. The city's row is scanned for any neighbour held by the player's
        // country; the city itself does not count.
        float[,] lstCityRoutes       = Game.Base.Singleton<CityTableManager>.GetInstance().LstCityRoutes;

        for (int i = 0; i < lstCityRoutes.GetLength(1); i++)
        {
            // Zero or negative entries mean no route.
            if (lstCityRoutes[city.ID, i] <= 0)
                continue;

            ObjCity otherCity       = Game.Base.Singleton<CityManager>.GetInstance().GetCity(i);
            // Route entries may name IDs with no loaded city; those are skipped.
            if (otherCity == null)
                continue;

            if (otherCity.CountryID == Role.ROLE.GetBaseProperty().CountryID)
            {
                ret                 = true;
                break;
            }
        }

        return ret;
    }

    //////////////////////////////////////////////////////////////////////
    // 是否不是原来的城市
    //////////////////////////////////////////////////////////////////////
    private bool IsNotSourceCity(ObjCity city)
    {
        bool ret                     = false;
        // SourceCityID is -1 until a caller sets it or IsCanMove fills in the capital, so before
        // that every city passes; listing CONDITION_IS_CAN_MOVE or CONDITION_IS_CAN_ATTACK ahead
        // of this code makes the capital count as the source.
        if (SourceCityID != city.ID)
        {
            ret = true;
        }

        return ret;
    }

    //////////////////////////////////////////////////////////////////////
    // 是否是敌国
    //////////////////////////////////////////////////////////////////////
    private bool IsEnemyCity(ObjCity city)
    {
        bool ret                     = false;
        int countryID               = Role.ROLE.GetBaseProperty().CountryID;

        // Unowned cities count as enemy cities for any player whose CountryID is non-zero.
        if (countryID != city.CountryID)
        {
            ret = true;
        }

        return ret;
    }

    //////////////////////////////////////////////////////////////////////
    // 是否可移动(需要从起始城市计算)
    //////////////////////////////////////////////////////////////////////
    private bool IsCanMove(ObjCity city)
    {
        bool ret                    = false;
        // With no source set, the player's capital becomes the source, and it is written back to
        // SourceCityID so it stays for later cities and later calls until Hiden resets it to -1.
        if (SourceCityID == -1)
        {
            int countryID = Role.ROLE.GetBaseProperty().CountryID;
            int capital = Game.Base.Singleton<CountryTableManager>.GetInstance().GetCountry(countryID).Capital;
            SourceCityID = capital;
        }

        // A fresh visited list is started for each target city.
        ret = FindWayTo(SourceCityID, city, null);
        return ret;
    }

    //////////////////////////////////////////////////////////////////////
    // 是否可攻击
    //////////////////////////////////////////////////////////////////////
    private bool IsCanAttack(ObjCity city)
    {
        bool ret                    = false;

        // Both checks always run, so IsCanMove fills in SourceCityID even for cities that are not
        // enemies.
        bool isEnemyCity            = IsEnemyCity(city);
        bool isCanMove              = IsCanMove(city);

        if (isEnemyCity && isCanMove)
        {
            ret = true;
        }

        return ret;
    }

    //////////////////////////////////////////////////////////////////////
    // 递归查找能否到达城市
    //////////////////////////////////////////////////////////////////////
    private bool FindWayTo(int startCityID, ObjCity targetCity, List<int> cityFilter)
    {
        // Depth-first search over LstCityRoutes from startCityID. The path may only pass through
        // cities of the player's country, and the target counts as reached when it is a direct
        // neighbour of the start or of any such city. Example: source 1 with routes 1 to 2 and 2
        // to 5, city 2 the player's and 5 the target: the scan of 1 recurses into 2, whose scan
        // meets 5 and returns true up the chain.
        bool ret = false;

        // The visited list is shared by every recursive call of one search, so each city is
        // expanded at most once and cycles in the routes still end the search.
        if (cityFilter == null)
        {
            cityFilter = new List<int>();
        }

        float[,] lstCityRoutes = Game.Base.Singleton<CityTableManager>.GetInstance().LstCityRoutes;
        for (int i = 0; i < lstCityRoutes.GetLength(1); i++)
        {
            if (lstCityRoutes[startCityID, i] <= 0)
                continue;

            if (cityFilter.Contains(i))
                continue;

            ObjCity otherCity = Game.Base.Singleton<CityManager>.GetInstance().GetCity(i);
            // A city is marked visited before it is examined, so a neighbour of another country is
            // also never looked at again within this search.
            cityFilter.Add(i);

            if (otherCity == null)
            {
                ret = false;
            }
            else
            {
                // The target is matched by ID before the country checks, so an enemy or unowned
                // target is found even though the path cannot pass through such cities.
                if (otherCity.ID == targetCity.ID)
                {
                    ret = true;
                    break;
                }

                if (otherCity.CountryID == Role.ROLE.GetBaseProperty().CountryID)
                {
                    // Only own-country cities are expanded; a true result from deeper in the
                    // search stops this loop too.
                    ret = FindWayTo(otherCity.ID, targetCity, cityFilter);
                    if (ret)
                    {
                        break;
                    }
                }
                else if (otherCity.CountryID != targetCity.CountryID)
                {
                    // Cities of a third country neither extend the path nor end it; cities of the
                    // target's country that are not the target fall through the same way, since
                    // only own-country cities are expanded.
                    ret = false;
                    continue;
                }           
            }
        }

        // ret is true only after a break on success; otherwise it is false, since every true
        // result breaks the loop.
        return ret;
    }

    //////////////////////////////////////////////////////////////////////
    // 清除所有RoadDesign
    //////////////////////////////////////////////////////////////////////
    private void ClearAllRoadDesign()
    {
        // DestroyImmediate removes the buttons at once, unlike the deferred Destroy used for city
        // markers.
        foreach (GameObject road in m_lstRoadDesigns)
        {
            GameObject.DestroyImmediate(road);
        }

        m_lstRoadDesigns.Clear();
    }

    //////////////////////////////////////////////////////////////////////
    // 点击方向按钮
    //////////////////////////////////////////////////////////////////////
    private void OnRoadDesign(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // arg[0] is the destination area ID bound in AddRoadDesign; this method sends the
            // request and shows the loading screen but does not change GameGlobal.CurrentArea
            // itself.
            int toAreaID = (int)arg[0];
            Game.Base.Singleton<SendAgent>.GetInstance().ReqAreaCity(toAreaID);
            m_cGUIMgr.GetGUILoading().Show();
        }
    }

    //////////////////////////////////////////////////////////////////////
    // 添加方向到界面
    //////////////////////////////////////////////////////////////////////
    private void AddRoadDesign()
    {
        // One travel button is made per AreaToArea entry of the current area; each is placed with
        // the same top-left-origin conversion as the cities, labelled with the destination area's
        // name and bound to OnRoadDesign with the destination ID.
        List<AreaToAreaTable> curAta    = Game.Base.Singleton<AreaToAreaTableManager>.GetInstance().GetAta(GameGlobal.CurrentArea);
        UITexture guiAreaBackTexture    = m_cAreaBackground.GetComponent<UITexture>();

        // Old buttons are removed before new ones are made, so repeated Refreshes do not stack
        // them.
        ClearAllRoadDesign();

        foreach (AreaToAreaTable ata in curAta)
        {
            string name                 = Game.Base.Singleton<AreaTableManager>.GetInstance().GetArea(ata.ToAreaID).Name;
            GameObject goRoadDesign     = GameObject.Instantiate(m_cResRoadDesign) as GameObject;
            // Find returns null if the prefab lacks a Txt child, and GetComponent would then
            // throw.
            UILabel lbTxt               = goRoadDesign.transform.Find(GUI_LABEL_TXT).GetComponent<UILabel>();
            
            goRoadDesign.transform.parent = m_cArea.transform;
            Vector3 posRoadDesign       = new Vector3(ata.X - guiAreaBackTexture.transform.localScale.x / 2, -ata.Y + guiAreaBackTexture.transform.localScale.y / 2, -10);

            goRoadDesign.transform.localPosition = posRoadDesign;
            goRoadDesign.transform.localScale = Vector3.one;
            // The prefix reads as "go to" followed by the destination area's name.
            lbTxt.text = "前往" + name;

            GUIComponentEvent compEvent = goRoadDesign.AddComponent<GUIComponentEvent>();
            compEvent.AddIntputDelegate(OnRoadDesign, ata.ToAreaID);

            m_lstRoadDesigns.Add(goRoadDesign);
        }
    }

    //////////////////////////////////////////////////////////////////////
    // 创建界面
    //////////////////////////////////////////////////////////////////////
    private void CreateGUI()
    {
        // Builds the map only once per instance; later Shows reuse it. It loads the map prefab and
        // the City and RoadDesign templates from Resources and caches the named children that the
        // other methods use.
        if (m_cGUIObject == null)
        {
            // GameObject.Find only sees active objects, so an active object named ROOT with a
            // UIRoot must exist when the window is first shown.
            m_cRoot = GameObject.Find("ROOT").GetComponent<UIRoot>();
            m_cGUIObject                        = GameObject.Instantiate(Resources.Load(RES_AREA_MAP_PATH)) as GameObject;
            m_cAreaBackground                   = m_cGUIObject.transform.Find(GUI_AREA_BACKGROUND).gameObject;
            m_cArea                             = m_cGUIObject.transform.Find(GUI_CITYS_PARENT).gameObject;
            m_cResCity                          = Resources.Load(RESOURCE_CITY_PATH) as GameObject;
            m_cResRoadDesign                    = Resources.Load(RES_ROAD_DESIGN) as GameObject;
            m_cDragObj                          = m_cGUIObject.transform.Find(GUI_DRAG).gameObject;

            GameObject center                   = GameObject.Find(ROOT_PATH);
            GameObject guiQuit                  = m_cGUIObject.transform.Find(GUI_BTN_QUIT).gameObject;

            // The map is attached under ROOT/Anchor_Center through the base class.
            SetParent(center.transform);

            GUIComponentEvent compEvent         = m_cAreaBackground.AddComponent<GUIComponentEvent>();
            // Dragging anywhere on the background pans the Drag object, which carries the
            // background, cities and roads together.
            compEvent.AddIntputDelegate(OnDrag);

            compEvent                           = guiQuit.AddComponent<GUIComponentEvent>();
            compEvent.AddIntputDelegate(OnQuit);

            // Parks the window at 10000 on each axis; Refresh moves it to (0, 0) after the cities
            // are built.
            SetLocalPos(Vector3.one * 10000);
        }
    }

    //////////////////////////////////////////////////////////////////////
    // 拖动方法
    //////////////////////////////////////////////////////////////////////
    private void OnDrag(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
        {

            // localScale is read as the background size, and the screen size is converted to UI
            // units through the root's pixelSizeAdjustment, then capped at 800 by 480.
            float bgWidth           = m_cAreaBackground.transform.localScale.x;
            float bgHeight          = m_cAreaBackground.transform.localScale.y;
            float screenWidth       = Screen.width * m_cRoot.pixelSizeAdjustment;
            float screenHeight      = Screen.height *  m_cRoot.pixelSizeAdjustment;

            screenHeight = screenHeight > 480 ? 480 : screenHeight;
            screenWidth = screenWidth > 800 ? 800 : screenWidth;

            // 计算拖动范围
            float minPosX           = (screenWidth < bgWidth) ? (screenWidth - bgWidth) / 2 : 0;
            // The drag object may move at most half the overflow either way, keeping the
            // background's edges at the view's edges. Example: a 1600 by 960 background in an 800
            // by 480 view gives x in [-400, 400] and y in [-240, 240]; a background smaller than
            // the view on an axis gives [0, 0], so it cannot move on that axis.
            float maxPosX           =  (screenWidth < bgWidth) ? (screenWidth - bgWidth) / -2 : 0;
            float minPosY           = (screenHeight < bgHeight) ? (bgHeight - screenHeight) / -2 : 0;
            float maxPosY           = (screenHeight < bgHeight) ? (bgHeight - screenHeight) / 2 : 0;
            
            Vector3 curPos          = m_cDragObj.transform.localPosition;
            // The input delta is added as it is, so the map moves one unit per unit of pointer
            // delta.
            float newPosX           = curPos.x + info.m_vecDelta.x;
            float newPosY           = curPos.y + info.m_vecDelta.y;
        
            // 限制拖动范围
            if (newPosX >= maxPosX)
                newPosX             = maxPosX;
            // Each axis is clamped to its range; with a [0, 0] range both tests snap the value to
            // 0.
            if (newPosX <= minPosX)
                newPosX             = minPosX;
            if (newPosY >= maxPosY)
                newPosY             = maxPosY;
            if (newPosY <= minPosY)
                newPosY             = minPosY;

            // 正常
            curPos.x                 = newPosX;
            curPos.y                 = newPosY;

            m_cDragObj.transform.localPosition = curPos;

        }
    }

    //////////////////////////////////////////////////////////////////////
    // 界面隐藏
    //////////////////////////////////////////////////////////////////////
    public override void Hiden()
    {
        // Hiding an already hidden window does nothing, so the resets below happen once per
        // showing.
        if (!IsShow())
            return;

        // Only the can-select lists are cleared; the cant-select list and the conditions stay until
        // a caller replaces them.
        m_lstCanSelectCity.Clear();
        // Forgets the cities added by conditions; the caller's list object was emptied on the line
        // above.
        m_lstAddedCity.Clear();
        // Reset so IsCanMove falls back to the player's capital next time unless a caller sets a
        // source.
        SourceCityID                = -1;
        OnSelectCityDel             = null;
        // Parks the window even farther out than CreateGUI does.
        SetLocalPos(Vector3.one * 1048575);

        base.Hiden();
    }

    //////////////////////////////////////////////////////////////////////
    // 界面销毁
    //////////////////////////////////////////////////////////////////////
    public override void Destory()
    {
        // City markers and road buttons are children of the map, so destroying the root removes
        // them; the list only drops the references.
        m_lstCityObjs.Clear();
        m_cAreaBackground               = null;
        m_cArea                         = null;
        // A destroyed object compares equal to null under Unity's overloaded ==, so CreateGUI
        // builds a new map if this instance is shown again.
        GameObject.DestroyImmediate(m_cGUIObject);
        base.Destory();
    }

    //////////////////////////////////////////////////////////////////////
    // 界面显示
    //////////////////////////////////////////////////////////////////////
    public override void Show()
    {
        // CreateGUI runs first because Refresh does nothing until m_cGUIObject exists.
        CreateGUI();
        // The configured interval is multiplied by 1000 to match the millisecond countdown in
        // Update; for example 30 becomes 30000.
        m_lLeftRefreshTime              = (long)Game.Base.Singleton<ConfigTableManager>.GetInstance().IRefreshAreaMapTime * 1000;
        // Requests the current area's cities right away instead of waiting for the first
        // countdown.
        Game.Base.Singleton<SendAgent>.GetInstance().ReqAreaCity(GameGlobal.CurrentArea);
        base.Show();
    }

    //////////////////////////////////////////////////////////////////////
    // 刷新
    //////////////////////////////////////////////////////////////////////
    public override bool Update()
    {
        // The timers only run while the window is shown.
        if (!IsShow())
            return false;

        // City status timers are in milliseconds, and each call subtracts Time.fixedDeltaTime in
        // milliseconds, truncated, however long the frame actually took. Example: 50 with a 0.02 s
        // step goes 50, 30, 10, -10, and on the next call is set to 0 and the city's info is
        // requested.
        List<ObjCity> curCity                   = Game.Base.Singleton<CityManager>.GetInstance().GetAllCity(GameGlobal.CurrentArea);
        // 更新城市状态剩余时间
        foreach (ObjCity city in curCity)
        {
            // Zero means no running timer, so a timer that lands exactly on 0 is left alone with
            // no request; only one that goes below zero triggers ReqCityInfo.
            if (city.StatusTime == 0)
                continue;

            if (city.StatusTime > 0)
                city.StatusTime         -= (int)(Time.fixedDeltaTime * 1000);
            else
            {
                city.StatusTime         = 0;
                // Setting it to 0 first means one request per expiry, not one per call.
                Game.Base.Singleton<SendAgent>.GetInstance().ReqCityInfo(city.ID);

            }
                
        }

        // 更新区域剩余时间
        if (m_lLeftRefreshTime > 0)
        {
            // The same fixed-step countdown for the whole area; on expiry the interval is reloaded
            // from config and the area's cities are requested again.
            m_lLeftRefreshTime          -= (long)(Time.fixedDeltaTime * 1000);
        }
        else
        {
            m_lLeftRefreshTime          = (long)Game.Base.Singleton<ConfigTableManager>.GetInstance().IRefreshAreaMapTime * 1000;
            Game.Base.Singleton<SendAgent>.GetInstance().ReqAreaCity(GameGlobal.CurrentArea);
        }

        return base.Update();
    }

    //////////////////////////////////////////////////////////////////////
    // 获取/设置开始城市ID
    //////////////////////////////////////////////////////////////////////
    public int SourceCityID
    {
        get
        {
            return m_iSourceCityID;
        }
        set
        {
            // -1 means no source; IsCanMove then substitutes the player's capital and stores it
            // here.
            m_iSourceCityID     = value;
        }
    }

    //////////////////////////////////////////////////////////////////////
    // 退出界面
    //////////////////////////////////////////////////////////////////////
    public void OnQuit(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Quitting only hides the window and keeps the built map, while confirming a city
            // destroys it.
            Hiden();
        }
    }
}
