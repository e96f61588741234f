/*
 * Shows a panel with six slots for the main role's fields, one button per slot in a two-column
 * grid. CreateGUI builds the panel once, and Refresh rebuilds every slot button from a server
 * field list. Each slot becomes an owned-field button, a buildable button, a level-locked button
 * or a disabled closed button. The owned-field handlers store the clicked field ID in
 * m_lCurSelectFieldID, and later callbacks rely on that value: OnSelectCity, OnPressMoveFieldYesNo
 * and the public AppointHero. Hiding moves the panel off screen, and showing, refreshing, resuming
 * or appointing moves it back to the origin.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Utili;

public class GUIFieldList : GUIBase
{

    /// <summary>
    /// Refresh builds the lock text as this string, then the unlock level, then
    /// GUI_FIELD_LOCK_STRING2.
    /// </summary>
    private const string GUI_FIELD_LOCK_STRING1 = "声望";

    private const string GUI_FIELD_LOCK_STRING2 = "级开启";

    /// <summary>
    /// Label on a slot the role's level already allows it to build.
    /// </summary>
    private const string GUI_FIELD_ALLOW_STRING = "可建设";

    /// <summary>
    /// Label on a slot that no role level unlocks; Refresh also disables that button's collider.
    /// </summary>
    private const string GUI_FIELD_CLOSE_STRING = "未开放";

    /// <summary>
    /// Scene path of the anchor the panel is parented under.
    /// </summary>
    private const string GUI_MAIN_PATH = "ROOT/Anchor_Center" ;

    private const string GUI_FIELD_BUTTON_PARENT = "Field_Parents" ;

    private const string GUI_BUTTON_CLOSE = "All_Button/Close_Button" ;

    private const string RES_BUTTON_FIELD_ENTER = "GUIFieldList/EnterFieldButton" ;

    private const string RES_BUTTON_FIELD_LOCK = "GUIFieldList/CantBuildFieldButton" ;

    private const string RES_BUTTON_FIELD_ALLOW = "GUIFieldList/AllowBuildFieldButton" ;

    private const string RES_MAIN = "GUIFieldList/GUIFieldList" ;

    private const string GUI_ATLAS_PLAYER_MALE = "Atlas/Role/Player_man_icon";

    private const string GUI_ATLAS_PLAYER_FEMALE = "Atlas/Role/Player_Woman_icon";

    private const string GUI_ATLAS_HERO_MALE = "Atlas/Hero/Hero_Man_icon";

    private const string GUI_ATLAS_HERO_FEMALE = "Atlas/Hero/Hero_Woman_icon";
    //功能性按钮相关。

    private const string GUI_FILED_ALLOW_BUTTON_MSG = "Message" ;

    /// <summary>
    /// Both the allow and lock prefabs name their text child "Message", so the two constants hold
    /// the same value.
    /// </summary>
    private const string GUI_FILED_LOCK_BUTTON_MSG = "Message" ;

    private const string GUI_FILED_ENTER_BUTTON_NAME = "Name" ;

    private const string GUI_BTN_ENTER = "Enter" ;

    private const string GUI_BTN_APPOINT_HERO = "Appoint" ;

    private const string GUI_BTN_MOVE = "MoveTo" ;

    /// <summary>
    /// Child names searched inside each instantiated owned-field button.
    /// </summary>
    private const string GUI_SPRITE_HERO_ICON = "HeroIcon";

    private const string GUI_LABEL_HERO_NAME = "HeroName";

    private const string GUI_SPRITE_APPOINT_BTN_TXT = "Txt";



    /// <summary>
    /// The appoint button shows the first sprite when the field has no hero and the second when it
    /// has one.
    /// </summary>
    private const string GUI_SPRITE_NAME_APPOINT = "Weiren";
    private const string GUI_SPRITE_NAME_DISMISS = "JieChu";

    private const string GUI_SPRITE_MOVE_BTN_TXT = "Txt" ;

    /// <summary>
    /// The move button shows the rebuild sprite for ruined fields and the move sprite otherwise.
    /// </summary>
    private const string GUI_SPRITE_NAME_MOVE = "QianCheng" ;

    private const string GUI_SPRITE_NAME_REBUILD = "ChongJian" ;

    /// <summary>
    /// Refresh always builds exactly this many slots, and fields past this index in the list are
    /// not shown.
    /// </summary>
    private const int GUI_MAX_SHOW_FIELDS = 6 ;

    /// <summary>
    /// Every slot button instantiated since the last clear, so ClearAllFieldButton can destroy
    /// them.
    /// </summary>
    private List<GameObject> m_lstFields ;

    private GameObject m_cResFieldButtonEnter ;

    private GameObject m_cResFieldButtonLock ;

    private GameObject m_cResFieldButtonAllow ;

    /// <summary>
    /// Container the slot buttons are parented to, so their positions are local to it.
    /// </summary>
    private GameObject m_cFieldButtonParent ;

    //这个供选择陪政领主的返回时用。
    private long m_lCurSelectFieldID ;

    /// <summary>
    /// Hero ID last passed to AppointHero.
    /// </summary>
    private long m_lCurSelectHeroID ;

    /// <summary>
    /// Buttons per row before MoveNextPos wraps to the next row.
    /// </summary>
    private int m_iColumNum = 2;

    //逐个添加按钮偏移
    private Vector3 m_vectorNextPos = Vector3.zero ;

    /// <summary>
    /// Column step in x and row step in y, where a negative y moves each new row downward.
    /// </summary>
    private Vector3 m_vectorDistance = new Vector3(300 , -110 , 0) ;

    /// <summary>
    /// One-based column of the button placed next, kept in step with m_vectorNextPos.
    /// </summary>
    private int m_iColumIndex = 1;

    /// <summary>
    /// City picked in the city selector, later sent with a move or rebuild request.
    /// </summary>
    private int m_iCurSelectCityID = -1;

    /// <summary>
    /// Field records keyed by field ID, refilled on each Refresh; click handlers use the ID bound
    /// to a button to look up its record.
    /// </summary>
    private Dictionary<long, RoleFieldListPktAck.Field_Struct> m_mapFieldsStruct = new Dictionary<long, RoleFieldListPktAck.Field_Struct>() ;

    public GUIFieldList(GUIManager guiMgr) : base(guiMgr)
    {
        // Opens on the panel layer.
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public override void Initialize()
    {
        // The list must exist before Refresh or ClearAllFieldButton run.
        m_lstFields = new List<GameObject>();
    }


    /// <summary>
    /// Instantiates the panel and loads the three slot-button prefabs; once m_cGUIObject exists,
    /// later calls return at once.
    /// </summary>
    public void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return ;
        }

        GameObject parent = GameObject.Find(GUI_MAIN_PATH);
        GameObject preGUI = Resources.Load(RES_MAIN) as GameObject;

        m_cResFieldButtonAllow = Resources.Load(RES_BUTTON_FIELD_ALLOW) as GameObject ;

        m_cResFieldButtonEnter = Resources.Load(RES_BUTTON_FIELD_ENTER) as GameObject;

        m_cResFieldButtonLock = Resources.Load(RES_BUTTON_FIELD_LOCK) as GameObject;

        m_cGUIObject = GameObject.Instantiate(preGUI) as GameObject;

        m_cFieldButtonParent = m_cGUIObject.transform.Find(GUI_FIELD_BUTTON_PARENT).gameObject ;

        GameObject closeButton = m_cGUIObject.transform.Find(GUI_BUTTON_CLOSE).gameObject;

        SetParent(parent.transform);

        SetLocalPos(0, 0);

        //GUI层级为-50，这里继续下沉，给头顶FLASH信令动画
        SetLocalPos(-50.0f);

        // The close button gets an event component whose click hides the panel.
        GUIComponentEvent inputDelegate = closeButton.AddComponent<GUIComponentEvent>();
        inputDelegate.AddIntputDelegate(OnCloseButton);
    }

	/// <summary>
	/// Destroys all slot buttons and resets the layout cursor to the top-left cell with column 1,
	/// so the next Refresh starts the grid afresh.
	/// </summary>
	private void ClearAllFieldButton()
	{
		foreach (GameObject button in m_lstFields)
		{
			GameObject.Destroy(button);
		}
		m_iColumIndex = 1;
		m_lstFields.Clear();
		m_vectorNextPos = Vector3.zero;
	}

    /// <summary>
    /// Advances the cursor after a button is placed. With two columns from (0,0), the six slots
    /// land at (0,0), (300,0), (0,-110), (300,-110), (0,-220) and (300,-220).
    /// </summary>
    private void MoveNextPos()
    {
        m_iColumIndex += 1 ;

        if (m_iColumIndex > m_iColumNum)
        {
            m_vectorNextPos.y += m_vectorDistance.y ;
            m_vectorNextPos.x = 0 ;

            m_iColumIndex = 1 ;
        }
        else
        {
            m_vectorNextPos.x += m_vectorDistance.x ;
        }

    }

    /// <summary>
    /// Hides the panel only on a click, not on other input types.
    /// </summary>
    public void OnCloseButton(GUI_INPUT_INFO info, object[] arg)
    {
        if (GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK == info.m_eType)
        {
            Hiden();
        }
    }

    /// <summary>
    /// Places an owned-field button at the cursor and advances the cursor. It then fills the name
    /// and hero display and binds fieldID to the enter, appoint and move buttons. If the prefab
    /// failed to load, nothing is added.
    /// </summary>
    private void AddFieldEnterButton(long fieldID, string name, long heroID, bool isRuin)
    {
        if (m_cResFieldButtonEnter != null)
        {
            GameObject buttonInsance = GameObject.Instantiate(m_cResFieldButtonEnter) as GameObject;
            buttonInsance.transform.parent = m_cFieldButtonParent.transform;
            buttonInsance.transform.localPosition = m_vectorNextPos;
            buttonInsance.transform.localScale = Vector3.one;

            MoveNextPos();

            GameObject enterButton = buttonInsance.transform.Find(GUI_BTN_ENTER).gameObject;
            GameObject appointHeroButton = buttonInsance.transform.Find(GUI_BTN_APPOINT_HERO).gameObject;
            GameObject moveButton = buttonInsance.transform.Find(GUI_BTN_MOVE).gameObject;
            UISprite heroIcon = buttonInsance.transform.Find(GUI_SPRITE_HERO_ICON).GetComponent<UISprite>();
            UILabel heroName = buttonInsance.transform.Find(GUI_LABEL_HERO_NAME).GetComponent<UILabel>();
            //据点名字
            GameObject filedName = buttonInsance.transform.Find(GUI_FILED_ENTER_BUTTON_NAME).gameObject;
            UILabel buttonText = filedName.GetComponent<UILabel>();

            buttonText.text = name;

            //按钮上字的精灵
            
            UISprite appointBtnSprite = appointHeroButton.transform.Find(GUI_SPRITE_APPOINT_BTN_TXT).GetComponent<UISprite>();
            UISprite moveBtnSprite = moveButton.transform.Find(GUI_SPRITE_MOVE_BTN_TXT).GetComponent<UISprite>();

            //判断据点领主的时候 设置按钮状态
            if (heroID <= 0)
            {
                heroIcon.enabled = false;
                heroName.enabled = false;
                appointBtnSprite.spriteName = GUI_SPRITE_NAME_APPOINT;
            }
            else
            {
                heroIcon.enabled = true;
                heroName.enabled = true;
                // Looks the hero up by ID in the main role's hero property to get its icon, name
                // and quality.
                Hero hero = Role.ROLE.GetHeroProperty().GetHero(heroID);
                // The flag is true only for the player quality value (4).
                bool isPlayer = hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
                
                GameGUIUtility.GUISetHeroIconMiddle(heroIcon, hero.Icon, isPlayer);
                // The name is prefixed with the hero's quality colour string, and the outline
                // takes the quality's outline colour.
                heroName.text = hero.GetHeroQualityColor() + hero.Name;
                heroName.effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);
                appointBtnSprite.spriteName = GUI_SPRITE_NAME_DISMISS;
            }

            //设置迁城按钮
            if (isRuin)
            {
                // A ruined field keeps the same move button, but OnFieldMoveButton and
                // OnSelectCity branch on isRuin to rebuild instead of move.
                moveBtnSprite.spriteName = GUI_SPRITE_NAME_REBUILD;
            }
            else
            {
                moveBtnSprite.spriteName = GUI_SPRITE_NAME_MOVE;
            }

            // fieldID is bound as the handler argument and arrives as obj[0]; the handlers cast it
            // back to long.
            GUIComponentEvent inputDelegate = enterButton.AddComponent<GUIComponentEvent>();
            inputDelegate.AddIntputDelegate(OnFieldEnterButton , fieldID);

            inputDelegate = appointHeroButton.AddComponent<GUIComponentEvent>();
            inputDelegate.AddIntputDelegate(OnFieldAppointButton, fieldID);

            inputDelegate = moveButton.AddComponent<GUIComponentEvent>();
            inputDelegate.AddIntputDelegate(OnFieldMoveButton, fieldID);

            // Tracked so the next clear destroys it.
            m_lstFields.Add(buttonInsance) ;
        }
    }

    /// <summary>
    /// Adds a buildable-slot button; the whole instance is clickable and carries no argument.
    /// </summary>
    private void AddFieldAllowButton(string info)
    {
        if (m_cResFieldButtonAllow != null)
        {
            GameObject buttonInsance = GameObject.Instantiate(m_cResFieldButtonAllow) as GameObject;
            buttonInsance.transform.parent = m_cFieldButtonParent.transform;
            buttonInsance.transform.localPosition = m_vectorNextPos;
            buttonInsance.transform.localScale = Vector3.one;

            MoveNextPos() ;

            GameObject messageText = buttonInsance.transform.Find(GUI_FILED_ALLOW_BUTTON_MSG).gameObject;

            UILabel buttonText = messageText.GetComponent<UILabel>();

            buttonText.text = info;

            GUIComponentEvent inputDelegate = buttonInsance.AddComponent<GUIComponentEvent>();
            inputDelegate.AddIntputDelegate(OnFieldAllow);

            m_lstFields.Add(buttonInsance) ;
        }
    }

    /// <summary>
    /// Returns the instance so Refresh can disable its collider, or null if the prefab failed to
    /// load.
    /// </summary>
    private GameObject AddFieldLockButton(string info)
    {
        if (m_cResFieldButtonLock != null)
        {
            GameObject buttonInsance = GameObject.Instantiate(m_cResFieldButtonLock) as GameObject;
            buttonInsance.transform.parent = m_cFieldButtonParent.transform;
            buttonInsance.transform.localPosition = m_vectorNextPos;
            buttonInsance.transform.localScale = Vector3.one;

            MoveNextPos() ;

            GameObject messageText = buttonInsance.transform.Find(GUI_FILED_LOCK_BUTTON_MSG).gameObject;

            UILabel buttonText = messageText.GetComponent<UILabel>();

            buttonText.text = info;

            GUIComponentEvent inputDelegate = buttonInsance.AddComponent<GUIComponentEvent>();
            inputDelegate.AddIntputDelegate(OnFieldLock);

            m_lstFields.Add(buttonInsance) ;

            return buttonInsance ;
        }

        return null ;
    }

    public override void Show()
    {
        // Ensures the panel exists before the base class shows it.
        CreateGUI();

        base.Show();
    }

    /// <summary>
    /// Takes the unlock level for slot i as the lowest role level whose FieldNum equals i+1.
    /// Example: two owned fields, role level 10, FieldNum 3 at level 8, FieldNum 4 at level 15, and
    /// no level with 5 or 6. Slots 1-2 are owned, slot 3 is buildable (10 &gt;= 8), slot 4 is
    /// locked with 15 in its text, and slots 5-6 are closed.
    /// </summary>
    public void Refresh(List<RoleFieldListPktAck.Field_Struct> fields)
    {
        ClearAllFieldButton();
        m_mapFieldsStruct.Clear();

        Role mainRole = Game.Base.Singleton<GameManager>.GetInstance().GetRoleMgr().GetMainRole();

        for (int i = 0; i < GUI_MAX_SHOW_FIELDS; i++)
        {
            //获取这次按钮是控制哪一级的据点
            int  level = -1 ;
            // Scans levels upward and stops at the first match; level stays -1 when no level gives
            // this slot count.
            for (int levelIndex = 1; levelIndex <= GAME_DEFINE.MAX_ROLE_LEVEL ; levelIndex++)
            {
                RoleLevelExTable roleLevelTable = Game.Base.Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(levelIndex) ;
                if (roleLevelTable.FieldNum == i + 1)
                {
                    level = roleLevelTable.Level ;
                    break ;
                }
            }

            //setButton
            if (i < fields.Count)
            {
                //拥有
                var tmp = fields[i];

                // Dictionary.Add throws if two entries share an ID.
                m_mapFieldsStruct.Add(tmp.m_iId, tmp);
                //cityName
                CityTable cityMsg = Game.Base.Singleton<CityTableManager>.GetInstance().GetCity(tmp.m_iCityID) ;
                // The button text is the city's name from the city table, not a field name.
                AddFieldEnterButton(tmp.m_iId, cityMsg.Name, tmp.m_lHeroID, tmp.isRuin);
            }
            else if (mainRole.GetBaseProperty().Level >= level && level != -1)
            {
                //可建
                AddFieldAllowButton(GUI_FIELD_ALLOW_STRING);
            }
            else if (level != -1)
            {
                //声望锁住
                AddFieldLockButton(GUI_FIELD_LOCK_STRING1 + level + GUI_FIELD_LOCK_STRING2);
            }
            else
            {
                //种族未开放
                GameObject b = AddFieldLockButton(GUI_FIELD_CLOSE_STRING);
                // A closed slot is built as a lock button, but with its collider off its click
                // handler cannot fire.
                b.collider.enabled = false;
            }
        }


        // Brings the panel back to the origin after rebuilding.
        SetLocalPos(0, 0);
    }

    public override void Resume()
    {
        // Restores the on-screen position that Hiden moved away.
        SetLocalPos(0, 0);
        base.Resume();
    }

    //按钮们的事件,总控制台。

    private void OnFieldAllow(GUI_INPUT_INFO info, object[] arg)
    {
        // Takes the first area in the area table whose country matches the role's country, makes
        // it the current area and switches the scene to it.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            AreaTable myArea = null;
            foreach (AreaTable area in Game.Base.Singleton<AreaTableManager>.GetInstance().MapAreas.Values)
            {
                if (area.Country == Role.ROLE.GetBaseProperty().CountryID)
                {
                    myArea = area;
                    break;
                }
            }
            GameGlobal.CurrentArea = myArea.ID;
            Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeArea();
        }
    }

    private void OnFieldLock(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Shows error message 3201 from the error message table in a box with a single confirm
            // button.
            string msg = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(3201).MessageText;
            m_cGUIMgr.GetMessage().ShowMessageYes(msg);
        }
    }

    private void OnFieldEnterButton(GUI_INPUT_INFO info, object[] obj )
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            //进建筑
            m_lCurSelectFieldID = (long)obj[0] ;
			GameGlobal.CurrentFief = m_lCurSelectFieldID;
            m_cGUIMgr.GetGUILoading().Show();
            Game.Base.Singleton<SendAgent>.GetInstance().ReqFieldInfo(m_lCurSelectFieldID);
            Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeField();
            Hiden();
        }
    }

    private void OnFieldMoveButton(GUI_INPUT_INFO info, object[] obj)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Records the field for OnSelectCity, then opens the shared city selector with this
            // panel's callback and the field's current city.
            m_lCurSelectFieldID = (long)obj[0] ;
            //使用统一的城市选择界面
            m_cGUIMgr.GetCitySelect().Show();
            m_cGUIMgr.GetCitySelect().OnSelectCity = OnSelectCity;
            // The ID comes from a button built by the same Refresh that filled the map.
            m_cGUIMgr.GetCitySelect().SourceCityID = m_mapFieldsStruct[m_lCurSelectFieldID].m_iCityID;
            bool isRuin = m_mapFieldsStruct[m_lCurSelectFieldID].isRuin;
            if (isRuin)
            {
                // Ruined fields pass one condition to the selector; other fields pass two.
                m_cGUIMgr.GetCitySelect().SetCondition(new int[] { 6 });
            }
            else
            {
                m_cGUIMgr.GetCitySelect().SetCondition(new int[] { 6, 4 });
            }
            Hiden();
        }
    }

    /// <summary>
    /// Called by the city selector and uses the field stored by OnFieldMoveButton. A ruined field
    /// gets its rebuild request sent at once. Otherwise the role's money is compared with the
    /// configured move cost: if it falls short, a message shows the cost; if not, a yes/no
    /// confirmation is shown.
    /// </summary>
    void OnSelectCity(int cityID )
    {
        m_iCurSelectCityID = cityID;
        bool isRuin = m_mapFieldsStruct[m_lCurSelectFieldID].isRuin;
        if (isRuin)
        {
            m_cGUIMgr.GetGUILoading().Show();
            Game.Base.Singleton<SendAgent>.GetInstance().RebuildField(m_lCurSelectFieldID,m_iCurSelectCityID);
        }
        else
        {
            if (Role.ROLE.GetBaseProperty().MoneyNum < Game.Base.Singleton<ConfigTableManager>.GetInstance().IFieldMoveMoney)
            {
                string money = GAMESTRING.STRING(3004 , Game.Base.Singleton<ConfigTableManager>.GetInstance().IFieldMoveMoney);
                m_cGUIMgr.GetMessage().ShowMessageYes(money);
            }
            else
            {

                //确认消息
                string msg = GAMESTRING.STRING(3000, Game.Base.Singleton<ConfigTableManager>.GetInstance().IFieldMoveMoney);
                m_cGUIMgr.GetMessage().ShowMessageYesNo(msg, OnPressMoveFieldYesNo, null);
            }
        }
    }
    /// <summary>
    /// Only a yes answer sends the move, using the field and city stored by the earlier clicks.
    /// </summary>
    private void OnPressMoveFieldYesNo(bool isYes, object arg)
    {
        if (isYes)
        {
            Game.Base.Singleton<SendAgent>.GetInstance().MoveField(m_lCurSelectFieldID, m_iCurSelectCityID);
            m_cGUIMgr.GetGUILoading().Show();
        }
    }

    private void OnFieldAppointButton(GUI_INPUT_INFO info, object[] obj)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_lCurSelectFieldID = (long)obj[0] ;

            // A hero ID of exactly 0 opens the hero appointment panel; any other value sends a
            // request to remove the field's manager.
            long heroID = m_mapFieldsStruct[m_lCurSelectFieldID].m_lHeroID ;
            
            if (heroID == 0)
            {
                // This panel is hidden while the appointment panel is open, and AppointHero later
                // sends the request using the field stored just above.
                Hiden();
                var heroGUI = m_cGUIMgr.GetGUIAppointHeroFieldManagerInFieldList() ;
                heroGUI.Show();
                heroGUI.Refresh() ;
            }
            else
            {
                //解除
                Game.Base.Singleton<SendAgent>.GetInstance().RemoveFieldManager(m_lCurSelectFieldID);
                m_cGUIMgr.GetGUILoading().Show();
            }
        }
    }

    /// <summary>
    /// Sends the appointment for the field last chosen through the appoint button, shows loading,
    /// and redisplays this panel through base.Show.
    /// </summary>
    public void AppointHero(long heroID)
    {
        m_lCurSelectHeroID = heroID ;

        Game.Base.Singleton<SendAgent>.GetInstance().AppointFieldManager(m_lCurSelectHeroID , m_lCurSelectFieldID) ;

        m_cGUIMgr.GetGUILoading().Show();

        SetLocalPos(0 , 0) ;
        base.Show() ;
    }

    public override void Hiden()
    {
        // Hiding only moves the panel far off screen to (10000,10000); the showing paths move it
        // back to the origin.
        SetLocalPos(10000, 10000);
        base.Hiden();
    }

    public override void Destory()
    {
        // Empties the tracked button list before the base teardown.
        m_lstFields.Clear() ;

        base.Destory();
    }
}
