/*
 * Shows the current area as a draggable map. It places one widget per city at coordinates from the
 * city table, and one button per link to a neighbouring area. Show builds the panel once through
 * CreateGUI and loads the background. Refresh, which does nothing until that has run, reuses or
 * creates city objects keyed by city ID, updates their status markers, rebuilds the road buttons,
 * then checks the guide. Update counts down each city's timers, asks the server for a city's state
 * when its timer runs out, and re-requests the whole area at a configured interval. The
 * background's localScale is shared by city placement, road placement and the drag bounds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Base;
using Game.Utili;

/// <summary>
/// 区域地图，显示所有城市
/// </summary>
public class GUIAreaMap : GUIBase
{
    #region 常量

    /// <summary>
    /// 区域地图GUI资源
    /// </summary>
    private const string RES_AREA_MAP_PATH = "GUIArea/AreaMap";

    /// <summary>
    /// 区域地图背景texture目录
    /// </summary>
    private const string RES_BACKGROUND_TEXTURE_PATH = "GUIArea/AreaMap/";

    /// <summary>
    /// 城市GUI资源
    /// </summary>
    private const string RESOURCE_CITY_PATH = "GUIArea/City";

    /// <summary>
    /// 道路条件明细GUI资源
    /// </summary>
    private const string RES_ROAD_DESIGN = "GUIArea/RoadDesign";

    /// <summary>
    /// 区域地图背景GUI资源话
    /// </summary>
    private const string GUI_AREA_BACKGROUND = "Drag/BackGround";

    /// <summary>
    /// 城市在该区域模型挂载节点GUI
    /// </summary>
    private const string GUI_CITYS_PARENT = "Drag/CitysParent";

    /// <summary>
    /// 拖动节点模型GUI资源路径
    /// </summary>
    private const string GUI_DRAG = "Drag";

    /// <summary>
    /// 关闭按钮
    /// </summary>
    private const string GUI_BTN_QUIT = "Quit";

    /// <summary>
    /// 2D界面的Root结点路径
    /// </summary>
    private const string ROOT_PATH = "ROOT/Anchor_Center";

    /// <summary>
    /// 城市战斗状态资源
    /// </summary>
    private const string CITY_STATE_BATTLE = "Battle";

    /// <summary>
    /// 城市毁灭状态资源
    /// </summary>
    private const string CITY_STATE_RUIN = "Ruin";

    /// <summary>
    /// 城市应援信号状态资源
    /// </summary>
    private const string CITY_STATE_COUNTRY_CALL = "CountryCall";

    /// <summary>
    /// 城市驻兵中状态资源
    /// </summary>
    private const string CITY_HAS_FIELD = "HasField";

    /// <summary>
    /// 城市可显示状态资源
    /// </summary>
    private const string CITY_CAN_SELECT = "CanSelect";

    /// <summary>
    /// 城市备战状态资源
    /// </summary>
    private const string CITY_STATE_READY = "Ready";
    
    /// <summary>
    /// 城市图片资源
    /// </summary>
    private const string CITY_IMG = "CityImg";

    /// <summary>
    /// 城市文本名字资源
    /// </summary>
    private const string CITY_NAME = "Name";

    /// <summary>
    /// 城市图标sprite路径资源
    /// </summary>
    private const string CITY_SPRITE_NAME = "City";

    /// <summary>
    /// 城市国家sprite路径资源
    /// </summary>
    private const string CITY_SPRITE_COUNTRY = "Country";

    /// <summary>
    /// 城市国家背景路径资源
    /// </summary>
    private const string CITY_SPRITE_COUNTRY_BACK = "CountryBack";

    /// <summary>
    /// 背景
    /// </summary>
    private const string GUI_SPRITE_BACK = "Back";

    /// <summary>
    /// 文本
    /// </summary>
    private const string GUI_LABEL_TXT = "Txt";

    #endregion

    #region 成员变量

    /// <summary>
    /// 城市物件对象
    /// </summary>
    private GameObject m_cResCity;
    
    /// <summary>
    /// 道路情报资源
    /// </summary>
    private GameObject m_cResRoadDesign;


    /// <summary>
    /// 2D界面的root结点
    /// </summary>
    private UIRoot m_cRoot;


    /// <summary>
    /// 区域地图背景gui
    /// </summary>
    private GameObject m_cAreaBackground;

    /// <summary>
    /// 挂载区域内的所有城市Panel根节点
    /// </summary>
    private GameObject m_cArea;

    /// <summary>
    /// 拖动节点
    /// </summary>
    private GameObject m_cDragObj;

    /// <summary>
    /// 地图刷新间隔毫秒数
    /// </summary>
    private float m_clRefreshTime;

    /// <summary>
    /// 地图刷新开始时间
    /// </summary>
    private float m_lRefreshStartTime;

    /// <summary>
    /// 城市物件管理
    /// </summary>
    private Dictionary<long, GameObject> m_mapCityObjs = new Dictionary<long, GameObject>();

    /// <summary>
    /// 道路情报物件列表
    /// </summary>
    private List<GameObject> m_lstRoadDesigns = new List<GameObject>();

    #endregion

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="guiMgr"></param>
    public GUIAreaMap(GUIManager guiMgr)
        : base(guiMgr)
    {
        // m_iID is also compared against the guide table in CheckGuide to decide whether a guide
        // starts on this screen.
        m_eLayer = GUILAYER.GUI_BACKGROUND;
        m_iID = GUI_DEFINE.GUI_AREA_MAP;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Initialize()
    {

    }

    /// <summary>
    /// 刷新城市ui状态
    /// </summary>
    /// <param name="city">城市对象</param>
    /// <param name="go">城市物件</param>
    private void SetCityUiStatus(ObjCity city, GameObject go)
    {
        // Every child looked up below must exist on the city prefab under these exact names, or
        // the .gameObject or GetComponent access on the missing child throws.
        bool bRuin = city.IsRuin;
        int nCountryCallID = city.CallForCountryID;
        CityTypeTable cityType = CityTableManager.GetInstance().GetCityType(city.Type);
        CountryTable country = CountryTableManager.GetInstance().GetCountry(city.CountryID);
        GameObject battleGO = go.transform.FindChild(CITY_STATE_BATTLE).gameObject;
        GameObject ruinGO = go.transform.FindChild(CITY_STATE_RUIN).gameObject;
        GameObject selectGO = go.transform.FindChild(CITY_CAN_SELECT).gameObject;
        GameObject readyGO = go.transform.FindChild(CITY_STATE_READY).gameObject;
        GameObject countryCallGO = go.transform.FindChild(CITY_STATE_COUNTRY_CALL).gameObject;
        GameObject cityGO = go.transform.FindChild(CITY_IMG).gameObject;
        GameObject hasFieldGO = go.transform.FindChild(CITY_HAS_FIELD).gameObject;
        UISprite countryGo = go.transform.FindChild(CITY_SPRITE_COUNTRY).GetComponent<UISprite>();
        UISprite countryBackGo = go.transform.FindChild(CITY_SPRITE_COUNTRY_BACK).GetComponent<UISprite>();
        UISprite citySprite = cityGO.GetComponent<UISprite>();
        // The sprite comes from the city type, so different types can have different image sizes;
        // MakePixelPerfect resizes the widget to the chosen sprite.
        citySprite.spriteName = cityType.Image;
        citySprite.MakePixelPerfect();

        // Country ID 0 means the city has no country; the country row is still looked up above,
        // but its Flag is only read in the else branch.
        if (city.CountryID == 0)//城市无国家不显示国家
        {
            countryGo.enabled = false;
            countryBackGo.enabled = false;
        }
        else
        {
            countryGo.enabled = true;
            countryBackGo.enabled = true;
            countryGo.spriteName = country.Flag;
        }
        // A status other than these three leaves the battle and ready markers as the previous call
        // set them.
        if (city.Status == (int)GAME_DEFINE.CITY_STATE_NOMAL)
        {
            battleGO.SetActiveRecursively(false);
            readyGO.SetActiveRecursively(false);
        }
        else if (city.Status == (int)GAME_DEFINE.CITY_STATE_READY)
        {
            battleGO.SetActiveRecursively(false);
            readyGO.SetActiveRecursively(true);
        }
        else if (city.Status == (int)GAME_DEFINE.CITY_STATE_BATTLE)
        {
            readyGO.SetActiveRecursively(false);
            battleGO.SetActiveRecursively(true);
        }
        // The call-for-help marker appears only when the country the city is calling matches the
        // player's own country.
        if (nCountryCallID == Role.ROLE.GetBaseProperty().CountryID)
        {
            countryCallGO.SetActiveRecursively(true);
        }
        else
        {
            countryCallGO.SetActiveRecursively(false);
        }

        //毁灭状态
        if (bRuin)
        {
            ruinGO.SetActiveRecursively(true);
        }
        else
        {
            ruinGO.SetActiveRecursively(false);
        }

        // A positive MyFieldID turns on the garrison marker; zero or negative hides it.
        if (city.MyFieldID > 0)
        {
            hasFieldGO.SetActiveRecursively(true);
        }
        else
        {
            hasFieldGO.SetActiveRecursively(false);
        }

        //选择为隐藏状态
        selectGO.SetActiveRecursively(false);
    }

    /// <summary>
    /// 获取区域背景
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private Texture GetAreaBackGround(int id)
    {
        // The path is the background directory plus the area's BackGround name; if the load fails,
        // the cast yields null and the texture is cleared.
        string url = AreaTableManager.GetInstance().GetArea(id).BackGround;
        return Resources.Load(RES_BACKGROUND_TEXTURE_PATH + url) as Texture;
    }

    /// <summary>
    /// 点击一个城市
    /// </summary>
    /// <param name="info"></param>
    /// <param name="arg"></param>
    public void OnClickCity(GUI_INPUT_INFO info, object[] arg)
    {
        // Only clicks are handled; arg[0] is the city ID boxed when the handler was registered in
        // Refresh.
        if (info.m_eType != GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            return;
        }
        int id = (int)arg[0];
        // The city info panel receives the ID and is shown before the server request is sent, so
        // it opens before the city data comes back.
        GUICityInfo city = m_cGUIMgr.GetGUICityInfo();
        city.ICityID = id;
        city.Show();
        SendAgent.GetInstance().ReqCityInfo(id);
    }

    /// <summary>
    /// 清理所有城市物件
    /// </summary>
    public void ClearAllCityObj()
    {
        // Before CreateGUI has run there are no city objects and no panel to reset.
        if (m_cGUIObject == null)
        {
            return;
        }
        foreach (GameObject go in m_mapCityObjs.Values)
        {
            UnityEngine.Object.Destroy(go);
        }
        m_mapCityObjs.Clear();
        // Moves the panel back to its origin after the city objects are destroyed.
        m_cGUIObject.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// 刷新区域地图
    /// </summary>
    public void RefreshAreaMap()
    {
        // Performs only the background part of Refresh; cities and road buttons are left
        // untouched.
        AreaTable area = AreaTableManager.GetInstance().GetArea(GameGlobal.CurrentArea);//获取应该跳转的章节信息
        UITexture textureUI = m_cAreaBackground.GetComponent<UITexture>();
        textureUI.mainTexture = GetAreaBackGround(area.ID);
        textureUI.MakePixelPerfect();
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public override void Refresh()
    {
        if (m_cGUIObject == null)
        {
            return;
        }
        // The background is reloaded on every refresh because GameGlobal.CurrentArea can differ
        // from the area shown last time.
        AreaTable area = AreaTableManager.GetInstance().GetArea(GameGlobal.CurrentArea);//获取应该跳转的章节信息
        UITexture textureUI = m_cAreaBackground.GetComponent<UITexture>();
        textureUI.mainTexture = GetAreaBackGround(area.ID);
        textureUI.MakePixelPerfect();

        //刷新城市
        List<ObjCity> citys = CityManager.GetInstance().GetAllCity(GameGlobal.CurrentArea);
        foreach (ObjCity city in citys)
        {
            GameObject objPerson = null;
            // Cities already in the map keep their object and only have their status updated; a
            // new ID gets an instance once, which is then reused.
            if (m_mapCityObjs.ContainsKey(city.ID))
            {
                objPerson = m_mapCityObjs[city.ID];
            }
            else
            {                
                objPerson = UnityEngine.Object.Instantiate(m_cResCity) as GameObject;
                m_mapCityObjs.Add(city.ID, objPerson);
                // For example, city 12 gets the object name "City12".
                objPerson.name = CITY_SPRITE_NAME + city.ID;
                objPerson.transform.parent = m_cArea.transform;
                CityTable cityTable = CityTableManager.GetInstance().GetCity(city.ID);
                float posX = 0;
                float posY = 0;                
                if (cityTable.MapCityInArea.ContainsKey(GameGlobal.CurrentArea))
                {
                    // Table coordinates are measured from the background's top-left corner with y
                    // pointing down; they are converted to a centre origin with y pointing up.
                    // With a 1024×768 background scale, table point (100, 200) becomes (100−512,
                    // −(200−384)) = (−412, 184).
                    posX = cityTable.MapCityInArea[GameGlobal.CurrentArea].x - textureUI.transform.localScale.x/2;
                    posY = -(cityTable.MapCityInArea[GameGlobal.CurrentArea].y - textureUI.transform.localScale.y/2);
                }
                else
                {
                    // Without an entry for this area, the city stays at the map centre (0, 0) and
                    // an error is logged.
                    Debug.LogError("Current Area" + GameGlobal.CurrentArea + " not found city " + city.ID);
                }
                // z = −1 puts cities in front of the background; road buttons use −10.
                Vector3 pos = new Vector3(posX, posY, -1);
                objPerson.transform.localPosition = pos;
                objPerson.transform.localScale = Vector3.one;

                //名字
                GameObject textObj = objPerson.transform.FindChild(CITY_NAME).gameObject;
                UILabel label = textObj.GetComponent<UILabel>();
                label.text = city.Name;
                
                // The click handler carries the city ID for OnClickCity.
                GUIComponentEvent comp = objPerson.AddComponent<GUIComponentEvent>();//城市添加UI事件处理
                comp.AddIntputDelegate(OnClickCity, new object[] { city.ID });
            }
            //刷新状态
            SetCityUiStatus(city, objPerson);
        }
        // Road buttons are destroyed and recreated on every refresh, unlike city objects.
        AddRoadDesign();

        // The guide check runs last, after every city and road object exists.
        base.Refresh();
        CheckGuide();
    }

    /// <summary>
    /// 重置拖动节点的位置
    /// </summary>
    public void ResetBackGroundPos()
    {
        // Moving the Drag node moves the background and every city and road object together, since
        // all of them are its children.
        m_cDragObj.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// 添加前往其他区域的按钮
    /// </summary>
    private void AddRoadDesign()
    {
        // Each row links the current area to one target area and gives the button's position and
        // image.
        List<AreaToAreaTable> list = AreaToAreaTableManager.GetInstance().GetAta(GameGlobal.CurrentArea);
        UITexture texture = m_cAreaBackground.GetComponent<UITexture>();

        // Clearing first keeps repeated refreshes from stacking duplicate buttons.
        ClearAllRoadDesign();

        foreach (AreaToAreaTable ata in list)
        {
            string areaName = AreaTableManager.GetInstance().GetArea(ata.ToAreaID).Name;
            GameObject designGo = UnityEngine.Object.Instantiate(m_cResRoadDesign) as GameObject;
            UISprite spriteGo = designGo.transform.Find(GUI_SPRITE_BACK).GetComponent<UISprite>();
            UILabel txtGo = designGo.transform.Find(GUI_LABEL_TXT).GetComponent<UILabel>();
            designGo.transform.parent = m_cArea.transform;
            // Uses the same top-left to centre conversion as the cities. With a 1024×768
            // background, table point (900, 100) becomes (388, 284).
            Vector3 pos = new Vector3(ata.X - texture.transform.localScale.x / 2, -ata.Y + texture.transform.localScale.y / 2, -10);
            designGo.transform.localPosition = pos;
            designGo.transform.localScale = Vector3.one;

            spriteGo.spriteName = ata.m_strImg;
            // The label reads "前往" followed by the target area's name.
            txtGo.text = "前往"+areaName;

            GUIComponentEvent comp = designGo.AddComponent<GUIComponentEvent>();//添加UI事件处理
            comp.AddIntputDelegate(OnRoadDesign, new object[] { ata.ToAreaID });
            // Tracked so that ClearAllRoadDesign can destroy the button later.
            m_lstRoadDesigns.Add(designGo);
        }
        
    }

    /// <summary>
    /// 清理所有道路设计物件
    /// </summary>
    private void ClearAllRoadDesign()
    {
        // Object.Destroy takes effect at the end of the frame, but the list is emptied at once, so
        // a later AddRoadDesign starts clean.
        foreach (GameObject go in m_lstRoadDesigns)
        {
            UnityEngine.Object.Destroy(go);
        }
        m_lstRoadDesigns.Clear();
    }

    /// <summary>
    /// 点击道路设计
    /// </summary>
    /// <param name="info"></param>
    /// <param name="obj"></param>
    private void OnRoadDesign(GUI_INPUT_INFO info, object[] obj)
    {
        // Requests the cities of the target area and shows the loading panel; nothing here changes
        // GameGlobal.CurrentArea.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
        {
            int nTo = (int)obj[0];
            SendAgent.GetInstance().ReqAreaCity(nTo);
            m_cGUIMgr.GetGUILoading().Show();
        }
    }

    /// <summary>
    /// 创建GUI
    /// </summary>
    private void CreateGUI()
    {
        // The panel is built only once; later Show calls reuse it.
        if (m_cGUIObject != null)
        {
            return;
        }
        // Requires a scene object named ROOT with a UIRoot; its pixelSizeAdjustment converts
        // screen pixels to UI units in OnDrag.
        m_cRoot = GameObject.Find("ROOT").GetComponent<UIRoot>();
        m_cGUIObject = UnityEngine.Object.Instantiate(Resources.Load(RES_AREA_MAP_PATH)) as GameObject;
        m_cAreaBackground = m_cGUIObject.transform.Find(GUI_AREA_BACKGROUND).gameObject;
        m_cArea = m_cGUIObject.transform.Find(GUI_CITYS_PARENT).gameObject;
        m_cDragObj = m_cGUIObject.transform.Find(GUI_DRAG).gameObject;
        // These prefabs are templates that Refresh and AddRoadDesign instantiate.
        m_cResCity = Resources.Load(RESOURCE_CITY_PATH) as GameObject;
        m_cResRoadDesign = Resources.Load(RES_ROAD_DESIGN) as GameObject;

        GameObject objParent = GameObject.Find(ROOT_PATH);
        SetParent(objParent.transform);
        
        //隐藏Quit按钮 发布时请务必隐藏
        GameObject objQuitButton = m_cGUIObject.transform.Find(GUI_BTN_QUIT).gameObject;
        // The Quit button in the prefab is always hidden.
        objQuitButton.SetActiveRecursively(false);

        // Drag input is captured on the background only, and OnDrag moves the whole Drag node.
        GUIComponentEvent comp = m_cAreaBackground.AddComponent<GUIComponentEvent>();//背景物件添加拖动处理
        comp.AddIntputDelegate(OnDrag, new object[0]);
    }

    /// <summary>
    /// 拖动相应处理
    /// </summary>
    /// <param name="info"></param>
    /// <param name="arg"></param>
    private void OnDrag(GUI_INPUT_INFO info, object[] arg)
    {
        // Keeps the map edges from being dragged inside the view. The view size is in UI units and
        // capped at 800×480. With an 800-wide view and a 1024-wide map, x is held in [−112, 112].
        // With a 480-high view and a 768-high map, y is held in [−144, 144]. If the map is not
        // larger than the view, both bounds are 0, so that axis stays pinned.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
        {
            float areaWidth = m_cAreaBackground.transform.localScale.x;
            float areaHeight = m_cAreaBackground.transform.localScale.y;
            float sceenWidth = Screen.width * m_cRoot.pixelSizeAdjustment;
            float sceenHeight = Screen.height * m_cRoot.pixelSizeAdjustment;
            // The cap also applies to larger screens, so every screen bigger than 800×480 gets the
            // same drag range.
            sceenHeight = sceenHeight > 480 ? 480 : sceenHeight; //ipad2升级适配
            sceenWidth = sceenWidth > 800 ? 800 : sceenWidth; //ipad2升级适配
            float rightLine = sceenWidth <= areaWidth ? (sceenWidth - areaWidth) / 2 : 0;
            float leftLine = sceenWidth <= areaWidth ? (sceenWidth - areaWidth) / -2 : 0;
            float upLine = sceenHeight <= areaHeight ? (areaHeight - sceenHeight) / -2 : 0;
            float downLine = sceenHeight <= areaHeight ? (areaHeight - sceenHeight) / 2 : 0;

            Vector3 nowPos = m_cDragObj.transform.localPosition;
            // The drag delta is added to the current position before clamping.
            float nowPosX = nowPos.x + info.m_vecDelta.x;
            float nowPosY = nowPos.y + info.m_vecDelta.y;
            if (nowPosX >= leftLine) //左到头了
            {
                nowPosX = leftLine;
            }
            if (nowPosX <= rightLine) //右到头了
            {
                nowPosX = rightLine;
            }
            if (nowPosY >= downLine) //下到头了
            {
                nowPosY = downLine;
            }
            if (nowPosY <= upLine) //上到头了
            {
                nowPosY = upLine;
            }
            nowPos.x = nowPosX;
            nowPos.y = nowPosY;
            m_cDragObj.transform.localPosition = nowPos;
        }
    }

    /// <summary>
    /// 隐藏元素
    /// </summary>
    public override  void Hiden()
    {
        //把里面的东西都移走，预防与引导冲突
        SetLocalPos(Vector3.one * 1048575f);
        // The panel is moved far off-screen before the cities are destroyed. ClearAllCityObj then
        // sets the panel's local position back to zero.
        ClearAllCityObj();
        base.Hiden();
    }

    /// <summary>
    /// GUI显示
    /// </summary>
    public override void Show()
    {
        CreateGUI();
        // The refresh interval comes from the config table. It is compared in Update against the
        // difference between GameRunTime readings.
        m_clRefreshTime = ConfigTableManager.GetInstance().IRefreshAreaMapTime;
        AreaTable area = AreaTableManager.GetInstance().GetArea(GameGlobal.CurrentArea);//获取应该跳转的章节信息
        UITexture textureUI = m_cAreaBackground.GetComponent<UITexture>();
        textureUI.mainTexture = GetAreaBackGround(area.ID);
        textureUI.MakePixelPerfect();

        // Starting the interval here means the first periodic area request comes one interval
        // after the map is shown.
        m_lRefreshStartTime = GameGUIUtility.GameRunTime();
        // Cancels the off-screen offset that Hiden applied.
        SetLocalPos(Vector3.zero);
        base.Show();
    }

    /// <summary>
    /// 检查引导
    /// </summary>
    /// <returns></returns>
    public override bool CheckGuide()
    {
        // A guide starts only when the base check passes and the current guide row targets this
        // screen's ID.
        bool bRet = base.CheckGuide();
        //通过强制引导检查触发引导
        if(bRet && GUIGuideManager.GetInstance().CGuideTable.GuideGUIID == m_iID)
        {
            GUIGuideManager.GetInstance().StartGuide();
        }
        return bRet;
    }
    

    /// <summary>
    /// 销毁GUI
    /// </summary>
    public override void Destory()
    {
        // Destroys both kinds of tracked objects and drops the node references before the base
        // teardown; CreateGUI would have to run again before Refresh does anything.
        ClearAllCityObj();
        ClearAllRoadDesign();
        m_cAreaBackground = null;
        m_cArea = null;
        base.Destory();
    }

    /// <summary>
    /// 每帧更新
    /// </summary>
    /// <returns></returns>
    public override bool Update()
    {
        // While the screen is hidden, city timers do not count down and no requests are sent.
        if (!IsShow())
        {
            return false;
        }
        List<ObjCity> citys = CityManager.GetInstance().GetAllCity(GameGlobal.CurrentArea);
        foreach (ObjCity city in citys)
        {
            // Both timers at zero means nothing is pending. After an expiry below zeroes a timer,
            // the city is skipped on later frames, so the state request is not repeated every
            // frame until new values arrive.
            if (city.StatusTime == 0 && city.RuinLeftTime == 0)
            {
                continue;
            }
            // A normal, non-ruined city has no countdown to run.
            if (city.Status == (int)GAME_DEFINE.CITY_STATE_NOMAL && city.IsRuin == false)
            {
                continue;
            }
            //非毁灭状态
            if (city.IsRuin == false)
            {
                if (city.StatusTime > 0)
                {
                    // Each call subtracts fixedDeltaTime in milliseconds, whatever the real frame
                    // time; with 0.02 that is 20 per call.
                    city.StatusTime -= (int)(Time.fixedDeltaTime * 1000);
                }
                else
                {
                    // Once the status time runs out, it is clamped to zero and the server is asked
                    // for the city's current state.
                    city.StatusTime = 0;
                    //对比状态
                    SendAgent.GetInstance().ReqCityState(city.ID);
                }
            }
            else //毁灭状态
            {
                if (city.RuinLeftTime > 0)
                {
                    // The ruin timer counts down the same way, but only while the city is ruined.
                    city.RuinLeftTime -= (int)(Time.fixedDeltaTime * 1000);
                }
                else
                {
                    //毁灭时间结束
                    city.RuinLeftTime = 0;
                    SendAgent.GetInstance().ReqCityState(city.ID);
                }
            }
        }


        //地图应定时刷新状态
        if (m_clRefreshTime <= (GameGUIUtility.GameRunTime() - m_lRefreshStartTime))
        {
            // Resetting the start time here spaces the area-wide requests one interval apart.
            m_lRefreshStartTime = GameGUIUtility.GameRunTime();
            SendAgent.GetInstance().ReqAreaCity(GameGlobal.CurrentArea);
        }
        return base.Update();
    }
}
