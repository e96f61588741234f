/*
 * Builds the top-left role panel and keeps it current. It shows the role head icon, level, name,
 * build-progress slider, resource amounts with their output rates, gold, country flag, the current
 * city or area name, and a row of active buff icons. The panel prefab is created on the first
 * Show, which also looks up the child widgets and wires the button click handlers; Initialize does
 * nothing. Show and Refresh read every value from the role's base property, while Update repaints
 * only the four resource labels and the buff timers, once more than a second has passed. Buff
 * icons are tracked in a dictionary keyed by buff ID, emptied on each Show and filled or updated
 * by RefreshBuff.
 */
using UnityEngine;
using Game.Utili;
using Game.Base;
using System.Collections.Generic;
/// <summary>
/// 面板信息
/// </summary>
public class GUIRoleInfo : GUIBase {

    private const string RESOURCE_PATH   = "GUIMenu/RoleInfo"; //面板接口
    /// <summary>
    /// Buff item prefab, loaded in CreateGameObject and instantiated once per new buff in AddBuff.
    /// </summary>
    private const string RES_BUFF = "GUIMenu/Buff";
    /// <summary>
    /// Resolved with GameObject.Find, so this anchor must already exist in the scene when Show
    /// first runs.
    /// </summary>
    private const string ROOT_PATH = "ROOT/Anchor_TopLeft";     //GUI在layer中的位置


     
    /// <summary>
    /// The Dats/... and button names below are paths passed to Transform.Find relative to the
    /// instantiated panel root, so renaming a child in the prefab makes Find return null and
    /// CreateGameObject throw when it reads .gameObject.
    /// </summary>
    private const string GUI_RES_EXP    = "Dats/Exp";       //建设度量程
    private const string GUI_RES_FOOD   = "Dats/FoodNum";   //粮食
    private const string GUI_RES_IRON   = "Dats/IronNum";   //铁矿
    private const string GUI_RES_MONEY  = "Dats/MoneyNum";  //银币
    private const string GUI_RES_WOOD   = "Dats/WoodNum";   //木头
    private const string GUI_RES_GOLD   = "Dats/GoldNum";   //元宝
    private const string GUI_ROLE_LEVEL = "Dats/Level";     //角色等级
    private const string GUI_ROLE_HEAD_IMG = "Dats/Icon";  //角色头像
    private const string GUI_ROLE_NAME  = "Dats/RoleName";  //角色名字
    private const string GUI_BTN_SHOP   = "Shop";  //打开商城界面按钮
    private const string GUI_BTN_ACTIVEQUEST = "ActiveQuest";
    private const string GUI_BTN_SMS_SHARE = "SMSShare";
    private const string GUI_SP_COUNTRY = "Dats/CountryFlag"; //国旗
    private const string GUI_LABEL_AREA_CITY_NAME = "Dats/AreaCityName"; //国城名称
    private const string GUI_BTN_BUY_GOLD = "BuyGold"; //购买元宝的按钮
    private const string GUI_BTN_VIP = "VIP";
    private const string GUI_BTN_HELPINFO = "HelpInfo";
    /// <summary>
    /// Child name under the HelpInfo button that hosts the looping help effect; it shares its
    /// string with GUI_BTN_VIP but is looked up under a different parent.
    /// </summary>
    private const string GUI_EFFECT_HELPEFF_PARAM = "VIP";
    private const string GUI_OBJ_BUFF_PARENT = "BuffParent";
    /// <summary>
    /// Child names inside each instantiated buff item; RefreshBuff reuses the time label name to
    /// rewrite an existing item's countdown.
    /// </summary>
    private const string GUI_LABEL_BUFF_TIME = "Time";
    private const string GUI_SPRITE_BUFF_ICON = "Icon";

    //帮助按钮
    private const string GUI_HELP_EFFECT = "GUIHelp/wenhao";

    //帮助显示
    private GameObject m_cResHelp = null;
    private GameObject m_cResBuff = null;
    //帮助按钮特效
    private TDEffect   m_cHelpEffect = null;
    /// <summary>
    /// Parent for instantiated buff items; AddBuff positions items in its local space.
    /// </summary>
    private GameObject m_cBuffParent = null;

    //资源  
    private GameObject  m_cResExp;
    private GameObject  m_cResIron;
    private GameObject  m_cResWood;
    private GameObject  m_cResGold;
    private GameObject  m_cResMoney;
    private GameObject  m_cResFood;
    private GameObject  m_cActiveQuestBtn;
    private UIAtlas     m_cResIcon;
    /// <summary>
    /// Maps buff ID to its on-screen item. It is created on the first RefreshBuff, emptied by
    /// CleanOldBufList on each Show and dropped in Destory. A value may be null when the ID was not
    /// in the buff table.
    /// </summary>
    private Dictionary<int,GameObject> m_mapBuff = null;


    //基本信息  
    private GameObject m_cRoleLevel;
    private GameObject m_cRoleName;
    private GameObject m_cRoleHeadImg;
    private GameObject m_cCountryImg;

    //资源
    private UISlider m_ExpSlider;
    private UILabel  m_IronLabel;
    private UILabel  m_WoodLabel;
    private UILabel  m_GoldLabel;
    private UILabel  m_FoodLabel;
    private UILabel  m_MoneyLabel;
    private UILabel  m_RoleLevelLabel;
    private UILabel  m_RoleNameLabel;
    private UISprite m_RoleHeadImgSp;
    private UISprite m_CountrySp;
    private UILabel m_cLabelAreaCitys;
    

    /// <summary>
    /// Last amounts read in Show or RefreshRoleResources and returned by the getters below; the
    /// once-per-second repaint in Update does not touch them, so they can lag behind the labels.
    /// </summary>
    private float m_fWood;
	private float m_fIron;
	private float m_fFood;
	private float m_fMoney;
    /// <summary>
    /// Kept between refreshes, so scenes other than field and area go on showing the last name set.
    /// </summary>
    private string m_strAreaCityName = string.Empty;

    /// <summary>
    /// Game run time of the last resource repaint; Update compares the current run time against it
    /// to throttle repaints.
    /// </summary>
    private float           m_fLastTime = 0;  //资源刷新的时间

	// Use this for initialization
	public GUIRoleInfo (GUIManager guiMgr)
        :base(guiMgr){
        // Only the layer is set here; the panel object itself is built on the first Show.
        m_eLayer = GUILAYER.GUI_MENU;
        
	}

    public float getWoodNum() {
        return m_fWood;
	}

    public float getIronNum() {
		return m_fIron;
	}

    public float getFoodNum() {
		return m_fFood;
	}

    public float getMoneyNum() {
		return m_fMoney;
	}
    public override void Initialize(){
        // 由于角色信息需要资源基本是每帧刷新的状态 所以这里消掉创建的过程
    }

    /// <summary>
    /// Does nothing while hidden; otherwise re-reads all role values, which RefreshRoleResources
    /// skips if the panel was never created.
    /// </summary>
    public override void Refresh() {
        if (IsShow() == false) { return; }

        RefreshRoleResources();
        base.Refresh();
    }

    /// <summary>
    /// The first call builds the panel and clears the area name. Every call then re-reads the role
    /// property, sets all widgets, resolves the location name for the current scene, restarts the
    /// repaint timer, rebuilds the buff row and moves the panel back to its origin, undoing Hiden's
    /// offset.
    /// </summary>
    public override void Show() {


        if (m_cGUIObject == null) {
            CreateGameObject();
            m_strAreaCityName = string.Empty;
        }

        BaseProperty baseProperty = Role.ROLE.GetBaseProperty();
        RoleLevelExTable roleLevelEx = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(baseProperty.Level);

        //头像资源
        m_RoleHeadImgSp.spriteName = m_RoleHeadImgSp.atlas.spriteList[baseProperty.IconIndex].name;
        SetExp(baseProperty.BuildValue, baseProperty.Level);
        SetLevel(baseProperty.Level);
        SetResGold(baseProperty.Gold);
        SetResFood(baseProperty.FoodNum, baseProperty.OutputFood);
        SetResIron(baseProperty.IronNum, baseProperty.OutputIron);
        SetResMoney(baseProperty.MoneyNum, baseProperty.OutputMoney);
        SetResWood(baseProperty.WoodNum, baseProperty.OutputWood);
        SetName(baseProperty.RoleName);
        SetCountryIcon(baseProperty.CountryID);
        m_fWood = baseProperty.WoodNum;
        m_fIron = baseProperty.IronNum;
        m_fFood = baseProperty.FoodNum;
        m_fMoney = baseProperty.MoneyNum;
        // 获取当前城市的信息

        if (Singleton<GameManager>.GetInstance().GetSceneMgr().CurSceneID == GUI_DEFINE.GAME_SCENE_FIELD)
        {
            // 获取该采地的城市信息
            Field field = Role.ROLE.GetFieldProperty().GetField(GameGlobal.CurrentFief);
            // A fief missing from the role's field list blanks the name here, unlike
            // RefreshRoleResources, which keeps the previous name in that case.
            if (field != null) { 
                CityTable cityTable = Singleton<CityTableManager>.GetInstance().GetCity(field.CityID);
                m_strAreaCityName = cityTable.Name;
            }
            else
            {
                m_strAreaCityName = string.Empty;
            }
        }
        else
        {
            // In an area scene the area table name is shown; in any other scene the earlier name
            // stays, which is empty right after first creation.
            if (Singleton<GameManager>.GetInstance().GetSceneMgr().CurSceneID == GUI_DEFINE.GAME_SCENE_AREA)
            {
                AreaTable areaTable = Singleton<AreaTableManager>.GetInstance().GetArea(GameGlobal.CurrentArea);
                m_strAreaCityName = areaTable.Name;
            }
         
        }

        m_cLabelAreaCitys.text = m_strAreaCityName;

        // Restarting the timer here puts Update's next resource repaint at least a second after
        // Show.
        m_fLastTime = GameGUIUtility.GameRunTime();

        // Clearing the old items first makes each Show rebuild the row, so items of buffs that ran
        // out since the last Show disappear.
        CleanOldBufList();
        RefreshBuff();

        // Show places the panel at the local origin; Hiden hides it by moving it far away instead
        // of deactivating it.
        SetLocalPos(0.0f,0.0f);
    
        base.Show();
    }
    /// <summary>
    /// Walks the role's buff list in order. A buff with time left gets a new item if its ID is not
    /// yet mapped; otherwise only its time label is rewritten. Buffs whose time is zero or less are
    /// neither added nor removed here, so their items stay until CleanOldBufList runs on the next
    /// Show.
    /// </summary>
    public void RefreshBuff(){

        int index = 0;
        if (m_mapBuff == null)
        {
            m_mapBuff = new Dictionary<int, GameObject>();
        }
        if (Role.ROLE.GetBaseProperty().LstBuff == null) { return; }
        foreach (Buff b in Role.ROLE.GetBaseProperty().LstBuff) {

            if (b.m_iCurTime > 0)
            {
                // Duplicate IDs in the list map to the first item created; later entries with the
                // same ID only rewrite that item's time.
                if (m_mapBuff.ContainsKey(b.m_iID) == false)
                {
                    GameObject obj = AddBuff(b.m_iID, index, b.m_iCurTime);
                    // AddBuff returns null when the buff is not in the table; the null is still
                    // stored, so a later refresh of that ID skips the time label.
                    m_mapBuff.Add(b.m_iID, obj);
                }
                else
                {
                    GameObject obj = m_mapBuff[b.m_iID];
                    if (obj != null)
                    {
                        UILabel lableTime = obj.transform.Find(GUI_LABEL_BUFF_TIME).GetComponent<UILabel>();
                        lableTime.text = GameGUIUtility.TimeToBuffTime(b.m_iCurTime);
                    }
                }
            }
            // Incremented for every buff, expired or not, so slot positions follow list order.
            // With one expired buff followed by one active buff, the active one gets index 1 and
            // AddBuff places it at x = 30.
            index++;



        }

    }
    //清理临时的过期的list

    public void CleanOldBufList() {


        // Keys are copied to an array before removal, because removing entries from a Dictionary
        // while enumerating it throws InvalidOperationException.
        if (m_mapBuff == null) { return; }
        int index = 0;
        // All buff IDs are gathered so that every old buff object is removed per call.
        int[] keys = new int[m_mapBuff.Count];
        foreach (KeyValuePair<int, GameObject> item in m_mapBuff)
        {
            if (index >= keys.Length) { break; }
            keys[index++] = item.Key;
        }

        for (int i = 0; i < keys.Length; i++) {

            // A zero key here is skipped, so a buff whose ID is zero would not be removed.
            if (keys[i] != 0)
            {
                GameObject obj = m_mapBuff[keys[i]];
                // GameObject.Destroy takes effect at the end of the frame, so the item may remain
                // visible until then, while the map entry is removed at once.
                GameObject.Destroy(obj);
                m_mapBuff.Remove(keys[i]);
            }
        }


    }

    /// <summary>
    /// Moves the panel to 65535 on every axis rather than deactivating it, so its children and
    /// cached widget references stay intact for the next Show.
    /// </summary>
    public override void Hiden(){
        SetLocalPos(Vector3.one * 65535);
        base.Hiden();
    }

    /// <summary>
    /// Instantiates the panel under the top-left anchor, caches the child widgets by path, starts
    /// the looping help-button effect and attaches a GUIComponentEvent with a click handler to each
    /// button. Show calls it only while m_cGUIObject is null, so the handlers are attached once per
    /// panel instance.
    /// </summary>
    private void CreateGameObject()
    {
     
        m_cGUIObject = GameObject.Instantiate(Resources.Load(RESOURCE_PATH)) as GameObject;
        m_cResBuff = Resources.Load(RES_BUFF) as GameObject;
        GameObject parent = GameObject.Find(ROOT_PATH);
        SetParent(parent.transform);
        GameObject shop = m_cGUIObject.transform.Find(GUI_BTN_SHOP).gameObject;
        m_cActiveQuestBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_BTN_ACTIVEQUEST);
        //获取头像
        m_cRoleHeadImg = m_cGUIObject.transform.Find(GUI_ROLE_HEAD_IMG).gameObject;
        //获取等级显示
        m_cRoleLevel = m_cGUIObject.transform.Find(GUI_ROLE_LEVEL).gameObject;
        //获取名字
        m_cRoleName = m_cGUIObject.transform.Find(GUI_ROLE_NAME).gameObject;
        //购买元宝按钮
        GameObject buyGold = m_cGUIObject.transform.Find(GUI_BTN_BUY_GOLD).gameObject;

        GameObject vip = m_cGUIObject.transform.Find(GUI_BTN_VIP).gameObject;
        GameObject spHelp = m_cGUIObject.transform.Find(GUI_BTN_HELPINFO).gameObject;
        GameObject sms = m_cGUIObject.transform.Find(GUI_BTN_SMS_SHARE).gameObject;
        m_cBuffParent = m_cGUIObject.transform.Find(GUI_OBJ_BUFF_PARENT).gameObject;
        // On any platform type other than 4 the SMS share button is deactivated, though its click
        // handler is still attached below.
        if (Game.Base.Singleton<PlatformManager>.GetInstance().PLATFORM_TYPE != 4)
        {
            sms.SetActiveRecursively(false);
        }
        //获取显示组建
        m_RoleHeadImgSp = m_cRoleHeadImg.GetComponent<UISprite>();
        m_RoleLevelLabel = m_cRoleLevel.GetComponent<UILabel>();
        m_RoleNameLabel = m_cRoleName.GetComponent<UILabel>();
        //获得资源UI
        m_cResFood = m_cGUIObject.transform.Find(GUI_RES_FOOD).gameObject;
        m_cResExp = m_cGUIObject.transform.Find(GUI_RES_EXP).gameObject;
        m_cResGold = m_cGUIObject.transform.Find(GUI_RES_GOLD).gameObject;
        m_cResIron = m_cGUIObject.transform.Find(GUI_RES_IRON).gameObject;
        m_cResMoney = m_cGUIObject.transform.Find(GUI_RES_MONEY).gameObject;
        m_cResWood = m_cGUIObject.transform.Find(GUI_RES_WOOD).gameObject;
        m_cCountryImg = m_cGUIObject.transform.Find(GUI_SP_COUNTRY).gameObject;
        m_cLabelAreaCitys = m_cGUIObject.transform.Find(GUI_LABEL_AREA_CITY_NAME).GetComponent<UILabel>();
        m_WoodLabel = m_cResWood.GetComponent<UILabel>();
        m_IronLabel = m_cResIron.GetComponent<UILabel>();
        m_FoodLabel = m_cResFood.GetComponent<UILabel>();
        m_MoneyLabel = m_cResMoney.GetComponent<UILabel>();
        m_GoldLabel = m_cResGold.GetComponent<UILabel>();
        m_ExpSlider = m_cResExp.GetComponent<UISlider>();
        m_CountrySp = m_cCountryImg.GetComponent<UISprite>();
        GameObject helpEff = spHelp.transform.Find(GUI_EFFECT_HELPEFF_PARAM).gameObject;
        m_cResHelp = Resources.Load(GUI_HELP_EFFECT) as GameObject;
        // The effect is built from the atlas on the loaded help resource and parented to the
        // HelpInfo button's child; Update advances its frames while it plays.
        m_cHelpEffect = new TDEffect(helpEff.transform, m_cResHelp.GetComponent<UIAtlas>());
        m_cHelpEffect.SetLocalPos(new Vector3(0, 20, -10));
        m_cHelpEffect.PlayAnimation("idle", TDAnimationMode.Loop, 0.5f);

        //购买按钮的回调
        GUIComponentEvent toggleEvent = shop.AddComponent<GUIComponentEvent>();
        toggleEvent.AddIntputDelegate(OnShop);

        //玩家头像点击事件
        toggleEvent = m_cRoleHeadImg.AddComponent<GUIComponentEvent>();
        toggleEvent.AddIntputDelegate(OnClickRoleHeadImg);

        toggleEvent = buyGold.AddComponent<GUIComponentEvent>();
        toggleEvent.AddIntputDelegate(OnBuyGold);
        //主线任务按钮
        toggleEvent = m_cActiveQuestBtn.AddComponent<GUIComponentEvent>();
        toggleEvent.AddIntputDelegate(OnActiveQuest);

        // vip
        toggleEvent = vip.AddComponent<GUIComponentEvent>();
        toggleEvent.AddIntputDelegate(OnVIP);
        //help button event
        toggleEvent = spHelp.AddComponent<GUIComponentEvent>();
        toggleEvent.AddIntputDelegate(OnHelpInfo);
        //sms share
        toggleEvent = sms.AddComponent<GUIComponentEvent>();
        toggleEvent.AddIntputDelegate(OnSMS);
      
    }

    /// <summary>
    /// Does the same reads and widget updates as Show without creating the panel or touching buffs.
    /// It returns early if Show has never built the panel.
    /// </summary>
    private void RefreshRoleResources(){
        if (null == m_cGUIObject) { return; }
    
        BaseProperty baseProperty = Role.ROLE.GetBaseProperty();
        RoleLevelExTable roleLevelEx = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(baseProperty.Level);
 
        //头像资源
        m_RoleHeadImgSp.spriteName = m_RoleHeadImgSp.atlas.spriteList[baseProperty.IconIndex].name;
        SetExp(baseProperty.BuildValue, baseProperty.Level);
        SetLevel(baseProperty.Level);
        
        SetResGold(baseProperty.Gold);
        SetResFood(baseProperty.FoodNum,baseProperty.OutputFood);
        SetResIron(baseProperty.IronNum, baseProperty.OutputIron);
        SetResMoney(baseProperty.MoneyNum, baseProperty.OutputMoney);
        SetResWood(baseProperty.WoodNum, baseProperty.OutputWood);
        SetName(baseProperty.RoleName);
        SetCountryIcon(baseProperty.CountryID);
        m_fWood = baseProperty.WoodNum;
        m_fIron = baseProperty.IronNum;
        m_fFood = baseProperty.FoodNum;
        m_fMoney = baseProperty.MoneyNum;
        // 获取当前城市的信息

        if (Singleton<GameManager>.GetInstance().GetSceneMgr().CurSceneID == GUI_DEFINE.GAME_SCENE_FIELD)
        {
            // 获取该采地的城市信息
            Field field = Role.ROLE.GetFieldProperty().GetField(GameGlobal.CurrentFief);
            if (field != null) { 
                CityTable cityTable = Singleton<CityTableManager>.GetInstance().GetCity(field.CityID);
                m_strAreaCityName = cityTable.Name;
            }
        }
        else
        {
            if (Singleton<GameManager>.GetInstance().GetSceneMgr().CurSceneID == GUI_DEFINE.GAME_SCENE_AREA)
            {
                AreaTable areaTable = Singleton<AreaTableManager>.GetInstance().GetArea(GameGlobal.CurrentArea);
                m_strAreaCityName = areaTable.Name;
            }
         
        }

        m_cLabelAreaCitys.text = m_strAreaCityName;

        m_fLastTime = GameGUIUtility.GameRunTime();
    
    }
    public void SetName(string name){
        m_RoleNameLabel.text = name;
    }
    public void SetLevel(int level){
        m_RoleLevelLabel.text = level.ToString();
    }
    /// <summary>
    /// Fills the slider with progress inside the current level, measured from the previous level's
    /// threshold up to this level's. For level 3, with thresholds of 100 at level 2 and 300 at
    /// level 3 and a build value of 150: cur = 50, max = 200, slider = 0.25. At level 1 nothing is
    /// subtracted, so progress is the raw value over the level 1 threshold.
    /// </summary>
    public void SetExp(int buildValue, int Lv){
        // Kept at 1 or more so the previous-level table lookup has a valid level even at level 1,
        // where its result is not subtracted.
        int RoleLevelValue = 1;
        if(Lv>1){
            RoleLevelValue = Lv - 1;
        }
        int lastBuildValue = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(RoleLevelValue).BuildValue;
        RoleLevelExTable rolelevelEx = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(Lv);
        int cur = buildValue - (Lv > 1 ? lastBuildValue : 0);
        // A build value below the previous threshold shows as an empty bar rather than a negative
        // fill.
        if (cur < 0) { cur = 0; }

		int max = rolelevelEx.BuildValue - (Lv > 1 ? lastBuildValue : 0);
		m_ExpSlider.sliderValue = (float)cur / (float)max;
    }

    /// <summary>
    /// Numbers up to 99,999,999 are shown in full. Larger ones are shown as whole hundred-millions
    /// (亿) with the remainder truncated: 250,000,000 becomes 2亿 and 199,999,999 becomes 1亿.
    /// </summary>
    public string ShowNumInfo(long num) {

        string strNum = num.ToString();
        if (num > 99999999L)
        {
            strNum = (num / 100000000L).ToString() + "亿";
        }
        return strNum;
    }
    /// <summary>
    /// Builds an NGUI color-tagged label: the amount in one color, then the output in parentheses,
    /// colored by its sign, with [-] closing each color. Amounts of 10,000,000,000 or more switch
    /// the amount to a separate highlight color. For wood 5000 and output -20 the text is
    /// [BCB9A4]5000[-]([c88383]-20[-]).
    /// </summary>
    public void SetResWood(long wood, int output){
        string color1;
        string color = "[-]";
        if (output > 0)
        {
            color1 = "[d1bc9c]";
        }
        else if(output == 0)
        {
            color1 = "[BCB9A4]";
        }
        else
        {
            color1 = "[c88383]";
        }
        string color2;
        if (wood >= 10000000000) {
            color2 = "[e6232b]";
        }
        else {
            color2 = "[BCB9A4]";
        }
        m_WoodLabel.text = ""+color2 + ShowNumInfo(wood) + color + "(" +color1+output.ToString()+color+")";
    }
    public void SetCountryIcon(int countryID) {

        string icon = "countyflag" + countryID.ToString();
        m_CountrySp.spriteName = icon;
    }
    /// <summary>
    /// Same formatting and thresholds as SetResWood, applied to the food label.
    /// </summary>
    public void SetResFood(long food, int output){
        string color1;
        string color = "[-]";
        if (output > 0)
        {
            color1 = "[d1bc9c]";
        }
        else if(output ==0)
        {
            color1 = "[BCB9A4]";
        }
        else
        {
            color1 = "[c88383]";
        }
        string color2;
        if (food >= 10000000000) {
            color2 = "[e6232b]";
        }
        else {
            color2 = "[BCB9A4]";
        }
        m_FoodLabel.text = "" + color2 + ShowNumInfo(food) + color + "(" + color1 + output.ToString() + color + ")";
    }
    /// <summary>
    /// Same formatting and thresholds as SetResWood, applied to the iron label.
    /// </summary>
    public void SetResIron(long Iron, int output){
        string color1;
        string color = "[-]";
        if (output > 0)
        {
            color1 = "[d1bc9c]";
        }
        else if(output ==0)
        {
            color1 = "[BCB9A4]";
        }
        else
        {
            color1 = "[c88383]";
        }
        string color2;
        if (Iron >= 10000000000) {
            color2 = "[e6232b]";
        }
        else {
            color2 = "[BCB9A4]";
        }
        m_IronLabel.text = "" + color2 + ShowNumInfo(Iron) + color + "(" + color1 + output.ToString() + color + ")";
    }
	/// <summary>
	/// Same formatting and thresholds as SetResWood, applied to the silver coin label.
	/// </summary>
	public void SetResMoney(long money, int output){
		string color1;
		string color = "[-]";
		if (output > 0) {
			color1 = "[d1bc9c]";
		} else if (output == 0) {
			color1 = "[BCB9A4]";
		} else {
			color1 = "[c88383]";
		}
		string color2;
		if (money >= 10000000000) {
			color2 = "[e6232b]";
		} else {
			color2 = "[BCB9A4]";
		}
		m_MoneyLabel.text = ""+color2 + ShowNumInfo(money) + color + "(" +color1+output.ToString()+color+")";
	}
	/// <summary>
	/// Gold is shown as a plain number, without the color tags, abbreviation or output shown for
	/// the other resources.
	/// </summary>
	public void SetResGold(int gold){
		m_GoldLabel.text = ""+gold;
	}
    /// <summary>
    /// Sets the head sprite by name instead of by atlas index; the next Show or Refresh overwrites
    /// all three values from the role property.
    /// </summary>
    public void SetRolePanel(string name, int level, string headSpName){
        m_RoleHeadImgSp.spriteName = headSpName;
        m_RoleLevelLabel.text = ""+level;
        m_RoleNameLabel.text = name;
    }
    /// <summary>
    /// Returns false until the panel has been created. Each call advances the help effect while it
    /// plays. Once more than a second has passed since the last repaint, it rewrites only the four
    /// resource labels and the buff timers, then restarts the timer. Level, gold, slider, name and
    /// location change only through Show and Refresh.
    /// </summary>
    public override bool Update(){

        if (m_cGUIObject == null) { return false; }
        if (m_cHelpEffect != null && m_cHelpEffect.IsPlay())
        {
            m_cHelpEffect.Update();
        }

        // With m_fLastTime at 10.0, calls at 10.6 and 11.0 do nothing and a call at 11.2 repaints.
        float deltaTime = GameGUIUtility.GameRunTime() - m_fLastTime;
        if (deltaTime > 1.0f)
        {
            BaseProperty baseProperty = Role.ROLE.GetBaseProperty();
            SetResFood(baseProperty.FoodNum, baseProperty.OutputFood);
            SetResIron(baseProperty.IronNum, baseProperty.OutputIron);
            SetResMoney(baseProperty.MoneyNum, baseProperty.OutputMoney);
            SetResWood(baseProperty.WoodNum, baseProperty.OutputWood);
            m_fLastTime = GameGUIUtility.GameRunTime();
            RefreshBuff();
        }
        return true;
    }

    /// <summary>
    /// Instantiates a buff item under the buff parent, sets its icon from the buff table and its
    /// countdown text, and returns it. After logging, it returns null when the ID is not in the
    /// table. Items sit 30 units apart along x by index, so index 2 lands at x = 60.
    /// </summary>
    private GameObject AddBuff(int id , int index , float t) {

        BuffTable buffTable = Game.Base.Singleton<BuffTableManager>.GetInstance().GetBuff(id);
        if (buffTable == null)
        {
            GameLog.LogError("Not Found Buff In Table :" + id);
            return null;
        }
        int count = m_cBuffParent.transform.childCount;
        int y = 30;
        GameObject item = GameObject.Instantiate(m_cResBuff) as GameObject;
        item.transform.parent = m_cBuffParent.transform;
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = new Vector3(index * y, 0);

        UISprite icon = item.transform.Find(GUI_SPRITE_BUFF_ICON).GetComponent<UISprite>();
        UILabel lableTime = item.transform.Find(GUI_LABEL_BUFF_TIME).GetComponent<UILabel>();
        icon.spriteName = buffTable.StrIcon;
        lableTime.text = GameGUIUtility.TimeToBuffTime(t);

        return item;

    }
	/// <summary>
	/// Each click handler ignores input types other than CLICK. This one opens the shop panel
	/// directly and then requests shop data; the request handlers below show the loading panel
	/// instead.
	/// </summary>
	private void OnShop(GUI_INPUT_INFO info,object[] arg){
        if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK){
            m_cGUIMgr.GetGUIShop().Show();
            Singleton<SendAgent>.GetInstance().ReqShop();
        }
    }
    private void OnClickRoleHeadImg(GUI_INPUT_INFO info, object[] arg) {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK) {
            // Requests the player info for the role's own ID.
            Singleton<SendAgent>.GetInstance().ReqReadPlayerInfo(Role.ROLE.GetBaseProperty().ID);
            m_cGUIMgr.GetGUILoading().Show();
        }
    }
    private void OnBuyGold(GUI_INPUT_INFO info, object[] arg) {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK) {
            Singleton<SendAgent>.GetInstance().ReqRechargeRate();
            m_cGUIMgr.GetGUILoading().Show();
        }
    }
    private void OnActiveQuest(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().ReqActiveQuestList();
        }
    }
    private void OnVIP(GUI_INPUT_INFO info, object[] arg) {

        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().VIPRoleCurInfo();
        }
    }
    /// <summary>
    /// Opens the global help panel locally; no request is sent.
    /// </summary>
    private void OnHelpInfo(GUI_INPUT_INFO info, object[] arg) {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUIGlobalHelp().Show();
            Debug.Log("点击了帮助按钮");
        }
    }
    private void OnSMS(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {

            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().ReqSMSShareGetInfo();
        }
    }
	/// <summary>
	/// Clears and releases the buff map and the buff prefab reference before base teardown.
	/// RefreshBuff creates a new map if the panel is used again.
	/// </summary>
	public override void Destory(){

        m_cResBuff = null;
        if (m_mapBuff != null)
        {
            m_mapBuff.Clear();
            m_mapBuff = null;
        }
        base.Destory();
    }
    
   
}
