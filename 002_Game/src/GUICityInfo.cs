/*
 * Shows one city's details in a panel. Show builds the prefab on first use and blanks its labels.
 * Refresh then fills them from an ObjCity and the country, city and city-type tables, and Update
 * counts down the city's status timer each frame while the panel is visible. Refresh also chooses
 * the enter or build button and whether build is enabled, from the player's country, fief count
 * and the city's ruin flag, and chooses a battle button from the city status. The click handlers
 * hide the panel and hand off to other panels, scene changes or server requests, using IDs cached
 * in fields.
 */
using UnityEngine;
using Game.Base;
using Game.Utili;


/*
 *	@brief	城市面板
 */

public class GUICityInfo : GUIBase
{
    //resource path
    const string RESOURCE_PATH = "GUICityInfo/CityInfo";
    //Root path
    const string ROOT_PATH = "ROOT/Anchor_Center";

    //gui string
    const string CITY_IMG = "Dats/Icon";
    const string COUNTRY_NAME = "Dats/CountryName";
    const string FIELD_NUM = "Dats/FieldNum";
    const string CITY_LEVEL = "Dats/CityLevel";
    const string GUI_LABEL_CITY_NAME = "Dats/CityName";
    const string GUI_LABEL_CONDITION = "Dats/Condition";
    const string GUI_LABEL_TIME = "Dats/Time";
    const string GUI_LABEL_TUDI = "Dats/TuDi";
    const string GUI_LABEL_PLAYERGongXun = "Dats/WanJia_GongXun_lab";
    const string GUI_LABEL_CITYSTATE = "Dats/ZhuangTai";
    const string GUI_RESOURCE_OUT_WOOD = "Dats/Wood";
    const string GUI_RESOURCE_OUT_SOLDIER = "Dats/Soldier";
    const string GUI_RESOURCE_OUT_FOOD = "Dats/Food";
    const string GUI_RESOURCE_OUT_MONEY = "Dats/Money";
    const string GUI_RESOURCE_OUT_IRON = "Dats/Iron";
    /// <summary>
    /// Points at the same child path as GUI_RESOURCE_OUT_SOLDIER.
    /// </summary>
    const string GUI_RESOURCE_OUT_ARMY = "Dats/Soldier";

    const string CITY_SPRITE_NAME = "City";

    //btn path
    const string BTN_VIEW = "All_Button/View_Button";
    const string BTN_MARCH = "All_Button/March_Button";
    const string BTN_BUILD = "All_Button/Build_Button";
    const string BTN_ENTER = "All_Button/Enter_Button";
    const string BTN_CLOSE = "All_Button/Close_Button";
    const string BTN_CHENGWAI_DIJI = "All_Button/ChengWai_Button";
    const string BTN_GUANZHAN = "All_Button/GuanZhan_Button";

    //gui sprite
    const string GUI_SPRITE_BTN_TXT = "Txt";

    //data
    long m_iFiefID;
    /// <summary>
    /// Refresh caches these so the click handlers can act after the ObjCity is gone. m_iFiefID
    /// feeds OnEnterBtn, m_iCityState gates OnViewBtn, and m_iCityBuildValue is compared with the
    /// player's battle value in OnCreateBtn.
    /// </summary>
    int m_iCityID;
    int m_iCountryID;
    int m_iCityState;
    int m_iCityBuildValue;

    //sprite
    UISprite m_cSpriteCityIcon;

    //label
    UILabel m_cCountryName;
    UILabel m_cFieldNum;
    UILabel m_cFieldTotal;
    UILabel m_cCityName;
    UILabel m_cCityLevel;
    UILabel m_cInfantryNum;
    UILabel m_cArcherNum;
    UILabel m_cKnightNum;
    UILabel m_cEquipNum;
    UILabel m_cLabelCondition;
    UILabel m_cLabelCityName;
    UILabel m_cCityTime;
    UILabel m_cTuDiType;
    UILabel m_cPlayerState;
    UILabel m_cCityState;

    //button
    GameObject m_cViewButton;
    GameObject m_cMarchButton;
    GameObject m_cBuildButton;
    GameObject m_cEnterButton;
    GameObject m_cCloseButton;
    GameObject m_cChengWaiDiJun;
    GameObject m_cGuanZhan;

    //资源产出
    UILabel m_cLabelWood;
    UILabel m_cLabelSoldier;
    UILabel m_cLabelFood;
    UILabel m_cLabelMoney;
    UILabel m_cLabelIron;
    UILabel m_cLabelArmy;

    //状态时间
    float m_StartStateTime;
    /// <summary>
    /// Refresh copies the status start time and length here. Update subtracts the elapsed run time
    /// times 1000 from m_StateTime. Both are zero after status 1, so the timer label then stays
    /// empty.
    /// </summary>
    float m_StateTime;

    /// <summary>
    /// Registers on the panel layer under the city-info ID, which CheckGuide compares with the
    /// active guide's GUI ID.
    /// </summary>
    public GUICityInfo(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
        m_iID = GUI_DEFINE.GUI_CITY_INFO;
    }

    /// <summary>
    /// Refresh never writes m_iCityID; it reads city.ID only for the table lookup. A caller must
    /// set this before the handlers that send the city ID can run.
    /// </summary>
    public int ICityID
    {
        get { return m_iCityID; }
        set { m_iCityID = value; }
    }

    /// <summary>
    /// Widgets are created lazily by CreateGUI from Show, so nothing is prepared here.
    /// </summary>
    public override void Initialize()
    {

    }

    public void Refresh(ObjCity city)
    {
        // Until Show has created the widgets, Refresh returns without caching anything, so Show
        // must run first.
        if (m_cGUIObject == null)
        {
            return;
        }

        m_iFiefID = city.MyFieldID;
        m_iCountryID = city.CountryID;
        m_iCityState = city.Status;
        m_iCityBuildValue = city.BattleValue;


        //城池信息
        CountryTable countryTable = CountryTableManager.GetInstance().GetCountry(city.CountryID);
        CityTypeTable cityTypeTable = CityTableManager.GetInstance().GetCityType(city.Type);
        CityTable cityTable = CityTableManager.GetInstance().GetCity(city.ID);


        if (countryTable != null)
        {
            m_cCountryName.text = countryTable.Name;
        }


        // With 3 fiefs, a table maximum of 5 and a CountryField of 2, this shows "3/5 + 2"; with a
        // CountryField of 0 it shows "3/5".
        if (city.CountryField == 0)
        {
            m_cFieldNum.text = city.FieldNum + "/" + cityTable.MaxFieldNum;
        }
        else
        {
            m_cFieldNum.text = city.FieldNum + "/" + cityTable.MaxFieldNum + " + " + city.CountryField;
        }

        m_cCityLevel.text = city.Level.ToString();

        // Picks the honour entry that matches the city's battle value and shows its Military text
        // as the condition.
        HonourTable honour = HonourTableManager.GetInstance().GetCurHonourTable(city.BattleValue);
        m_cLabelCondition.text = honour.Military;



        m_cSpriteCityIcon.spriteName = cityTypeTable.Image;
        // Resizes the sprite to the native size of the new image.
        m_cSpriteCityIcon.MakePixelPerfect();

        m_cLabelCityName.text = cityTable.Name;

        CityTypeTable typeTable = CityTableManager.GetInstance().GetCityType(city.Type);

        m_cTuDiType.text = typeTable.Name;

        m_cLabelWood.text = cityTypeTable.Wood + "%";
        m_cLabelFood.text = cityTypeTable.Food + "%";
        m_cLabelIron.text = cityTypeTable.Iron + "%";
        m_cLabelMoney.text = cityTypeTable.Money + "%";


        Debug.Log("city.Name = " + city.Name + " City.CountryID = " + city.CountryID
            + " role.Country = " + Role.ROLE.GetBaseProperty().CountryID
            + " city.MyFieldID = " + city.MyFieldID);
        // In the player's own country, build starts enabled and the branches below take priority
        // in order: an existing fief here shows Enter, then a full fief quota, then a ruin, and
        // otherwise Build stays enabled.
        if (city.CountryID == Role.ROLE.GetBaseProperty().CountryID)
        {
            GameGUIUtility.SetGreenImageButtonEnable(m_cBuildButton, true);

            if (city.MyFieldID > 0)
            {
                m_cEnterButton.SetActiveRecursively(true);
                m_cBuildButton.SetActiveRecursively(false);

                m_cPlayerState.text = "已建设封地";
            }
            else if (Role.ROLE.GetBaseProperty().MaxFieldNum - Role.ROLE.GetBaseProperty().FieldNum <= 0)
            {
                m_cEnterButton.SetActiveRecursively(false);
                m_cBuildButton.SetActiveRecursively(true);

                m_cPlayerState.text = "封地数量已达上限";

                // Build stays visible but is disabled when the player's MaxFieldNum minus FieldNum
                // is zero or less.
                GameGUIUtility.SetGreenImageButtonEnable(m_cBuildButton, false);
            }
            else if (city.IsRuin == true)
            {
                GameGUIUtility.SetGreenImageButtonEnable(m_cBuildButton, false);
                m_cEnterButton.SetActiveRecursively(false);
                m_cBuildButton.SetActiveRecursively(true);

                m_cPlayerState.text = "有废墟不可建设";
            }
            else
            {
                m_cEnterButton.SetActiveRecursively(false);
                m_cBuildButton.SetActiveRecursively(true);

                m_cPlayerState.text = "可建设封地";

            }
        }
        else
        {
            // In another country's city Build is always shown disabled; only the message differs
            // between a ruin and a plain enemy city.
            if (city.IsRuin == true)
            {
                GameGUIUtility.SetGreenImageButtonEnable(m_cBuildButton, false);
                m_cEnterButton.SetActiveRecursively(false);
                m_cBuildButton.SetActiveRecursively(true);

                m_cPlayerState.text = "有废墟不可建设";
            }
            else
            {
                m_cEnterButton.SetActiveRecursively(false);
                m_cBuildButton.SetActiveRecursively(true);
                m_cPlayerState.text = "敌国城不可建设";
                GameGUIUtility.SetGreenImageButtonEnable(m_cBuildButton, false);
            }

        }

        // Status 1 hides both battle buttons and zeroes the timer. Status 2 shows the
        // outside-enemy button, and status 3 shows the button wired to OnViewBtn. Any other value
        // leaves the buttons, the state label and the timer fields as they were.
        if (city.Status == 1)
        {
            m_cChengWaiDiJun.SetActiveRecursively(false);
            m_cGuanZhan.SetActiveRecursively(false);
            m_cCityState.text = "安定";
            m_cCityTime.text = string.Empty;

            m_StartStateTime = 0;
            m_StateTime = 0;
        }
        else if (city.Status == 2)
        {
            m_cChengWaiDiJun.SetActiveRecursively(true);
            m_cGuanZhan.SetActiveRecursively(false);
            m_cCityState.text = "备战";

            float deltaTime = GameGUIUtility.GameRunTime() - city.StartStatusTime;
            // The first countdown text is computed from elapsed run time here. Update overwrites
            // it on the next frame from the cached fields.
            m_cCityTime.text = GameGUIUtility.UNIXTimeToTimeString(city.StatusTime - (int)deltaTime);

            m_StartStateTime = city.StartStatusTime;
            m_StateTime = city.StatusTime;
        }
        else if (city.Status == 3)
        {
            m_cChengWaiDiJun.SetActiveRecursively(false);
            m_cGuanZhan.SetActiveRecursively(true);
            m_cCityState.text = "战斗中";

            float deltaTime = GameGUIUtility.GameRunTime() - city.StartStatusTime;
            m_cCityTime.text = GameGUIUtility.UNIXTimeToTimeString(city.StatusTime - (int)deltaTime);

            m_StartStateTime = city.StartStatusTime;
            m_StateTime = city.StatusTime;
        }


        //guide
        CheckGuide();


        // Runs after the guide check so the base refresh sees the fully filled labels.
        base.Refresh();
    }

    public override void Show()
    {
        // Builds the prefab only on the first call; later calls reuse it.
        CreateGUI();



        // Blanks the labels so that values from a previously shown city don't appear before
        // Refresh fills them.
        m_cLabelWood.text = string.Empty;
        m_cLabelFood.text = string.Empty;
        m_cLabelMoney.text = string.Empty;
        m_cLabelIron.text = string.Empty;

        m_cLabelCityName.text = string.Empty;
        m_cLabelCondition.text = string.Empty;
        m_cFieldNum.text = string.Empty;
        m_cCountryName.text = string.Empty;
        m_cCityTime.text = string.Empty;
        m_cTuDiType.text = string.Empty;
        m_cPlayerState.text = string.Empty;
        m_cCityState.text = string.Empty;

        // Brings the panel back from the off-screen spot where CreateGUI or Hiden placed it.
        SetLocalPos(0, 0);
        base.Show();

    }

    public override bool Update()
    {
        if (!IsShow())
        {
            return false;
        }

        // Example: with m_StateTime 60000, start 100 and run time 130, the remaining value is
        // 60000 - 30 * 1000 = 30000, which is formatted; at 160 or later it is zero or less and
        // the label is cleared.
        float deltaTime = m_StateTime - (GameGUIUtility.GameRunTime() - m_StartStateTime) * 1000;

        if (deltaTime > 0.0f)
        {
            m_cCityTime.text = GameGUIUtility.UNIXTimeToTimeString((long)deltaTime);
        }
        else
        {
            m_cCityTime.text = string.Empty;
        }

        return base.Update();
    }

    public override bool CheckGuide()
    {
        // Starts the guide only when the base check passes and the active guide targets this
        // panel's ID; the base result is returned either way.
        bool ret = base.CheckGuide();

        if (ret)
        {
            if (GUIGuideManager.GetInstance().CGuideTable.GuideGUIID == m_iID)
            {
                GUIGuideManager.GetInstance().StartGuide();
            }
        }


        return ret;

    }

    void CreateGUI()
    {
        if (m_cGUIObject == null)
        {
            // Loads the prefab, puts it under the centre anchor and caches every label, sprite and
            // button by child path.
            m_cGUIObject = GameObject.Instantiate(Resources.Load(RESOURCE_PATH)) as GameObject;

            GameObject root = GameObject.Find(ROOT_PATH);
            SetParent(root.transform);
            // Parks the new panel far off screen until Show moves it to the origin.
            SetLocalPos(Vector3.one * 10000.0f);

            m_cSpriteCityIcon = m_cGUIObject.transform.FindChild(CITY_IMG).GetComponent<UISprite>();

            m_cCountryName = m_cGUIObject.transform.FindChild(COUNTRY_NAME).GetComponent<UILabel>();
            m_cFieldNum = m_cGUIObject.transform.FindChild(FIELD_NUM).GetComponent<UILabel>();
            m_cCityLevel = m_cGUIObject.transform.FindChild(CITY_LEVEL).GetComponent<UILabel>();

            m_cLabelCondition = m_cGUIObject.transform.FindChild(GUI_LABEL_CONDITION).GetComponent<UILabel>();
            m_cCityTime = m_cGUIObject.transform.FindChild(GUI_LABEL_TIME).GetComponent<UILabel>();
            m_cTuDiType = m_cGUIObject.transform.FindChild(GUI_LABEL_TUDI).GetComponent<UILabel>();
            m_cPlayerState = m_cGUIObject.transform.FindChild(GUI_LABEL_PLAYERGongXun).GetComponent<UILabel>();
            m_cCityState = m_cGUIObject.transform.FindChild(GUI_LABEL_CITYSTATE).GetComponent<UILabel>();

            m_cViewButton = m_cGUIObject.transform.Find(BTN_VIEW).gameObject;
            m_cMarchButton = m_cGUIObject.transform.FindChild(BTN_MARCH).gameObject;
            m_cEnterButton = m_cGUIObject.transform.FindChild(BTN_ENTER).gameObject;
            m_cCloseButton = m_cGUIObject.transform.Find(BTN_CLOSE).gameObject;

            m_cBuildButton = m_cGUIObject.transform.Find(BTN_BUILD).gameObject;

            m_cChengWaiDiJun = m_cGUIObject.transform.Find(BTN_CHENGWAI_DIJI).gameObject;
            m_cGuanZhan = m_cGUIObject.transform.Find(BTN_GUANZHAN).gameObject;

            // The enter, build and battle buttons start hidden; Refresh decides which ones to
            // show.
            m_cBuildButton.SetActiveRecursively(false);
            m_cEnterButton.SetActiveRecursively(false);
            m_cGuanZhan.SetActiveRecursively(false);
            m_cChengWaiDiJun.SetActiveRecursively(false);

            m_cLabelWood = m_cGUIObject.transform.Find(GUI_RESOURCE_OUT_WOOD).GetComponent<UILabel>();
            m_cLabelFood = m_cGUIObject.transform.Find(GUI_RESOURCE_OUT_FOOD).GetComponent<UILabel>();
            m_cLabelMoney = m_cGUIObject.transform.Find(GUI_RESOURCE_OUT_MONEY).GetComponent<UILabel>();
            m_cLabelIron = m_cGUIObject.transform.Find(GUI_RESOURCE_OUT_IRON).GetComponent<UILabel>();

            m_cLabelCityName = m_cGUIObject.transform.Find(GUI_LABEL_CITY_NAME).GetComponent<UILabel>();

            // Each button gets an input component whose delegate receives every input; the
            // handlers act only on CLICK.
            GUIComponentEvent viewEvent = m_cViewButton.gameObject.AddComponent<GUIComponentEvent>();
            viewEvent.AddIntputDelegate(OnChengNeiArmy);

            GUIComponentEvent buildEvent = m_cBuildButton.gameObject.AddComponent<GUIComponentEvent>();
            buildEvent.AddIntputDelegate(OnCreateBtn);

            GUIComponentEvent enterEvent = m_cEnterButton.gameObject.AddComponent<GUIComponentEvent>();
            enterEvent.AddIntputDelegate(OnEnterBtn);

            GUIComponentEvent closeEvent = m_cCloseButton.gameObject.AddComponent<GUIComponentEvent>();
            closeEvent.AddIntputDelegate(OnCloseBtn);

            GUIComponentEvent marchEvent = m_cMarchButton.gameObject.AddComponent<GUIComponentEvent>();
            marchEvent.AddIntputDelegate(OnArmyMarchBtn);


            GUIComponentEvent chengwaiEvent = m_cChengWaiDiJun.gameObject.AddComponent<GUIComponentEvent>();
            chengwaiEvent.AddIntputDelegate(OnChengWaiDiJun);

            GUIComponentEvent guanzhanEvent = m_cGuanZhan.gameObject.AddComponent<GUIComponentEvent>();
            // The battle-view button is wired to OnViewBtn, which acts only when the cached status
            // is 3.
            guanzhanEvent.AddIntputDelegate(OnViewBtn);
        }
    }

    public override void Hiden()
    {
        // Hiding moves the panel far off screen instead of deactivating or destroying it, so
        // cached widget references stay valid.
        SetLocalPos(Vector3.one * 65535.0f);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    /*
     *	@brief	OnChengNeiArmy city内部驻防部队
     */
    void OnChengNeiArmy(GUI_INPUT_INFO info, object[] arg)
    {
        // Hides this panel and opens the army list titled as defenders. It stores the city ID and
        // type 0 on the city-battle panel, then requests that same city and type from the server.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            m_cGUIMgr.GetCityBattleArmyInfo().Show();

            //依据城市CityID查找所有该城市驻防部队


            int cityType = 0;
            m_cGUIMgr.GetCityBattleArmyInfo().SetTitle("防守部队");
            m_cGUIMgr.GetCityBattle().ICityID = m_iCityID;
            m_cGUIMgr.GetCityBattle().m_iCityTypes = cityType;

            SendAgent.GetInstance().GetCityBattleArmy(m_iCityID, cityType, 1);
        }
    }

    void OnViewBtn(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Uses the status cached by the last Refresh; in any other status the click does
            // nothing.
            if (m_iCityState == 3)
            {
                Hiden();
                GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
                GameManager.GetInstance().GetGUIMgr().GetCityBattle().ICityID = m_iCityID;
                SendAgent.GetInstance().ReqCityBattle(m_iCityID);
            }
        }
    }


    void OnArmyMarchBtn(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            m_cGUIMgr.GetGUIRoleArmysInfo().Show();

            // Passes the cached city ID to the army panel as the march target.
            m_cGUIMgr.GetGUIRoleArmysInfo().SetMarchTargetCityID(m_iCityID);

        }
    }

    /*
     *	@brief	OnEnterBtn 进入封地
     */
    void OnEnterBtn(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Requests the fief cached from city.MyFieldID, shows the loading panel and switches
            // to the field scene.
            SendAgent.GetInstance().ReqFieldInfo(m_iFiefID);
            GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
            GameManager.GetInstance().GetSceneMgr().ChangeField();
        }
    }

    /*
     *	@brief	OnCreateBtn 在城池中建立封地
     */
    void OnCreateBtn(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            BaseProperty roleBase = Role.ROLE.GetBaseProperty();

            // The fief cost comes from the money list indexed by the player's current fief count.
            // For example, a player with 2 fiefs reads entry 2, the price of the third.
            int curMoney = ConfigTableManager.GetInstance().LstFieldMoney[Role.ROLE.GetBaseProperty().FieldNum];
            int curLevel = 0;

            // Finds the lowest role level whose table allows one more fief than the player has. If
            // no level matches, curLevel stays 0 and the level check below always passes.
            for (int i = 1; i <= GAME_DEFINE.MAX_ROLE_LEVEL; ++i)
            {
                RoleLevelExTable tLevelEx = RoleTableManager.GetInstance().GetRoleLevelExTable(i);
                if (tLevelEx.FieldNum == (Role.ROLE.GetBaseProperty().FieldNum + 1))
                {
                    curLevel = tLevelEx.Level;
                    break;
                }
            }

            // The battle-value requirement is checked before cost, level or quota, and blocks with
            // a message.
            if (m_iCityBuildValue > roleBase.BattleValue)
            {

                GUIMessage guiMessage = GameManager.GetInstance().GetGUIMgr().GetMessage();
                string msg = ErrorMessageTableManager.GetInstance().GetErrorMessage(1106).MessageText;
                guiMessage.ShowMessageYes(msg);
                return;
            }



            // A zero cost skips the level and money checks and the confirmation; it only checks
            // the fief quota before switching scene and requesting creation.
            if (curMoney == 0)
            {
                if (roleBase.FieldNum < roleBase.MaxFieldNum)
                {
                    GameManager.GetInstance().GetSceneMgr().ChangeField();
                    GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
                    SendAgent.GetInstance().ReqCreateField(m_iCityID);
                }
                else
                {
                    GUIMessage guiMessage = GameManager.GetInstance().GetGUIMgr().GetMessage();
                    string msg = ErrorMessageTableManager.GetInstance().GetErrorMessage(1111).MessageText;
                    guiMessage.ShowMessageYes(msg);

                }

            }
            else
            {
                // A priced fief is checked for the required level first, then for money; only when
                // both pass does a confirmation dialog appear.
                GUIMessage guiMessage = GameManager.GetInstance().GetGUIMgr().GetMessage();
                //检查各种条件是否都成立

                if (Role.ROLE.GetBaseProperty().Level < curLevel)
                {

                    string msg = ErrorMessageTableManager.GetInstance().GetErrorMessage(1105).MessageText;
                    guiMessage.ShowMessageYes(msg);
                }
                else if (Role.ROLE.GetBaseProperty().MoneyNum < curMoney)
                {

                    string msg = GAMESTRING.STRING(
                    3004,
                    curMoney);
                    guiMessage.ShowMessageYes(msg);
                }
                else
                {
                    // The dialog calls OnPressCreateYes with the player's answer.
                    guiMessage.ShowMessageYesNo(
                        "建设封地需要消耗" + curMoney + "铜钱",
                        OnPressCreateYes, null);

                }
            }

        }
    }

    /*
     *	@brief	OnPressCreateYes 在城池中建立封地
     */
    void OnPressCreateYes(bool yes, object[] arg)
    {
        if (yes)
        {
            BaseProperty roleBase = Role.ROLE.GetBaseProperty();
            // Checks the fief quota again at confirmation time before changing scene and sending
            // the create request.
            if (roleBase.FieldNum < roleBase.MaxFieldNum)
            {
                GameManager.GetInstance().GetSceneMgr().ChangeField();
                GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
                SendAgent.GetInstance().ReqCreateField(m_iCityID);
            }
            else
            {
                GUIMessage guiMessage = GameManager.GetInstance().GetGUIMgr().GetMessage();
                string msg = ErrorMessageTableManager.GetInstance().GetErrorMessage(1111).MessageText;
                guiMessage.ShowMessageYes(msg);

            }

        }
    }

    /*
     *	@brief	OnChengWaiDiJun city外城外敌军
     */
    void OnChengWaiDiJun(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            m_cGUIMgr.GetCityBattleArmyInfo().Show();

            //依据城市CityID查找该城市城外进攻部队
            int cityType = 1;
            // Same hand-off as OnChengNeiArmy, but it uses type 1 and the attacker title.
            m_cGUIMgr.GetCityBattle().ICityID = m_iCityID;
            m_cGUIMgr.GetCityBattle().m_iCityTypes = cityType;
            m_cGUIMgr.GetCityBattleArmyInfo().SetTitle("进攻部队");

            SendAgent.GetInstance().GetCityBattleArmy(m_iCityID, cityType, 1);
        }
    }


    void OnCloseBtn(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Close only hides the panel; the prefab and cached data remain for the next Show.
            Hiden();
        }
    }
}
