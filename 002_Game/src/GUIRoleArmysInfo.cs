/*
 * This is the army overview panel: a row of city tabs plus a scrollable list of army rows, with
 * buttons for all armies, dismiss all, supply all, help and close. Show picks the current city
 * from GameGlobal.CurrentFief and asks the server for the army list. Refresh rebuilds the tabs
 * first and then the rows, either for every army or for one city. Every frame, Update rewrites
 * each row's state text from the latest army data. m_iCurCityID of -1 means all-army mode. Any
 * other value in m_iTargetCityID means march mode, where the list is sorted and a click sends a
 * march request instead of opening details.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Utili;
using Game.Base;

public class GUIRoleArmysInfo : GUIBase
{
	private const string GUI_ANCHOR = "ROOT/Anchor_Center";
	/// <summary>
	/// This text is shown when no trained soldier type is available for a new army.
	/// </summary>
	private const string GUI_NO_TRAIN_SOLDIER = "没有训练士兵";
	private const string GUI_CITYS_BUTTON_PARENT = "CityButtonParent";
	private const string GUI_ALL_ARMYS_PARENT = "ArmysButtonParent";
	private const string GUI_CLOSE_BUTTON = "CloseButton";
	private const string GUI_HELP_BUTTON = "Help";

	/// <summary>
	/// This prefab supplies the atlas for the animated question-mark effect placed on the help
	/// button.
	/// </summary>
	private const string GUI_HELP_EFFECT = "GUIHelp/wenhao";

	// 资源
	private const string RES_MAIN = "GUIRoleArmys/RoleArmysInfo";
	private const string RES_CITY_BUTTON = "GUIRoleArmys/City_Button";
	private const string RES_ADD_ARMY_BUTTON = "GUIRoleArmys/AddArmy_Button";
	private const string RES_ARMY_INFO = "GUIRoleArmys/ArmyInfo";
	
	//all Army按钮
	private const string GUI_ALL_ARMY_BUTTON = "AllArmyButton";
	private const string GUI_BTN_DISMISS_ALL_ARMY = "DismissAll";
	private const string GUI_BTN_AUTO_SUPPLE_ALL_ARMY = "SuppleAll";

	//军队信息
 	private const string INFO_LABEL_NAME = "Dats/Name";
	private const string INFO_LABEL_FIGHT_NUM = "Dats/FightNum";
	private const string INFO_SPRITE_ICON = "Dats/Icon";
	private const string INFO_SPRITE_STATE = "Dats/State";
	private const string INFO_LABEL_SOLDIER = "Dats/Soldier";
	private const string INFO_LABEL_LEVEL = "Dats/Level";
    private const string INFO_LABEL_STATE_INFO = "Dats/StateInfo";

	//帮助
	private GameObject m_cResHelp = null;
	private TDEffect m_cHelpEffect = null;

	//城市列表按钮
	private GameObject m_cResCityTag = null;
	//add Army 按钮
	private GameObject m_cResAddArmyBtn = null;
	//Army推荐讯息(结合Add Army按钮)
	private GameObject m_cResArmyInfoBtn = null;
	//当前显示的城市
	private GameObject m_cTagShowAllArmy = null;

	//当前的城市列表
	private Dictionary<int, GameObject> m_mapCityTags = new Dictionary<int, GameObject>();
	//城市列表父节点
	private GameObject m_cTagParent = null;
	/// <summary>
	/// The add-army button exists only after RefreshCity, so it is present only while a single city
	/// is shown. ClearArmysButtonObjs destroys it.
	/// </summary>
	private GameObject m_cBtnAddNewArmy = null;
	//radio军队按钮列表
	private Dictionary<long, GameObject> m_mapCurrentCityArmysButton = new Dictionary<long, GameObject>();
	//军队按钮列表父节点
	private GameObject m_cArmysParent = null;
	/// <summary>
	/// The add button and each army row move the next slot down by 70 units. Starting from z -30,
	/// the add button sits at (0,0,-30), the first army row at (0,-70,-30) and the second at
	/// (0,-140,-30).
	/// </summary>
	private Vector3 m_vector_addArmyButton = new Vector3(0f, -70f, 0f);
	private Vector3 m_vector_armyInfo = new Vector3(0f, -70f, 0f);

	/// <summary>
	/// This is where the next row will be placed. ClearArmysButtonObjs resets it to the top of the
	/// list before every rebuild.
	/// </summary>
	private Vector3 m_vector_nextArmyButtonPos = new Vector3(0f, 0f, -30f);
	private UIDraggablePanel m_cArmysDragPanel = null;

	//Show City列表的按钮
	private GameObject m_c_allArmyButton = null;
	private GameObject m_c_CloseButton = null;
	private GameObject m_c_HelpButton = null;

	//当前选择的Tag
	GameObject m_c_currentSelectCityButton = null;

	/// <summary>
	/// The create-army panel is created on first use in OnCreateNewArmy, ticked from Update and
	/// destroyed in Destory.
	/// </summary>
	public GUICreateArmy m_cGUICreateArmy;

	//city 王牌之间的间隔
	private float m_f_cityButtonDistance = 95f;
	/// <summary>
	/// Each city tab moves this position 95 units along x, so three tabs land at x 0, 95 and 190.
	/// ClearCitysButtonParent resets it to zero.
	/// </summary>
	private Vector3 m_vector_nextCityButtonPos = Vector3.zero;

	//当前的cityID 等于-1时,显示全部军队
	private int m_iCurCityID = -1;

	//从地图点选城市进攻时,该值不是-1,是选择的Field(ID)
	private int m_iTargetCityID = -1;

	public GUIRoleArmysInfo(GUIManager guiMgr) : base(guiMgr)
	{
		m_iID = GUI_DEFINE.GUI_ROLE_ARMYS;
	}

	public override void Initialize()
	{
		m_eLayer = GUILAYER.GUI_PANEL;
	}
	
	/// <summary>
	/// The whole UI is built once. Later calls return at once because m_cGUIObject is already set.
	/// The method loads the main prefab under the center anchor, caches the tab, add-button and row
	/// prefabs, finds the fixed child nodes and attaches every input handler.
	/// </summary>
	private void CreateGUI()
	{
		if (m_cGUIObject != null)
		{
			return;
		}

		GameObject ancTarget = GameObject.Find(GUI_ANCHOR);
		GameObject res = Resources.Load(RES_MAIN) as GameObject;
		m_cGUIObject = GameObject.Instantiate(res) as GameObject;
		this.SetParent(ancTarget.transform);

		this.SetLocalPos(-1f);

		m_cResCityTag = Resources.Load(RES_CITY_BUTTON) as GameObject;
		m_cResAddArmyBtn = Resources.Load(RES_ADD_ARMY_BUTTON) as GameObject;
		m_cResArmyInfoBtn = Resources.Load(RES_ARMY_INFO) as GameObject;
	
		m_cTagParent = m_cGUIObject.transform.Find(GUI_CITYS_BUTTON_PARENT).gameObject;

		//军队按钮列表
		m_cArmysParent = m_cGUIObject.transform.Find(GUI_ALL_ARMYS_PARENT).gameObject;
		m_cArmysDragPanel = m_cArmysParent.GetComponent<UIDraggablePanel>();
		// The scroll offset is reset, and dragging is turned off when the list fits inside the
		// visible area.
		m_cArmysDragPanel.ResetPosition();
		m_cArmysDragPanel.disableDragIfFits = true;
		
		GameObject btnDismissAll = m_cGUIObject.transform.Find(GUI_BTN_DISMISS_ALL_ARMY).gameObject;
		GameObject btnAutoSuppleAll = m_cGUIObject.transform.Find(GUI_BTN_AUTO_SUPPLE_ALL_ARMY).gameObject;

		//关闭
		m_c_CloseButton = m_cGUIObject.transform.Find(GUI_CLOSE_BUTTON).gameObject;
		GUIComponentEvent gEvent = m_c_CloseButton.AddComponent<GUIComponentEvent>();
		gEvent.AddIntputDelegate(onCloseButton);

		//帮助
		m_c_HelpButton = m_cGUIObject.transform.Find(GUI_HELP_BUTTON).gameObject;
		gEvent = m_c_HelpButton.AddComponent<GUIComponentEvent>();
		gEvent.AddIntputDelegate(onHelpButton);

		m_cResHelp = Resources.Load(GUI_HELP_EFFECT) as GameObject;
		m_cHelpEffect = new TDEffect(m_c_HelpButton.transform, m_cResHelp.GetComponent<UIAtlas>());
		m_cHelpEffect.SetLocalPos(new Vector3(0f, 20f, -10f));
		// The help effect loops its idle animation back and forth at speed 0.5. Update advances it
		// only while it is playing.
		m_cHelpEffect.PlayAnimation("idle", TDAnimationMode.PingPong, 0.5f);

		//显示所有军队按钮
		m_c_allArmyButton = m_cGUIObject.transform.Find(GUI_ALL_ARMY_BUTTON).gameObject;
		gEvent = m_c_allArmyButton.AddComponent<GUIComponentEvent>();
		gEvent.AddIntputDelegate(onShowAllArmyButton);

		//一键解散按钮
		gEvent = btnDismissAll.AddComponent<GUIComponentEvent>();
		gEvent.AddIntputDelegate(this.OnDismissAll);

		//一键推荐按钮
		gEvent = btnAutoSuppleAll.AddComponent<GUIComponentEvent>();
		gEvent.AddIntputDelegate(this.OnSuppleAll);
	}

	public override void Show()
	{
		CreateGUI();

		//获取当前城市的ID
		if(GameGlobal.CurrentFief != -1)
		{
			Field city = Role.ROLE.GetFieldProperty().GetField(GameGlobal.CurrentFief);
			if(city != null)
			{
				// The fief is a field, and the list is filtered by the city that field belongs to.
				m_iCurCityID = city.CityID;
			}
		}
		else
		{
			//当前城市的ID
			m_iCurCityID = -1;
		}

		//获取军队列表
		Singleton<SendAgent>.GetInstance().PlayerArmyGetPlayerAllArmys();

		this.SetLocalPos(0f, 0f);

		base.Show();
	}

	public override bool Update()
	{
		// The help effect is ticked even before the GUI exists, which is why its null check comes
		// first.
		if(m_cHelpEffect != null && m_cHelpEffect.IsPlay())
		{
			m_cHelpEffect.Update();
		}
		if (m_cGUIObject == null)
		{
			return false;
		}

		if (m_cGUICreateArmy != null)
		{
			m_cGUICreateArmy.Update();
		}

		// Each row's state text is recomputed every frame, so countdowns in %time keep moving
		// without a full rebuild.
		UpdataArmysData();
		
		return base.Update();
	}
	
	/// <summary>
	/// Unlike Show, this keeps the current city selection and only requests fresh army data and
	/// moves the panel back on screen.
	/// </summary>
	public override void Resume()
	{
		Singleton<SendAgent>.GetInstance().PlayerArmyGetPlayerAllArmys();

		this.SetLocalPos(0f, 0f);

		base.Resume();
	}

	public override void Hiden()
	{
		//重置数据
		m_iTargetCityID = -1;
		ClearArmysButtonObjs();
		ClearCitysButtonParent();
		// The panel is hidden by moving it 65535 units out on every axis.
		this.SetLocalPos(Vector3.one * 65535f);
		base.Hiden();
	}

	public override void Destory()
	{
		if (m_cHelpEffect != null)
		{
			m_cHelpEffect.Destory();
			m_cHelpEffect = null;
		}
		//重置数据
		m_iCurCityID = -1;
		if (m_cGUICreateArmy != null)
		{
			m_cGUICreateArmy.Destory();
		}
		m_cGUICreateArmy = null;
		base.Destory();
	}

	/// <summary>
	/// This returns each distinct CityID among the player's fields, in first-seen order. Fields
	/// with CityIDs 3, 5 and 3 give [3, 5]. An empty field list gives an empty list, and then no
	/// tabs are created.
	/// </summary>
	private List<int> getShowCityIDs()
	{
		List<int> cityIDs = new List<int>();
        List<Field> fields = Role.ROLE.GetFieldProperty().GetFields();
        foreach (Field f in fields)
        {
            int cityID = f.CityID;
	        if (!cityIDs.Contains(cityID))
            {
                cityIDs.Add(cityID);
            }
        }
        return cityIDs;
	}
	
	private string getCityName(int cityID)
	{
		CityTable cityTable = Singleton<CityTableManager>.GetInstance().GetCity(cityID);
		return cityTable.Name;
    }

	/// <summary>
	/// This rebuilds the city tabs from scratch. Each tab is named after its city ID, labelled with
	/// the city name and passed its cityID as the click argument. Because the IDs are deduplicated
	/// and the map is cleared first, Add never meets an existing key in one pass.
	/// </summary>
	public void RefreshAllCitys()
	{
		if(m_cGUIObject == null)
		{
			return;
		}

	    ClearCitysButtonParent();
		List<int> cityIDs = getShowCityIDs();
	    foreach (int cityID in cityIDs)
	    {
	        GameObject obj = GameObject.Instantiate(m_cResCityTag) as GameObject;
	        obj.transform.parent = m_cTagParent.transform;
	        obj.name = "" + cityID;
	        obj.transform.localScale = Vector3.one;
	        obj.transform.localPosition = new Vector3(0f, 0, obj.transform.localPosition.z);
	
	        obj.transform.localPosition = m_vector_nextCityButtonPos;
	        m_vector_nextCityButtonPos += new Vector3(m_f_cityButtonDistance, 0, 0);
	
	        UILabel label = obj.GetComponentInChildren<UILabel>();
	        label.text = getCityName(cityID);

	        //注册点击事件
	        GUIComponentEvent gEvent = obj.AddComponent<GUIComponentEvent>();
	        gEvent.AddIntputDelegate(onCityButtonEvent, cityID);
	
	        m_mapCityTags.Add(cityID, obj);
	    }
	}

	/// <summary>
	/// All city tabs and the all-army button are first reset to the normal sprite and colors, then
	/// the given tag gets the pressed look. Every tag must have "Back" and "Txt" children.
	/// </summary>
	private void SetTagSelect(GameObject tag)
	{
		foreach(GameObject obj in m_mapCityTags.Values)
		{
			UISprite sprite = obj.transform.Find("Back").GetComponent<UISprite>();
            UILabel label = obj.transform.Find("Txt").GetComponent<UILabel>();
			sprite.spriteName = "Tab_page_n";
            label.color = GAME_DEFINE.GUI_TAG_TEXT_NORMAL_COLOR;
            label.effectColor = GAME_DEFINE.GUI_TAG_TEXT_NORMAL_COLOR_TINT;
		}

		//显示所有军队按钮
        UISprite sprite_allArmy = m_c_allArmyButton.transform.Find("Back").GetComponent<UISprite>();
        UILabel label_allArmy = m_c_allArmyButton.transform.Find("Txt").GetComponent<UILabel>();
		sprite_allArmy.spriteName = "Tab_page_n";
		sprite_allArmy.MarkAsChanged();
        label_allArmy.color = GAME_DEFINE.GUI_TAG_TEXT_NORMAL_COLOR;
        label_allArmy.effectColor = GAME_DEFINE.GUI_TAG_TEXT_NORMAL_COLOR_TINT;

		UISprite sprite_tag = tag.transform.Find("Back").GetComponent<UISprite>();
        UILabel label_tag = tag.transform.Find("Txt").GetComponent<UILabel>();
		sprite_tag.spriteName = "Tab_page_chick";
		sprite_tag.MarkAsChanged();
        label_tag.color = GAME_DEFINE.GUI_TAG_TEXT_PRESS_COLOR;
        label_tag.effectColor = GAME_DEFINE.GUI_TAG_TEXT_PRESS_COLOR_TINT;
	}
	
	/// <summary>
	/// This empties the row list and the map that UpdataArmysData walks. GameObject.Destroy is
	/// deferred to the end of the frame, so the children stay in place during the loop and
	/// GetChild(i) still indexes the original count.
	/// </summary>
	private void ClearArmysButtonObjs()
	{
		if(m_cBtnAddNewArmy != null)
		{
			GameObject.Destroy(m_cBtnAddNewArmy);
		}
		m_cBtnAddNewArmy = null;

		int iCount = m_cArmysParent.transform.childCount;
		for(int i = 0 ; i < iCount ; i ++)
		{
			GameObject.Destroy(m_cArmysParent.transform.GetChild(i).gameObject);
		}

		m_mapCurrentCityArmysButton.Clear();
		
		// The start position must match the field initializer, so the first row of every rebuild
		// lands at the top.
		m_vector_nextArmyButtonPos = new Vector3(0f, 0f, -30f);
	}

	private void ClearCitysButtonParent()
	{
		foreach(GameObject city in m_mapCityTags.Values)
		{
			GameObject.Destroy(city);
		}
		
		m_mapCityTags.Clear();
		m_vector_nextCityButtonPos = Vector3.zero;
	}


	/// <summary>
	/// 刷新城市的军队数据
	/// </summary>
	/// <param name="cityID">City ID.</param>
	private void RefreshCity(int cityID)
	{
		ClearArmysButtonObjs();

		//最开始放一个加军队的按钮
		GameObject btnAdd = GameObject.Instantiate(m_cResAddArmyBtn) as GameObject;
		btnAdd.name = "AddArmy_Button";
		btnAdd.transform.parent = m_cArmysParent.transform;
		btnAdd.transform.localScale = Vector3.one;
		btnAdd.transform.localPosition = m_vector_nextArmyButtonPos;

		m_cBtnAddNewArmy = btnAdd;

		m_vector_nextArmyButtonPos += m_vector_addArmyButton;

		GUIComponentEvent gEvent = btnAdd.AddComponent<GUIComponentEvent>();
		gEvent.AddIntputDelegate(OnCreateNewArmy);

		List<PlayerArmy> armys = Role.ROLE.GetBattleProperty().GetArmys(cityID);

		if(m_iTargetCityID != -1)
		{
			// In march mode the list is sorted with OnMarchCompare before rows are laid out.
			armys.Sort(OnMarchCompare);
		}

		foreach(PlayerArmy army in armys)
		{
			GameObject armyInfo = CreateArmyInfoButton(army);
			// A row that could not be created is skipped and does not use up a slot, so there are
			// no gaps in the list.
			if (armyInfo == null)
			{
				continue;
			}
			armyInfo.transform.localPosition = m_vector_nextArmyButtonPos;
			m_vector_nextArmyButtonPos += m_vector_armyInfo;

			gEvent = armyInfo.AddComponent<GUIComponentEvent>();
			gEvent.AddIntputDelegate(onArmyButton, army.ID);

		}

		m_cArmysDragPanel.ResetPosition();
	}

	/// <summary>
	/// An army in state 1 sorts before any army not in state 1. Otherwise the result is -1 when
	/// army1 has the lower state, and 0 in every other case. States 1 and 3 give -1, 3 and 1 give
	/// 1, and 2 and 4 give -1.
	/// </summary>
	private int OnMarchCompare(PlayerArmy army1, PlayerArmy army2)
    {
        if (army1.ArmyState == 1 && army2.ArmyState != 1)
        {
            return -1;
        }
        if (army2.ArmyState == 1 && army1.ArmyState != 1)
        {
            return 1;
        }

		if (army1.ArmyState < army2.ArmyState)
		{
			return -1;
		}

		return 0;
    }
	
	public override void Refresh()
	{
		if (m_cGUIObject == null)
		{
			return;
		}

		//刷新城市
		RefreshAllCitys();
		
		// All armies are shown when no city is chosen, when the chosen city no longer has a tab,
		// or in the area scene. Any of these forces the mode back to -1.
		if (m_iCurCityID == -1 || !m_mapCityTags.ContainsKey(m_iCurCityID) || Singleton<GameManager>.GetInstance().GetSceneMgr().CurSceneID == GUI_DEFINE.GAME_SCENE_AREA)
		{
			m_iCurCityID = -1;
			//刷新军队
			RefreshAllArmys();
			SetTagSelect(m_c_allArmyButton);
		}
		else
		{
			//刷新军队
			RefreshCity(m_iCurCityID);
			SetTagSelect(m_mapCityTags[m_iCurCityID]);
		}

		// The guide check runs after the rows exist, so a started guide can point at them.
		CheckGuide();
		
		base.Refresh();
	}
	
	//当要执行指引的内容的时候返回真，不是指引的时候返回假
	public override bool CheckGuide()
	{
		bool isGuide = base.CheckGuide();
		if (isGuide)
		{
			Singleton<GUIGuideManager>.GetInstance().StartGuide();
		}

		return isGuide;
	}
	
	/// <summary>
	/// Every row in m_mapCurrentCityArmysButton gets its army looked up by ID and its
	/// "Dats/StateInfo" label rewritten. The text logic is the same as in CreateArmyInfoButton.
	/// </summary>
	public void UpdataArmysData()
	{	
		foreach(long armyID in m_mapCurrentCityArmysButton.Keys)
		{
			GameObject cityObj = m_mapCurrentCityArmysButton[armyID];
			
			PlayerArmy playarmy = Role.ROLE.GetBattleProperty().GetArmy(armyID);

			string armyStateInfo;
			
			//伤兵营治疗中
			if(playarmy.ArmyState == 2 && playarmy.StateTime != 0)
			{
				// Entry 7 of the state text table is used only for state 2 with a nonzero
				// StateTime. Every other case indexes the table by ArmyState directly.
				armyStateInfo = Singleton<ConfigTableManager>.GetInstance().LstArmyStateInfo[7];
			}
			else
			{
				armyStateInfo = Singleton<ConfigTableManager>.GetInstance().LstArmyStateInfo[(int)playarmy.ArmyState];
			}
			
			//替换显示字符里面的%字符
			if (armyStateInfo.Contains("%city1"))
			{
				armyStateInfo = armyStateInfo.Replace("%city1", getCityName((int)playarmy.CampCityID));
			}
			if (armyStateInfo.Contains("%city2"))
			{
				armyStateInfo = armyStateInfo.Replace("%city2", getCityName((int)playarmy.TargetCityID));
			}
			//替换时间
			if (armyStateInfo.Contains("%time"))
			{
				armyStateInfo = armyStateInfo.Replace("%time", GameGUIUtility.UNIXTimeToTimeString(playarmy.LCurLeftStateTime));
			}
			
			GameObject stringObj = cityObj.transform.Find(INFO_LABEL_STATE_INFO).gameObject;
			UILabel text = stringObj.GetComponent<UILabel>();
			text.text = armyStateInfo;
		}
	}
	
	/// <summary>
	/// This works like RefreshCity, but over every army and without the add-army button. The scroll
	/// position is reset inside CreateArmyInfoButton for each row.
	/// </summary>
	public void RefreshAllArmys()
	{
		ClearArmysButtonObjs();

        List<PlayerArmy> armys = Role.ROLE.GetBattleProperty().GetArmys();

		if(m_iTargetCityID != -1)
		{
			armys.Sort(OnMarchCompare);
		}

		foreach(PlayerArmy army in armys)
		{
			GameObject armyInfo = CreateArmyInfoButton(army);
			if (armyInfo == null)
			{
				continue;
			}
			armyInfo.transform.localPosition = m_vector_nextArmyButtonPos;
			m_vector_nextArmyButtonPos += m_vector_armyInfo;

			GUIComponentEvent gEvent = armyInfo.AddComponent<GUIComponentEvent>();
			gEvent.AddIntputDelegate(onArmyButton, army.ID);
		}
	}

	//所有军队，不管在那个城市
	private GameObject CreateArmyInfoButton(PlayerArmy army)
	{
		Hero hero = Role.ROLE.GetHeroProperty().GetHero(army.ArmyHeroID);
		SoldierTable soldierTable = Singleton<SoldierTableManager>.GetInstance().GetSoldier(army.SoldierType);
		
		if (hero == null)
		{
			Debug.LogError("CreateArmyInfoButton : not found Hero!");
			return null;
		}
		
		GameObject buldingObj = GameObject.Instantiate(m_cResArmyInfoBtn) as GameObject;
		buldingObj.transform.parent = m_cArmysParent.transform;
		buldingObj.transform.localScale = Vector3.one;
		buldingObj.transform.localPosition = Vector3.zero;
		m_mapCurrentCityArmysButton.Add(army.ID, buldingObj);
		
		GameObject nameObj = buldingObj.transform.Find(INFO_LABEL_NAME).gameObject;
		UILabel name = nameObj.GetComponent<UILabel>();
		name.text = hero.GetHeroQualityColor() + hero.Name;
		name.effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);

		Hero headHero = Role.ROLE.GetHeroProperty().GetHero(army.ArmyHeroID);
		GameObject soldierObj = buldingObj.transform.Find(INFO_LABEL_SOLDIER).gameObject;
		UILabel soldier = soldierObj.GetComponent<UILabel>();
		// The label reads as soldier type name, count, then the hero's Leader value as the cap.
		// For example, a count of 300 with Leader 500 gives "Name:300/500".
		soldier.text = soldierTable.Name + ":" + army.SoldierNum + "/" + headHero.Leader;
		
		GameObject levelObj = buldingObj.transform.Find(INFO_LABEL_LEVEL).gameObject;
		UILabel level = levelObj.GetComponent<UILabel>();
		level.text = "等级:" + hero.Level;
		
		GameObject fightNumObj = buldingObj.transform.Find(INFO_LABEL_FIGHT_NUM).gameObject;
		UILabel fight = fightNumObj.GetComponent<UILabel>();
		fight.text = "战斗力:" + army.FightPoint;
		
		GameObject iconObj = buldingObj.transform.Find(INFO_SPRITE_ICON).gameObject;
		UISprite icon = iconObj.GetComponent<UISprite>();

		bool isPlayer = hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
		GameGUIUtility.GUISetHeroIconMiddle(icon, hero.Icon, isPlayer);
		
		GameObject stateObj = buldingObj.transform.Find(INFO_SPRITE_STATE).gameObject;
		UISprite state = stateObj.GetComponent<UISprite>();
		// The state icon sprite is chosen by state number: state 2 uses "ArmyStateIcon2".
		state.spriteName = "ArmyStateIcon" + army.ArmyState;
		
		// The state text is built here as well, so a new row is correct before the next Update
		// rewrites it.
		string armyStateInfo;
		
		//伤兵营治疗中
		if(army.ArmyState == 2 && army.StateTime != 0)
		{
			armyStateInfo = Singleton<ConfigTableManager>.GetInstance().LstArmyStateInfo[7];
		}
		else
		{
			armyStateInfo = Singleton<ConfigTableManager>.GetInstance().LstArmyStateInfo[(int)army.ArmyState];
		}
		
		//替换显示字符里面的%字符
		if (armyStateInfo.Contains("%city1"))
		{
			armyStateInfo = armyStateInfo.Replace("%city1", getCityName((int)army.CampCityID));
		}
		if (armyStateInfo.Contains("%city2"))
		{
			armyStateInfo = armyStateInfo.Replace("%city2", getCityName((int)army.TargetCityID));
		}
		//替换时间
		if (armyStateInfo.Contains("%time"))
		{
			armyStateInfo = armyStateInfo.Replace("%time", GameGUIUtility.UNIXTimeToTimeString(army.LCurLeftStateTime));
		}
		
		GameObject stateInfoObj = buldingObj.transform.Find(INFO_LABEL_STATE_INFO).gameObject;
		UILabel stateInfoText = stateInfoObj.GetComponent<UILabel>();
		stateInfoText.text = armyStateInfo;
		
		m_cArmysDragPanel.ResetPosition();

		return buldingObj;
	}

	/*
	 * 被显示军队数据的地图节点。
	 * 己方城市 为 军队化归的城市
	 * 敌方和中立地 为 军队当前所处的城市
	 */
	public void SetMarchTargetCityID(int cityID)
	{
		m_iTargetCityID = cityID;
	}

	/// <summary>
	/// This switches to all-army mode without rebuilding the city tabs.
	/// </summary>
	private void onShowAllArmyButton(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			m_iCurCityID = -1;
			Debug.Log(" onShowAllArmyButton Show AllCity");
			SetTagSelect(m_c_allArmyButton);
			RefreshAllArmys();
		}
	}
	
	/// <summary>
	/// Asks for confirmation first. Only armies in the camp or PvP state are dismissed, and one
	/// request is sent per army.
	/// </summary>
	private void OnDismissAll(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			string message = GAMESTRING.STRING(3008);
			m_cGUIMgr.GetMessage().ShowMessageYesNo(message, OnDismissAllMessage);
		}
	}
	
	/// <summary>
	/// After confirmation, one dismiss request is sent for each army in the camp or PvP state. The
	/// list is not rebuilt here.
	/// </summary>
	private void OnDismissAllMessage(bool isYes, object[] arg)
	{
		if (isYes)
		{
			List<PlayerArmy> armys = Role.ROLE.GetBattleProperty().GetArmys();
			
			foreach (PlayerArmy army in armys)
			{
				if (army.ArmyState == GAME_DEFINE.ARMY_STATE_CAMP || army.ArmyState == GAME_DEFINE.ARMY_STATE_PVP)
				{
					Singleton<SendAgent>.GetInstance().DismissArmy(army.ID);
				}
			}
		}
	}
	
	//一键推荐部队
	private void OnSuppleAll(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			List<PlayerArmy> armys = Role.ROLE.GetBattleProperty().GetArmys();
			List<long> listData = new List<long>();
			
			//找出当前城市可以补充的army
			foreach (PlayerArmy army in armys)
			{
				if (army.ArmyState == GAME_DEFINE.ARMY_STATE_CAMP || army.ArmyState == GAME_DEFINE.ARMY_STATE_PVP)
				{
					if (m_mapCityTags.ContainsKey(army.CampCityID))
					{
						if (m_iCurCityID == army.CampCityID || m_iCurCityID == -1)
						{
							listData.Add(army.ID);
						}
					}
				}
			}
			
			// With no qualifying army, error 4104 is shown and no request is sent.
			if (listData.Count == 0)
			{
				string message = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4104).MessageText;
				m_cGUIMgr.GetMessage().ShowMessageYes(message);
				return;
			}

			//发送请求
			Singleton<SendAgent>.GetInstance().ArmyAutoSupple(listData.ToArray());
			
			Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
		}
	}
	
	private void onCityButtonEvent(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
            // arg[0] is the cityID registered with the tab in RefreshAllCitys.
            int cityID = (int)arg[0];
            m_iCurCityID = cityID;
            
			SetTagSelect(m_mapCityTags[m_iCurCityID]);

			//刷新城市军队
			RefreshCity(cityID);
		}
	}

	/// <summary>
	/// This handler is reached only from the add-army button, which exists only while m_iCurCityID
	/// names a city. The field lookup below depends on that.
	/// </summary>
	private void OnCreateNewArmy(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			//如果武将数量为0 则作出提示
			List<Hero> heros = Role.ROLE.GetHeroProperty().GetHeros(false);
	        // When no hero is returned by GetHeros(false), error 2011 is shown and the create
	        // panel is not opened.
	        if (heros.Count == 0)
	        {
	            string message = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(2011).MessageText;
	            m_cGUIMgr.GetMessage().ShowMessageYes(message);
	            return;
	        }
			
			Field field = Role.ROLE.GetFieldProperty().GetField_City(m_iCurCityID);
			
			if (m_cGUICreateArmy == null)
			{
				m_cGUICreateArmy = new GUICreateArmy(m_cGUIMgr);
			}
			
            // The create panel is shown, told which field to use and then refreshed, in that
            // order, before this panel hides.
            m_cGUICreateArmy.Show();
			m_cGUICreateArmy.ICurSelectFieldID = field.ID;
            m_cGUICreateArmy.Refresh();

            Hiden();
		}
	}
	
	private void onArmyButton(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			// Army details are always requested from the server. In normal mode the detail panel
			// opens; in march mode only armies in the camp or PvP state that are camped outside the
			// target city are sent to march.
			long armyID = (long)arg[0];
			
			//发现在列表点到一个军队，则加载军队信息
			this.m_cGUIMgr.GetGUILoading().Show();
			Singleton<SendAgent>.GetInstance().GetArmy(armyID);

			//在正常查看的模式下
			if(m_iTargetCityID == -1)
			{
				Hiden();
				// The army detail panel reads the selected army through GameGlobal.CurrentArmyID,
				// so that value must be set before detail.Show().
				GameGlobal.CurrentArmyID = armyID;
				GUIArmyDetail detail = m_cGUIMgr.GetGUIArmyDetail();
				detail.Show();
			}
			else
			{
				PlayerArmy army = Role.ROLE.GetBattleProperty().GetArmy(armyID);
				//军队可以出征
				if(army.ArmyState == GAME_DEFINE.ARMY_STATE_CAMP || army.ArmyState == GAME_DEFINE.ARMY_STATE_PVP)
				{
					//选择的军队和将要进攻的城市处于同一城市
					if(army.CampCityID == m_iTargetCityID)
					{
						// Error 4114 means the army is already camped in the target city.
						string message = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4114).MessageText;
						m_cGUIMgr.GetMessage().ShowMessageYes(message);
					}
					else
					{//发送命令出征
						Singleton<SendAgent>.GetInstance().ReqMarchArmyTime((long)arg[0], m_iTargetCityID);
					}
				}
				else
				{
					// Error 4109 means the army is not in a state that can march.
					string message = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4109).MessageText;
					m_cGUIMgr.GetMessage().ShowMessageYes(message);
				}
			}
		}
	}

	/// <summary>
	/// Only a click hides the panel; other input types are ignored.
	/// </summary>
	private void onCloseButton(GUI_INPUT_INFO info, object[] arg)
	{
		switch (info.m_eType)
		{
			case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
				{
					Hiden();
				}
				break;
		}
	}
	
	/// <summary>
	/// 显示帮助界面
	/// </summary>
	/// <param name="info"></param>
	/// <param name="arg"></param>
	private void onHelpButton(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			// The help panel loads the army help page from its resource path before it is shown.
			GUIHelp guiHelp = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIHelp();
			guiHelp.StrResPath = "GUIHelp/Help_Army";
			guiHelp.Show();
		}
	}

	/// <summary>
	/// 任命将领回调函数
	/// </summary>
	/// <param name="heroID"></param>
	private void OnAppointHero(long heroID)
	{
		HeroProperty heroInfo = Role.ROLE.GetHeroProperty();
        Hero choicedHero = heroInfo.GetHero(heroID);
        //军队所属城池ID
        FieldProperty fieldInfo = Role.ROLE.GetFieldProperty();
		Field city = fieldInfo.GetField_City(m_iCurCityID);
        long foodCount = Role.ROLE.GetBaseProperty().FoodNum;

		int soldierCount = (int)Role.ROLE.GetBaseProperty().GetMaxSoldierNum();
		int soldierType = Role.ROLE.GetBaseProperty().GetMaxSoldierType();
	
		soldierCount = soldierCount > choicedHero.Leader ? (int)choicedHero.Leader : soldierCount;
	
		// A soldierType of -1 means no trained soldiers, so the message is shown and no request is
		// sent.
		if(soldierType == -1)
		{
			GUIMessage msg = Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage();
			msg.ShowMessageYes(GUI_NO_TRAIN_SOLDIER);
			return ;
		}
	
		//武将和城市是必须要的
		if(city != null)
		{
			long cityID = city.ID;
			//发送请求
			Singleton<SendAgent>.GetInstance().CreateArmy(choicedHero.Id, cityID, soldierType, soldierCount);
		}
	}
}
