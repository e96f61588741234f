/*
 * Builds the army-creation panel: each hero that is not already armying gets one contain prefab in
 * a horizontal row, sorted by fight point from highest to lowest, showing hero stats and four
 * soldier-type parts whose numbers mix soldier table values, equipment offsets and the hero's
 * genius. Clicks on a contain or a part update one shared selection (hero ID and soldier type
 * code), move the highlight, play a looping choose effect on the chosen part and enable that
 * hero's create button. Create passes the selection to GUICreateArmyChangeArmyNum, which picks the
 * soldier count. Show must run before Refresh, because Show builds the objects Refresh fills.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class GUICreateArmy : GUIBase
{
	//创建队伍GUI


	private const string GUI_ANCHOR				 		 = "ROOT/Anchor_Center";
	private const string RES_MAIN 						 = "GUIRoleArmys/GUICreateArmy";
	private const string RES_CREATE_ARMY_CONTAIN	 	 = "GUIRoleArmys/CreateArmyContain";
	private const string RES_ATLAS_CHOOSE_EFFECT		 = "Atlas/Effect/Effect";


	private const string GUI_ARMYS_PARENT				 = "ArmysButtonParent";
	private const string GUI_BTN_CLOSE					 = "Buttons/Close";

	private const string GUI_DRAG_PARENT				 = "ArmysButtonParent";
	private const string GUI_CONTAIN_HERO				 = "Hero";

	private const string GUI_CONTAIN_INFANTRY			 = "Infantry";
	private const string GUI_CONTAIN_ARCHER				 = "Archer";
	private const string GUI_CONTAIN_KNIGHT				 = "Knight";
	private const string GUI_CONTAIN_EQUIP				 = "Equip";

	private const string GUI_OBJ_SELECT					 = "Select";
	private const string GUI_BTN_CREATE					 = "Create";

	private const string GUI_LABEL_CONTAIN_HERO_NAME	 = "Name";
	private const string GUI_LABEL_CONTAIN_HERO_STRENGTH = "Strength";
	private const string GUI_LABEL_CONTAIN_HERO_INTELLIGENCE = "Intelligence";
	private const string GUI_LABEL_CONTAIN_HERO_SKILL = "Skill";
	private const string GUI_LABEL_CONTAIN_HERO_FIGHT_POINT	= "FightPoint";
	private const string GUI_LABEL_CONTAIN_HERO_LEVEL	 = "LV";
	
	private const string GUI_SPRITE_SOLDIER_ICON		 = "Icon";
	private const string GUI_LABEL_SOLDIER_ATTACK		 = "Attack";
	private const string GUI_LABEL_SOLDIER_DEFANCE	     = "Defance";
	private const string GUI_LABEL_SOLDIER_SPEED	     = "Speed";
	private const string GUI_LABEL_SOLDIER_RANGE	     = "Range";
	private const string GUI_LABEL_SOLDIER_HP	         = "Hp";
	private const string GUI_LABEL_SOLDIER_GENIUS	     = "Genius";

	private const string GUI_SPRITE_ICON_BACK			 = "Back";

	private UIAtlas				m_cResEffectAtlas;

	private GameObject m_cArmysParent;

	private TDAnimation			m_cCurTDAnimation;
	private UISprite			m_cSpriteSelectEffect;

	/// <summary>
	/// Local position for the next contain. It restarts at zero on every Refresh and grows by the
	/// step below, so contains sit at x = 0, 250, 500 and so on.
	/// </summary>
	private Vector3				m_cVectorArmyContainNext = Vector3.zero; 
	private Vector3				m_cVectorArmyContainDis  = new Vector3(250.0f,0.0f,0.0f);

	/// <summary>
	/// These maps are keyed by hero Id and filled together in AddArmyContain. Refresh clears them,
	/// and Dictionary.Add throws if the same Id is added twice without a clear.
	/// </summary>
	private Dictionary<long,GameObject> m_mapHeroArmyObjs = new Dictionary<long, GameObject>();
	private Dictionary<long,GameObject> m_mapHeroInfantryBtns = new Dictionary<long, GameObject>();
	private Dictionary<long,GameObject> m_mapHeroArchorBtns = new Dictionary<long, GameObject>();
	private Dictionary<long,GameObject> m_mapHeroKnightBtns = new Dictionary<long, GameObject>();
	private Dictionary<long,GameObject> m_mapHeroEquipBtns = new Dictionary<long, GameObject>();
	private Dictionary<long,GameObject> m_mapHeroCreateBtns = new Dictionary<long, GameObject>();

	/// <summary>
	/// -1 means nothing is selected. The soldier type holds one of the codes 8, 4, 2 or 1 set by
	/// the soldier-part click handlers.
	/// </summary>
	private long m_lCurSelectHeroID = -1; 
	private int m_iCurSelectSoldierType = -1; 

	/// <summary>
	/// Set from outside through ICurSelectFieldID and passed on to the count dialog when Create is
	/// clicked.
	/// </summary>
	private long m_lCurSelectFieldID = -1;

	private UIDraggablePanel m_cDragPanel;

	/// <summary>
	/// Created on the first Create click, reused after that, and destroyed together with this GUI.
	/// </summary>
	public GUICreateArmyChangeArmyNum m_cGUICreateArmyChangeArmyNum;


	public long ICurSelectFieldID
	{
		get{return m_lCurSelectFieldID;}
		set{m_lCurSelectFieldID = value;}
	}

	public GUICreateArmy( GUIManager guiMgr ) : base( guiMgr )
	{
		m_iID = GUI_DEFINE.GUI_CREATE_ARMYS;
		m_eLayer = GUILAYER.GUI_PANEL;
	}



	public override void Initialize()
	{
	}

	public override void Show ()
	{		
		CreateGUI();
		SetLocalPos (0, 0);
		base.Show ();
	}
	
	public override void Hiden ()
	{
		// The panel is hidden by moving it far off-screen rather than deactivating it.
		SetLocalPos (Vector3.one * 100000);

		//清空队伍
		int childCount = m_cArmysParent.transform.childCount;
		// Unity's Destroy takes effect at the end of the frame, so the children keep their indices
		// while this loop walks the count taken before it.
		for (int i = 0; i <childCount; ++i)
		{
			GameObject tempChildObj = m_cArmysParent.transform.GetChild(i).gameObject;
			GameObject.Destroy(tempChildObj);

		}

		base.Hiden ();
	}

	public override void Destory()
	{
		if(m_cGUICreateArmyChangeArmyNum != null)
		{
			m_cGUICreateArmyChangeArmyNum.Destory();
		}
		base.Destory ();
	}

	public void CreateGUI(){
		// The panel objects are built once. Later Show calls reuse them, and Refresh rebuilds only
		// the contains.
		if (m_cGUIObject != null)
		{	
			return;
		}

		//加载GUI
		GameObject tempObj = GameObject.Find (GUI_ANCHOR);


		// The effect atlas is loaded once here and shared by every choose effect that
		// AddSoldierSelectEffect creates.
		m_cResEffectAtlas = Resources.Load(RES_ATLAS_CHOOSE_EFFECT, typeof(UIAtlas)) as UIAtlas;

		m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
		SetParent (tempObj.transform); 

		//获得关闭按钮
		GameObject closeBtn = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;

		m_cArmysParent = m_cGUIObject.transform.Find(GUI_ARMYS_PARENT).gameObject;

		m_cDragPanel = m_cGUIObject.transform.Find(GUI_ARMYS_PARENT).GetComponent<UIDraggablePanel>();

		GUIComponentEvent listenner = null;

		//添加按钮响应
		listenner = closeBtn.AddComponent<GUIComponentEvent>();
		listenner.AddIntputDelegate(OnClose);
	}

	public override bool Update ()
	{
		// The choose effect animation is ticked by hand from this GUI's Update. It is null
		// whenever no soldier part is selected.
		if(m_cCurTDAnimation != null)
		{
			m_cCurTDAnimation.Update();
		}

		return base.Update ();
	}

	public override void Refresh ()
	{
		//先清空已加载的武将队伍
		int childCount = m_cArmysParent.transform.childCount;
		for (int i = 0; i <childCount; ++i)
		{
			GameObject tempChildObj = m_cArmysParent.transform.GetChild(i).gameObject;
			GameObject.Destroy(tempChildObj);
		}

		// The old effect is dropped before the selection is reset, so no animation stays attached
		// to a contain that is being destroyed.
		if(m_cCurTDAnimation != null)
		{
			RemoveSoldierSelectEffect();
		}

		m_lCurSelectHeroID = -1; 
		m_iCurSelectSoldierType = -1; 
		m_mapHeroArmyObjs.Clear();
		m_mapHeroInfantryBtns.Clear();
		m_mapHeroArchorBtns.Clear();
		m_mapHeroKnightBtns.Clear();
		m_mapHeroEquipBtns.Clear();
		m_mapHeroCreateBtns.Clear();

		m_cVectorArmyContainNext = Vector3.zero; 

		List<Hero> mapAllHero = Role.ROLE.GetHeroProperty().GetHeros(false);
		// OnCompare puts the highest fight point first; for example, heroes with 300, 100 and 200
		// are laid out as 300, 200, 100.
		mapAllHero.Sort(OnCompare);

		foreach( Hero h in mapAllHero )
		{
			// Heroes that are already armying get no contain, so they can't be picked again.
			if(!h.IsArmying)
			{
				AddArmyContain(h);
			}



		}

		// Runs after every contain is added, so the drag panel measures the full row.
		m_cDragPanel.ResetPosition();


		CheckGuide();

		base.Refresh ();
	}

	public override bool CheckGuide ()
	{
		bool isTalking = base.CheckGuide();
		if(isTalking)
		{
			Singleton<GUIGuideManager>.GetInstance().StartGuide();
		}

		return isTalking;
	}


	//比较方式
	int OnCompare(Hero hero1 , Hero hero2)
	{
		// Returns -1 when hero1 has more fight point, 1 when it has less, and 0 when both are
		// equal, which gives a descending sort. List.Sort is unstable, so equal heroes may come
		// out in any order.
		int result = 0;
		
		if(hero1.IHeroFightPoint>hero2.IHeroFightPoint)
		{
			result = -1;
		}
		
		if(hero1.IHeroFightPoint<hero2.IHeroFightPoint)
		{
			result = 1;
		}

		return result;
	}

	
	//加入武将队伍
	void AddArmyContain(Hero h)
	{
		Field field = Role.ROLE.GetFieldProperty().GetField(m_lCurSelectFieldID);

		// One contain prefab per hero, registered under h.Id so the click handlers can find it
		// again.
		GameObject armyContainObj = GameObject.Instantiate(Resources.Load(RES_CREATE_ARMY_CONTAIN)) as GameObject;
		m_mapHeroArmyObjs.Add(h.Id,armyContainObj);

		armyContainObj.name = "CreateArmyContain_"+h.TableID;
		armyContainObj.transform.parent = m_cArmysParent.transform;
		armyContainObj.transform.localPosition = m_cVectorArmyContainNext;
		armyContainObj.transform.localScale = Vector3.one;

		// Advance the layout cursor by 250 on x for the next hero.
		m_cVectorArmyContainNext+=m_cVectorArmyContainDis;

		//获得武将信息
		GameObject heroDatsObj = armyContainObj.transform.Find(GUI_CONTAIN_HERO).gameObject;

		//步兵信息
		GameObject soldierInfantryObj = armyContainObj.transform.Find(GUI_CONTAIN_INFANTRY).gameObject;

		//弓兵信息
		GameObject soldierArcherObj = armyContainObj.transform.Find(GUI_CONTAIN_ARCHER).gameObject;

		//骑兵信息
		GameObject soldierKnightObj = armyContainObj.transform.Find(GUI_CONTAIN_KNIGHT).gameObject;

		//器械兵信息
		GameObject soldierEquipObj = armyContainObj.transform.Find(GUI_CONTAIN_EQUIP).gameObject;

		//获得选择按钮
		GameObject selectObj = armyContainObj.transform.Find(GUI_OBJ_SELECT).gameObject;

		//获得创建按钮
		GameObject createObj = armyContainObj.transform.Find(GUI_BTN_CREATE).gameObject;

		// Create stays disabled and the highlight stays hidden until a soldier part of this hero
		// is clicked.
		GameGUIUtility.SetRedNomalButtonEnable(createObj,false);

		selectObj.SetActiveRecursively(false);



		//武将名字
		UILabel name = heroDatsObj.transform.Find(GUI_LABEL_CONTAIN_HERO_NAME).GetComponent<UILabel>();
		//武将武力
		UILabel strength = heroDatsObj.transform.Find(GUI_LABEL_CONTAIN_HERO_STRENGTH).GetComponent<UILabel>();
		//武将智力
		UILabel intelligence = heroDatsObj.transform.Find(GUI_LABEL_CONTAIN_HERO_INTELLIGENCE).GetComponent<UILabel>();
		//武将技能
		UILabel skill = heroDatsObj.transform.Find(GUI_LABEL_CONTAIN_HERO_SKILL).GetComponent<UILabel>();
		//战力
		UILabel fightPointLabel = heroDatsObj.transform.Find(GUI_LABEL_CONTAIN_HERO_FIGHT_POINT).GetComponent<UILabel>();
		//等级
		UILabel levelLabel = heroDatsObj.transform.Find(GUI_LABEL_CONTAIN_HERO_LEVEL).GetComponent<UILabel>();


		
		name.text = h.GetHeroQualityColor() + h.Name;

		name.effectColor = Hero.GetHeroQualityOutLineColor(h.Quality);

		fightPointLabel.text = "装备评分 " + h.IHeroWeaponScore;

		strength.text = "武力 " + h.Strength.ToString();

		intelligence.text = "智力 " + h.Intelligence.ToString();

		// A skill ID of 0 means an empty slot. With two skills the label reads "first second";
		// with none, the prefab's text is kept.
		if(h.Skills[0]!=0)
		{
			skill.text = Singleton<SkillTableManager>.GetInstance().GetSkill(h.Skills[0]).Name+ " ";
		}

		if(h.Skills[1]!=0)
		{
			skill.text += Singleton<SkillTableManager>.GetInstance().GetSkill(h.Skills[1]).Name;
		}

		levelLabel.text = "Lv"+h.Level.ToString();

		

		// Soldier type codes used throughout this class and passed to SoldierTableManager and the
		// count dialog.
		int soliderTypeInfantry = 8;
		int soliderTypeKnight = 2;
		int soliderTypeArcher = 4;
		int soliderTypeEquip = 1;





		SetSoldierPart(soldierInfantryObj,soliderTypeInfantry,Role.ROLE.GetBaseProperty().InfantryNum,h);

		SetSoldierPart(soldierArcherObj,soliderTypeArcher,Role.ROLE.GetBaseProperty().ArcherNUM,h);

		SetSoldierPart(soldierKnightObj,soliderTypeKnight,Role.ROLE.GetBaseProperty().KnightNum,h);

		SetSoldierPart(soldierEquipObj,soliderTypeEquip,Role.ROLE.GetBaseProperty().EquipNum,h);


		// The parts are stored by hero Id so a click handler can attach the choose effect to the
		// right part.
		m_mapHeroInfantryBtns.Add(h.Id,soldierInfantryObj);
		m_mapHeroArchorBtns.Add(h.Id,soldierArcherObj);
		m_mapHeroKnightBtns.Add(h.Id,soldierKnightObj);
		m_mapHeroEquipBtns.Add(h.Id,soldierEquipObj);

		m_mapHeroCreateBtns.Add(h.Id,createObj);

		//添加响应
		GUIComponentEvent listenner = null;


		//创建
		listenner = createObj.AddComponent<GUIComponentEvent>();
		// Every listener gets h.Id as its argument; the handlers read it back as arg[0] cast to
		// long.
		listenner.AddIntputDelegate(OnCreate,h.Id);

		//武将
		listenner = armyContainObj.AddComponent<GUIComponentEvent>();
		listenner.AddIntputDelegate(OnSelectHeroArmy,h.Id);

		//步兵
		listenner = soldierInfantryObj.AddComponent<GUIComponentEvent>();
		listenner.AddIntputDelegate(OnSelectSoldierInfantry,h.Id);

		//弓兵
		listenner = soldierArcherObj.AddComponent<GUIComponentEvent>();
		listenner.AddIntputDelegate(OnSelectSoldierArcher,h.Id);

		//偏师
		listenner = soldierKnightObj.AddComponent<GUIComponentEvent>();
		listenner.AddIntputDelegate(OnSelectSoldierKnight,h.Id);

		//器械
		listenner = soldierEquipObj.AddComponent<GUIComponentEvent>();
		listenner.AddIntputDelegate(OnSelectSoldierEquip,h.Id);

	}


	void SetSoldierPart(GameObject partObj , int soldierType, int soldierNum,Hero hero)
	{
		// Fills one soldier part from the soldier table row for soldierType, adjusted by the
		// hero's two equipment slots and soldier genius.
		SoldierTable  soldierInfo= Singleton<SoldierTableManager>.GetInstance().GetSoldier(soldierType);
		
		
		ItemBase equipItemOne = hero.GetEquipItemByIndex(0);
		ItemBase equipItemTwo = hero.GetEquipItemByIndex(1);
		
		
		
		UILabel labelAttack = partObj.transform.Find(GUI_LABEL_SOLDIER_ATTACK).GetComponent<UILabel>();
		UILabel labelDef = partObj.transform.Find(GUI_LABEL_SOLDIER_DEFANCE).GetComponent<UILabel>();
		UILabel labelSpeed = partObj.transform.Find(GUI_LABEL_SOLDIER_SPEED).GetComponent<UILabel>();
		UILabel labelRange = partObj.transform.Find(GUI_LABEL_SOLDIER_RANGE).GetComponent<UILabel>();
		UILabel labelHp = partObj.transform.Find(GUI_LABEL_SOLDIER_HP).GetComponent<UILabel>();
		UISprite spriteIcon = partObj.transform.Find(GUI_SPRITE_SOLDIER_ICON).GetComponent<UISprite>();
		UILabel labelGenius = partObj.transform.Find(GUI_LABEL_SOLDIER_GENIUS).GetComponent<UILabel>();
		UISprite spriteIconBack = partObj.transform.Find(GUI_SPRITE_ICON_BACK).GetComponent<UISprite>();

		// With no soldiers of this type the part is greyed, and its collider is turned off so it
		// can't be clicked or selected.
		if(soldierNum == 0)
		{
			spriteIcon.spriteName = "GreySoldierType"+soldierType+"s";
			partObj.collider.enabled = false;

			spriteIconBack.spriteName = "Grey"+spriteIconBack.spriteName;

		}

		
		
		int hurtOffset = 0;
		int moveOffset = 0;
		int hpOffset = 0;
		float attackSpeedOffset = 0.0f;
		
		
		
		// Offsets from each equipped item are summed; an empty slot (null) adds nothing.
		if (equipItemOne != null)
		{
			hurtOffset += equipItemOne.IDamageOffset;
			hpOffset += equipItemOne.IHpOffset;
			attackSpeedOffset += equipItemOne.FAttackSpeedOffset;
			moveOffset += equipItemOne.IMoveSpeedOffset;
			
			
		}
		
		if (equipItemTwo != null)
		{
			hurtOffset += equipItemTwo.IDamageOffset;
			hpOffset += equipItemTwo.IHpOffset;
			attackSpeedOffset += equipItemTwo.FAttackSpeedOffset;
			moveOffset += equipItemTwo.IMoveSpeedOffset;
			
		}
		
		
		
		// Genius is stored as a percent. For example, 20 becomes 0.2, a multiplier of 1.2.
		float genius =  ((float)Role.ROLE.GetHeroProperty().GetHeroSoldierGenius(hero.Id , soldierType))/100;

		
		
		// Hurt and HP are scaled by genius and truncated. For example, Hurt 50 with offset 10 and
		// genius 20 gives (50 + 10) × 1.2 = 72.
		int hurtLevel = (int) ((soldierInfo.Hurt + hurtOffset) * (1 + genius));
		
		int hpLevel =  (int) ((soldierInfo.Hp + hpOffset) * (1 + genius));


		int moveLevel = soldierInfo.Speed + moveOffset;

		// Attack and defence add the hero's strength and intelligence without genius scaling.
		int attackLevel = soldierInfo.Attack + hero.Strength;
		int defLevel = soldierInfo.Defence + hero.Intelligence;

		// A value gets the NGUI color tag only when it is above the table base; otherwise the
		// plain base is shown.
		labelAttack.text = attackLevel>soldierInfo.Attack? "[719970]"+ attackLevel.ToString() :soldierInfo.Attack.ToString();
		labelDef.text =  defLevel>soldierInfo.Defence? "[719970]"+ defLevel.ToString():soldierInfo.Defence.ToString();
		labelHp.text = hpLevel>soldierInfo.Hp? "[719970]"+ hpLevel.ToString():soldierInfo.Hp.ToString();
		labelRange.text = soldierInfo.AttackRange.ToString();
		labelSpeed.text = moveLevel>soldierInfo.Speed? "[719970]"+ moveLevel.ToString():soldierInfo.Speed.ToString();
		
		// The genius label shows the hero's own percent field for this type. A code outside 8, 4,
		// 2 and 1 leaves the label as it is.
		switch(soldierType)
		{
		case 8:
			labelGenius.text = hero.GeniusInfantry+"%";
			break;
		case 4:
			labelGenius.text = hero.GeniusArcher+"%";
			break;
		case 2:
			labelGenius.text = hero.GeniusKnight+"%";
			break;
		case 1:
			labelGenius.text = hero.GeniusEquip+"%";
			break;
		}


	}

	//移除建兵按钮的选中效果
	void RemoveSoldierSelectEffect()
	{
		// Requires an active effect. Callers check m_cCurTDAnimation or m_iCurSelectSoldierType
		// first. Clearing the field stops Update from ticking the animation.
		m_cCurTDAnimation.Stop();
		m_cCurTDAnimation = null;
		
		GameObject.Destroy(m_cSpriteSelectEffect);
	}


	//设置选中的GUI
	void AddSoldierSelectEffect(GameObject obj)
	{
		// Adds a child sprite on the chosen part and loops the "ChooseEffect" animation from the
		// shared effect atlas.
		m_cSpriteSelectEffect = NGUITools.AddChild<UISprite> (obj);
		
		m_cSpriteSelectEffect.transform.localPosition = new Vector3(0,-1,-50);
		
		m_cSpriteSelectEffect.atlas = m_cResEffectAtlas;

		m_cCurTDAnimation = new TDAnimation(m_cResEffectAtlas,m_cSpriteSelectEffect);

		m_cCurTDAnimation.Play("ChooseEffect",TDAnimationMode.Loop, 1f);
	}

	//设置武将GUI的选择
	void SetArmySelect(GameObject obj , bool isSelect)
	{
		GameObject selectObj = obj.transform.Find(GUI_OBJ_SELECT).gameObject;

		selectObj.SetActiveRecursively(isSelect);
	}

	//设置建造按钮显示还是隐藏
	void SetCreateBtnShow(long heroID, bool isShow)
	{
		// Uses the indexer, so the hero must have a contain from the latest Refresh.
		GameObject createObj = m_mapHeroCreateBtns[heroID];

		GameGUIUtility.SetRedNomalButtonEnable(createObj , isShow);
	}


	private void OnClose(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			// Closing returns to the role armies info GUI.
			m_cGUIMgr.GetGUIRoleArmysInfo().Show();
			Hiden();
		}
	}

	private void OnCreate(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			long heroID = (long)arg[0];

			// The effect is removed before Hiden destroys the contains it is attached to.
			if(m_cCurTDAnimation != null)
			{
				RemoveSoldierSelectEffect();
			}
			Hiden();


			//确定建造
			Hero hero = Role.ROLE.GetHeroProperty().GetHero(m_lCurSelectHeroID);
			// Soldiers of the chosen type that are available, passed to the dialog as its pool.
			int soldierNum = Role.ROLE.GetBaseProperty().GetSoldierNum(m_iCurSelectSoldierType);

			//建立新的GUI
			if(m_cGUICreateArmyChangeArmyNum == null)
			{
				m_cGUICreateArmyChangeArmyNum = new GUICreateArmyChangeArmyNum(m_cGUIMgr);
			}

			// Show must come first, because it builds the dialog's labels and slider.
			// SetSoldierNum must come before Refresh, which reads the values it stores.
			m_cGUICreateArmyChangeArmyNum.Show();

			m_cGUICreateArmyChangeArmyNum.SetSoldierNum(hero.Id,m_lCurSelectFieldID,m_iCurSelectSoldierType,hero.Leader,soldierNum);

			m_cGUICreateArmyChangeArmyNum.Refresh();

		}
	}

	private void ChangeSoldierNumDelegate(int num)
	{


	}

	//选中武将
	private void OnSelectHeroArmy(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			long heroID = (long)arg[0];

			// Clicking the already selected hero changes nothing.
			if(m_lCurSelectHeroID == heroID)
			{
				return;
			}


			//改变原英雄的GUI
			if(m_lCurSelectHeroID != -1)
			{
				GameObject preSelectObj = m_mapHeroArmyObjs[m_lCurSelectHeroID];
				SetArmySelect(preSelectObj , false);
				SetCreateBtnShow(m_lCurSelectHeroID,false);
			}


			//保存现在的英雄ID
			m_lCurSelectHeroID = heroID;
			// The new hero is highlighted, but its create button stays disabled until a soldier
			// part is chosen.
			GameObject selectObj = m_mapHeroArmyObjs[m_lCurSelectHeroID];
			SetArmySelect(selectObj , true);


			//改变军种的GUI
			if(m_iCurSelectSoldierType != -1)
			{
				// Any soldier choice is dropped, so a selection never pairs a type with the wrong
				// hero.
				RemoveSoldierSelectEffect();
				//设置

				m_iCurSelectSoldierType = -1;
			}


		}
	}

	//步兵
	private void OnSelectSoldierInfantry(GUI_INPUT_INFO info, object[] arg)
	{
		// Infantry part (type 8). A click also selects the hero that owns the part.
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			long heroID = (long)arg[0];
			



			//改变原英雄的GUI
			if(m_lCurSelectHeroID != -1 && m_lCurSelectHeroID!=heroID)
			{
				// Only a different, previously selected hero is cleared; clicking a part of the
				// same hero keeps its highlight.
				GameObject preSelectObj = m_mapHeroArmyObjs[m_lCurSelectHeroID];
				SetArmySelect(preSelectObj , false);
				SetCreateBtnShow(m_lCurSelectHeroID,false);
			}
			
			
			//保存现在的英雄ID
			m_lCurSelectHeroID = heroID;
			GameObject selectObj = m_mapHeroArmyObjs[m_lCurSelectHeroID];
			SetArmySelect(selectObj , true);
			
			
			//改变军种的GUI
			if(m_iCurSelectSoldierType != -1)
			{
				// Only one choose effect exists at a time, so the old one goes before a new one is
				// added.
				RemoveSoldierSelectEffect();
			}

			AddSoldierSelectEffect(m_mapHeroInfantryBtns[heroID]);
			//设置

			m_iCurSelectSoldierType = 8;

			// A soldier type is now chosen, so this hero's create button becomes usable.
			SetCreateBtnShow(heroID,true);
			
			
		}
	}

	//弓兵
	private void OnSelectSoldierArcher(GUI_INPUT_INFO info, object[] arg)
	{
		// Archer part (type 4). It follows the same steps as the infantry handler but uses the
		// archer part map.
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			long heroID = (long)arg[0];
			
			
			
			
			//改变原英雄的GUI
			if(m_lCurSelectHeroID != -1 && m_lCurSelectHeroID!=heroID)
			{
				GameObject preSelectObj = m_mapHeroArmyObjs[m_lCurSelectHeroID];
				SetArmySelect(preSelectObj , false);
				SetCreateBtnShow(m_lCurSelectHeroID,false);
			}
			
			
			//保存现在的英雄ID
			m_lCurSelectHeroID = heroID;
			GameObject selectObj = m_mapHeroArmyObjs[m_lCurSelectHeroID];
			SetArmySelect(selectObj , true);
			
			//改变军种的GUI
			if(m_iCurSelectSoldierType != -1)
			{
				RemoveSoldierSelectEffect();
			}

			AddSoldierSelectEffect(m_mapHeroArchorBtns[heroID]);
			//设置

			m_iCurSelectSoldierType = 4;
			
			SetCreateBtnShow(heroID,true);
			
			
		}
	}

	//偏师
	private void OnSelectSoldierKnight(GUI_INPUT_INFO info, object[] arg)
	{
		// Knight part (type 2). It follows the same steps as the infantry handler but uses the
		// knight part map.
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			long heroID = (long)arg[0];
			
			
			
			
			//改变原英雄的GUI
			if(m_lCurSelectHeroID != -1 && m_lCurSelectHeroID!=heroID)
			{
				GameObject preSelectObj = m_mapHeroArmyObjs[m_lCurSelectHeroID];
				SetArmySelect(preSelectObj , false);
				SetCreateBtnShow(m_lCurSelectHeroID,false);
			}
			
			
			//保存现在的英雄ID
			m_lCurSelectHeroID = heroID;
			GameObject selectObj = m_mapHeroArmyObjs[m_lCurSelectHeroID];
			SetArmySelect(selectObj , true);
			
			
			//改变军种的GUI
			if(m_iCurSelectSoldierType != -1)
			{
				RemoveSoldierSelectEffect();
			}

			AddSoldierSelectEffect(m_mapHeroKnightBtns[heroID]);
			//设置

			m_iCurSelectSoldierType = 2;
			
			SetCreateBtnShow(heroID,true);
			
			
		}
	}

	//器械
	private void OnSelectSoldierEquip(GUI_INPUT_INFO info, object[] arg)
	{
		// Equipment part (type 1). It follows the same steps as the infantry handler but uses the
		// equipment part map.
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			long heroID = (long)arg[0];
			
			
			
			
			//改变原英雄的GUI
			if(m_lCurSelectHeroID != -1 && m_lCurSelectHeroID!=heroID)
			{
				GameObject preSelectObj = m_mapHeroArmyObjs[m_lCurSelectHeroID];
				SetArmySelect(preSelectObj , false);
				SetCreateBtnShow(m_lCurSelectHeroID,false);
			}
			
			
			//保存现在的英雄ID
			m_lCurSelectHeroID = heroID;
			GameObject selectObj = m_mapHeroArmyObjs[m_lCurSelectHeroID];
			SetArmySelect(selectObj , true);
			
			
			//改变军种的GUI
			if(m_iCurSelectSoldierType != -1)
			{
				RemoveSoldierSelectEffect();
			}
			
			AddSoldierSelectEffect(m_mapHeroEquipBtns[heroID]);
			//设置
			
			m_iCurSelectSoldierType = 1;
			
			SetCreateBtnShow(heroID,true);
		}
	}
}
