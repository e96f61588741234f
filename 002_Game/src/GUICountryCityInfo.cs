/*
 * Shows a popup panel for one city on the country map: its country, field count, level, land type,
 * resource output percentages, whether the player can build a fief there, and the city's current
 * state with a countdown. Show builds the UI from a prefab on the first call only, clears the
 * labels and moves the panel on screen. Refresh(city) then fills the labels and stores the city
 * id, fief id, state and battle value, which the click handlers read later. Refresh does nothing
 * until the prefab exists, so Show must run first. Update redraws the countdown every frame from
 * the stored start time and duration. Hiding moves the panel far off screen instead of destroying
 * it.
 */
using System;
using UnityEngine;
using Game.Base;
using Game.Utili;

public class GUICountryCityInfo : GUIBase
{
    const string BTN_SPRITE_VIEW_BATTLE = "witness a battle";
    const string BTN_SPRITE_VIEW_ENEMY = "ChengWaiDiJun";
    const string BTN_SPRITE_VIEW_PLAYER = "Look";
    /// <summary>
    /// Prefab loaded through Resources.Load in CreateGUI; ROOT_PATH names the scene object it is
    /// attached under.
    /// </summary>
    const string RESOURCE_PATH = "GUICityInfo/CityInfo";
    const string ROOT_PATH = "ROOT/Anchor_Center";

    /// <summary>
    /// Child paths relative to the prefab root, resolved once in CreateGUI.
    /// </summary>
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
    const string GUI_RESOURCE_OUT_ARMY = "Dats/Soldier";
    const string CITY_SPRITE_NAME = "City";

    const string BTN_VIEW = "All_Button/View_Button";
    const string BTN_MARCH = "All_Button/March_Button";
    const string BTN_BUILD = "All_Button/Build_Button";
    const string BTN_ENTER = "All_Button/Enter_Button";
    const string BTN_CLOSE = "All_Button/Close_Button";
    const string BTN_CHENGWAI_DIJI = "All_Button/ChengWai_Button";
    const string BTN_GUANZHAN = "All_Button/GuanZhan_Button";
    const string BTN_GIVEUP = "All_Button/GiveUp_Button";
    const string GUI_SPRITE_BTN_TXT = "Txt";
    /// <summary>
    /// Copied from city.MyFieldID in Refresh; the enter button uses it as the fief to load.
    /// </summary>
    long m_iFiefID;
    int m_iCityID;
    int m_iCountryID;
    /// <summary>
    /// Compared against the GAME_DEFINE city states in OnViewBtn, so the battle view only opens for
    /// a city that was in battle at its last Refresh.
    /// </summary>
    int m_iCityState;//城池状态
    /// <summary>
    /// Copied from city.BattleValue; OnCreateBtn refuses to build when it exceeds the role's
    /// BuildValue.
    /// </summary>
    int m_iCityBuildValue;
    //中间部分
    UISprite m_cSpriteCityIcon;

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
    //按钮
    GameObject m_cViewButton;
    GameObject m_cMarchButton;
    GameObject m_cBuildButton;
    GameObject m_cEnterButton;
    GameObject m_cCloseButton;
    GameObject m_cChengWaiDiJun;
    GameObject m_cGuanZhan;
    //当前城池资源产出
    UILabel m_cLabelWood;
    UILabel m_cLabelSoldier;
    UILabel m_cLabelFood;
    UILabel m_cLabelMoney;
    UILabel m_cLabelIron;
    UILabel m_cLabelArmy;
    /// <summary>
    /// Run time at which the current state began, and the state's duration. Refresh sets both to 0
    /// for a city in the normal state, so Update's remaining time goes negative and the time label
    /// stays empty.
    /// </summary>
    float m_StartStateTime;
    float m_StateTime;
	public GUICountryCityInfo(GUIManager guiMgr)
        : base(guiMgr)
    {
        // Layer and id that identify this panel to GUIBase and the manager.
        m_eLayer = GUILAYER.GUI_PANEL1;
        m_iID = 101;
    }

    public override void Initialize()
    {
   
    }

    public void Refresh(ObjCity city)
    {
        // Returns before any label is touched if Show has not created the prefab yet; the stored
        // ids then keep their earlier values.
        if (m_cGUIObject == null)
            return;

        m_iCityID = city.ID;
        m_iFiefID = city.MyFieldID;
        m_iCountryID = city.CountryID;
        m_iCityState = city.Status;
        m_iCityBuildValue = city.BattleValue;
   
        CountryTable country = CountryTableManager.GetInstance().GetCountry(city.CountryID);
        CityTypeTable cityType = CityTableManager.GetInstance().GetCityType(city.Type);
        CityTable table = CityTableManager.GetInstance().GetCity(city.ID);
        if (country != null)
        {
            m_cCountryName.text = country.Name;
        }
        // A nonzero country field count is appended, e.g. FieldNum 3, MaxFieldNum 10, CountryField
        // 2 gives "3/10 + 2"; with 0 the label reads "3/10".
        if (city.CountryField != 0)
        {
            m_cFieldNum.text = city.FieldNum + "/" + table.MaxFieldNum + " + " + city.CountryField;
        }
        else
        {
            m_cFieldNum.text = city.FieldNum + "/" + table.MaxFieldNum;
        }

        m_cCityLevel.text = city.Level.ToString();


        // The honour row is chosen by the city's battle value, and its Military text is shown as
        // the building condition.
        HonourTable honourTable = HonourTableManager.GetInstance().GetCurHonourTable(city.BattleValue);
        m_cLabelCondition.text = honourTable.Military;

        m_cSpriteCityIcon.spriteName = cityType.Image;
        m_cSpriteCityIcon.MakePixelPerfect();

        m_cLabelCityName.text = table.Name;
        CityTypeTable cityTypeTable = CityTableManager.GetInstance().GetCityType(city.Type);
        m_cTuDiType.text = cityTypeTable.Name;
        //城池资源产出
        m_cLabelWood.text = cityType.Wood + "%";
        m_cLabelFood.text = cityType.Food + "%";
        m_cLabelIron.text = cityType.Iron + "%";
        m_cLabelMoney.text = cityType.Money + "%";

        // Build and enter buttons depend on ownership. In the player's own country the order of
        // checks decides the message: an existing fief wins, then the role's fief cap, then a
        // ruin.
        if (city.CountryID == Role.ROLE.GetBaseProperty().CountryID)
        {
            // The player already has a fief in this city, so only the enter button is shown.
            if (city.MyFieldID > 0)
            {
                m_cEnterButton.SetActiveRecursively(true);
                m_cBuildButton.SetActiveRecursively(false);
                m_cPlayerState.text = "已建设封地";
            }
            else if (Role.ROLE.GetBaseProperty().MaxFieldNum - Role.ROLE.GetBaseProperty().FieldNum <= 0)
            {
                // The role has no free fief slots (MaxFieldNum minus FieldNum is 0 or less). The
                // build button stays visible but is disabled; this is checked before the ruin
                // test, so a ruined city still shows the cap message when the role is full.
                m_cEnterButton.SetActiveRecursively(false);
                m_cBuildButton.SetActiveRecursively(true);
                m_cPlayerState.text = "封地数量已达上限";
                GameGUIUtility.SetGreenImageButtonEnable(m_cBuildButton, false);
            }
            else if (city.IsRuin)
            {
                // A ruin blocks building even in the player's own country; the button is shown
                // disabled.
                GameGUIUtility.SetGreenImageButtonEnable(m_cBuildButton, false);
                m_cEnterButton.SetActiveRecursively(false);
                m_cBuildButton.SetActiveRecursively(true);
                m_cPlayerState.text = "有废墟不可建设";
            }
            else
            {
                // Only this case enables the build button: own country, no fief here, a free slot
                // and no ruin.
                m_cEnterButton.SetActiveRecursively(false);
                m_cBuildButton.SetActiveRecursively(true);
                m_cPlayerState.text = "可建设封地";
                GameGUIUtility.SetGreenImageButtonEnable(m_cBuildButton, true);
            }
        }
        else if (city.IsRuin)
        {
            // An enemy city that is a ruin shows the ruin message rather than the enemy one.
            GameGUIUtility.SetGreenImageButtonEnable(m_cBuildButton, false);
            m_cEnterButton.SetActiveRecursively(false);
            m_cBuildButton.SetActiveRecursively(true);
            m_cPlayerState.text = "有废墟不可建设";
        }
        else
        {
            // Enemy city: build button visible but disabled.
            m_cEnterButton.SetActiveRecursively(false);
            m_cBuildButton.SetActiveRecursively(true);
            m_cPlayerState.text = "敌国城不可建设";
            GameGUIUtility.SetGreenImageButtonEnable(m_cBuildButton, false);
        }

      
        // 城池状态
        if (city.Status == (int)GAME_DEFINE.CITY_STATE_NOMAL)
        {
            // Normal state hides both battle buttons, clears the timer and zeroes the stored
            // times. A Status that matches none of the three states leaves buttons, label and
            // stored times as they were.
            m_cChengWaiDiJun.SetActiveRecursively(false);
            m_cGuanZhan.SetActiveRecursively(false);
            m_cCityState.text = "安定";
            m_cCityTime.text = string.Empty;
            m_StartStateTime = 0;
            m_StateTime = 0;
        }
        else if (city.Status == (int)GAME_DEFINE.CITY_STATE_READY)
        {
            // Preparing state offers the outside-enemy button, which lists attacking armies.
            m_cChengWaiDiJun.SetActiveRecursively(true);
            m_cGuanZhan.SetActiveRecursively(false); 
            m_cCityState.text = "备战";
            // Elapsed run time since the state began, truncated to int and subtracted from
            // StatusTime for the first countdown text; Update overwrites this label on the next
            // frame.
            float delta = GameGUIUtility.GameRunTime() - city.StartStatusTime;
            m_cCityTime.text = GameGUIUtility.UNIXTimeToTimeString(city.StatusTime - (int)delta);
            m_StartStateTime = city.StartStatusTime;
            m_StateTime = city.StatusTime;
        }
        else if (city.Status == (int)GAME_DEFINE.CITY_STATE_BATTLE)
        {
            // Battle state offers only the watch button, which OnViewBtn acts on because
            // m_iCityState was set to the battle state above.
            m_cChengWaiDiJun.SetActiveRecursively(false);
            m_cGuanZhan.SetActiveRecursively(true);
            m_cCityState.text = "战斗中";
            float delta = GameGUIUtility.GameRunTime() - city.StartStatusTime;
            m_cCityTime.text = GameGUIUtility.UNIXTimeToTimeString(city.StatusTime - (int)delta);
            m_StartStateTime = city.StartStatusTime;
            m_StateTime = city.StatusTime;
        }

        base.Refresh();
    }

    public override void Show()
    {
        // Builds the prefab on the first call only; later calls reuse it.
        CreateGUI();

        // Clears the text left over from the previously shown city, so nothing stale shows before
        // Refresh fills it.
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

        // Brings the panel back on screen; CreateGUI and Hiden both park it far away.
        SetLocalPos(0, 0);
        base.Show();
    }

    public override bool Update()
    {
        // While hidden the countdown is not recomputed and false is returned.
        if (!IsShow())
            return false;

        // Remaining time is m_StateTime minus the elapsed run time times 1000. E.g. m_StateTime
        // 60000, start 100, now 130 gives 60000 - 30*1000 = 30000, which is formatted; at 0 or
        // below the label is cleared.
        float delta = m_StateTime - (GameGUIUtility.GameRunTime() - m_StartStateTime) * 1000;
        if (delta > 0)
        {
            m_cCityTime.text = GameGUIUtility.UNIXTimeToTimeString((long)delta);
        }
        else
        {
            m_cCityTime.text = string.Empty;
        }

        return base.Update();
    }

    void CreateGUI()
    {
        // All lookups and event hookups sit inside this check, so each GUIComponentEvent is added
        // once per prefab instance.
        if (m_cGUIObject == null)
        {
            m_cGUIObject = GameObject.Instantiate(Resources.Load(RESOURCE_PATH)) as GameObject;
            GameObject rootObj = GameObject.Find(ROOT_PATH);
            SetParent(rootObj.transform);

            // Parked off screen until Show moves it to the origin.
            SetLocalPos(Vector3.one * 10000);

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

            // All four action buttons start inactive; Refresh decides which ones appear for a
            // given city.
            m_cBuildButton.SetActiveRecursively(false);
            m_cEnterButton.SetActiveRecursively(false);
            m_cChengWaiDiJun.SetActiveRecursively(false);
            m_cGuanZhan.SetActiveRecursively(false);

            ////以下设置城池资源产出
            m_cLabelWood = m_cGUIObject.transform.Find(GUI_RESOURCE_OUT_WOOD).GetComponent<UILabel>();
            m_cLabelFood = m_cGUIObject.transform.Find(GUI_RESOURCE_OUT_FOOD).GetComponent<UILabel>();
            m_cLabelMoney = m_cGUIObject.transform.Find(GUI_RESOURCE_OUT_MONEY).GetComponent<UILabel>();
            m_cLabelIron = m_cGUIObject.transform.Find(GUI_RESOURCE_OUT_IRON).GetComponent<UILabel>();
            m_cLabelCityName = m_cGUIObject.transform.Find(GUI_LABEL_CITY_NAME).GetComponent<UILabel>();//城池名称
          
            // The view button opens the defending army list, the outside-enemy button the
            // attacking list, and the watch button enters the battle scene.
            GUIComponentEvent screenEvent = m_cViewButton.gameObject.AddComponent<GUIComponentEvent>();
            screenEvent.AddIntputDelegate(OnChengNeiArmy);

            screenEvent = m_cBuildButton.gameObject.AddComponent<GUIComponentEvent>();
            screenEvent.AddIntputDelegate(OnCreateBtn);

            screenEvent = m_cEnterButton.gameObject.AddComponent<GUIComponentEvent>();
            screenEvent.AddIntputDelegate(OnEnterBtn);

            screenEvent = m_cCloseButton.gameObject.AddComponent<GUIComponentEvent>();
            screenEvent.AddIntputDelegate(OnCloseBtn);

            screenEvent = m_cMarchButton.gameObject.AddComponent<GUIComponentEvent>();
            screenEvent.AddIntputDelegate(OnArmyMarchBtn);

            screenEvent = m_cChengWaiDiJun.gameObject.AddComponent<GUIComponentEvent>();
            screenEvent.AddIntputDelegate(OnChengWaiDiJun);

            screenEvent = m_cGuanZhan.gameObject.AddComponent<GUIComponentEvent>();
            screenEvent.AddIntputDelegate(OnViewBtn);

            // The give-up button is found by path and hooked up here only; no field keeps it.
            screenEvent = m_cGUIObject.transform.Find(BTN_GIVEUP).gameObject.AddComponent<GUIComponentEvent>();
            screenEvent.AddIntputDelegate(OnGiveUpBtn);
            
        }
    }

    public override void Hiden()
    {
        // Moves the panel far off screen instead of destroying it, so the next Show reuses the
        // same objects and handlers.
        SetLocalPos(Vector3.one * 65535);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    void OnChengNeiArmy(GUI_INPUT_INFO info, params object[] arg)
    {
        // Every handler below ignores input other than clicks.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            m_cGUIMgr.GetCityBattleArmyInfo().Show();
            // Stores the city and the defending army type on the city-battle object and titles the
            // army panel, then asks the server for that city's army list.
            int iCityTypes = (int)city_army_tpye.CITY_ARMY_TYPE_DEF;
            m_cGUIMgr.GetCityBattle().ICityID = m_iCityID;
            m_cGUIMgr.GetCityBattle().m_iCityTypes = iCityTypes;
            m_cGUIMgr.GetCityBattleArmyInfo().SetTitle("防守部队");
            SendAgent.GetInstance().GetCityBattleArmy(m_iCityID, iCityTypes, 1);
        }
    }
    void OnViewBtn(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Clicks are ignored unless the city was in battle at the last Refresh.
            if (m_iCityState == (int)GAME_DEFINE.CITY_STATE_BATTLE)
            {
                //进入城池战斗界面
                Hiden();
                // Shows the loading screen and switches scene first, then records the city id on
                // the city-battle panel before requesting the battle data.
                GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
                GameManager.GetInstance().GetSceneMgr().ChangeCityBattle();
                GameManager.GetInstance().GetGUIMgr().GetCityBattle().ICityID = this.m_iCityID;

                SendAgent.GetInstance().ReqCityBattle(this.m_iCityID);
            }
        }
    }
    void OnArmyMarchBtn(GUI_INPUT_INFO info, params object[] args)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Closes the country panel if it is open, then opens the role's army list with this
            // city as the march target.
            if (m_cGUIMgr.GetCountry().IsShow())
            {
                m_cGUIMgr.GetCountry().Hiden();
            }

            Hiden();
            m_cGUIMgr.GetGUIRoleArmysInfo().Show();
            m_cGUIMgr.GetGUIRoleArmysInfo().SetMarchTargetCityID(this.m_iCityID);
        }
    }

    void OnEnterBtn(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Sets the global current fief before requesting its data and changing scene. The id
            // comes from the last Refresh, and the enter button is only active when that value was
            // above 0.
            GameGlobal.CurrentFief = this.m_iFiefID;
            GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
            SendAgent.GetInstance().ReqFieldInfo(this.m_iFiefID);
            GameManager.GetInstance().GetSceneMgr().ChangeField();
        }
    }

    void OnCreateBtn(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            BaseProperty role = Role.ROLE.GetBaseProperty();
            // Cost of the next fief is looked up by the current fief count, e.g. FieldNum 2 reads
            // LstFieldMoney[2], the cost of the third fief.
            int nextFieldMoney = ConfigTableManager.GetInstance().LstFieldMoney[Role.ROLE.GetBaseProperty().FieldNum];
            // Finds the first role level whose FieldNum equals the current count plus one. If none
            // matches, openLv stays 0 and the level check below always passes.
            int openLv = 0;
            for (int i = 1; i <= GAME_DEFINE.MAX_ROLE_LEVEL; i++)
            {
                RoleLevelExTable levelExTable = RoleTableManager.GetInstance().GetRoleLevelExTable(i);
                if (levelExTable.FieldNum == Role.ROLE.GetBaseProperty().FieldNum + 1)
                {
                    openLv = levelExTable.Level;
                    break;
                }
            }
            // Checked before cost and cap: a city whose battle value exceeds the role's build
            // value shows error 1110 and stops.
            if (m_iCityBuildValue > role.BuildValue)
            {
                GUIMessage gui = GameManager.GetInstance().GetGUIMgr().GetMessage();
                string strText = ErrorMessageTableManager.GetInstance().GetErrorMessage(1110).MessageText;
                gui.ShowMessageYes(strText);
                return;
            }
            // A free fief skips the confirmation and builds at once if a slot is free; otherwise
            // it shows error 1111.
            if (nextFieldMoney == 0)
            {
                if (role.FieldNum < role.MaxFieldNum)
                {
                    GameManager.GetInstance().GetSceneMgr().ChangeField();
                    GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
                    SendAgent.GetInstance().ReqCreateField(m_iCityID);
                }
                else
                {
                    GUIMessage gui = GameManager.GetInstance().GetGUIMgr().GetMessage();
                    string strText = ErrorMessageTableManager.GetInstance().GetErrorMessage(1111).MessageText;
                    gui.ShowMessageYes(strText);
                }
            }
            else
            {
                // A paid fief checks level first (1105), then money (string 3004 with the cost),
                // and only then asks for confirmation, which leads to OnPressCreateYes.
                GUIMessage gui = GameManager.GetInstance().GetGUIMgr().GetMessage();
                // 等级不够
                if (Role.ROLE.GetBaseProperty().Level < openLv)
                {
                    string strText = ErrorMessageTableManager.GetInstance().GetErrorMessage(1105).MessageText;
                    gui.ShowMessageYes(strText);
                }
                // 银币不够
                else if (Role.ROLE.GetBaseProperty().MoneyNum < nextFieldMoney)
                {
                    string strText = GAMESTRING.STRING(3004, nextFieldMoney);
                    gui.ShowMessageYes(strText);
                }
                else
                {
                    gui.ShowMessageYesNo("建设封地需要消耗" + nextFieldMoney + "铜钱", OnPressCreateYes, null);
                }
            }
        }
    }

    void OnPressCreateYes(bool yes, params object[] arg)
    {
        if (yes)
        {
            BaseProperty role = Role.ROLE.GetBaseProperty();
            // The fief cap is checked again when the player confirms, and error 1111 is shown if
            // no slot is free.
            if (role.FieldNum < role.MaxFieldNum)
            {
                GameManager.GetInstance().GetSceneMgr().ChangeField();
                GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
                SendAgent.GetInstance().ReqCreateField(m_iCityID);
            }
            else
            {
                GUIMessage gui = GameManager.GetInstance().GetGUIMgr().GetMessage();
                string strText = ErrorMessageTableManager.GetInstance().GetErrorMessage(1111).MessageText;
                gui.ShowMessageYes(strText);
            }
        }
    }


    void OnGiveUpBtn(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Giving up always asks for confirmation first; OnPressGiveUpYes sends the request.
            GUIMessage gui = GameManager.GetInstance().GetGUIMgr().GetMessage();
            gui.ShowMessageYesNo("放弃封地会损失其内的建筑",OnPressGiveUpYes, null);
        }
    }

    void OnPressGiveUpYes(bool yes, params object[] arg)
    {
        if (yes)
        {
            // The removal request carries the city id, not the stored fief id.
            SendAgent.GetInstance().ReqRemoveFief(m_iCityID);
        }
    }
    void OnChengWaiDiJun(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            m_cGUIMgr.GetCityBattleArmyInfo().Show();
            // Same flow as OnChengNeiArmy but for the attacking army type, with its own panel
            // title.
            int iCityTypes = (int)city_army_tpye.CITY_ARMY_TYPE_ATK;
            m_cGUIMgr.GetCityBattle().ICityID = m_iCityID;
            m_cGUIMgr.GetCityBattle().m_iCityTypes = iCityTypes;
            m_cGUIMgr.GetCityBattleArmyInfo().SetTitle("进攻部队");
            SendAgent.GetInstance().GetCityBattleArmy(m_iCityID, iCityTypes, 1);
        }
    }

    void OnCloseBtn(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Only hides the panel; the stored ids remain until the next Refresh.
            Hiden();
        }
    }
}
