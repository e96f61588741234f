/*
 * Shows a panel that compares the four soldier types for one hero and lets the player switch the
 * current army to another type. LHeroID must be set before Show. Show builds the prefab once
 * through CreateGUI, looks up that hero and fills each of the four type parts through
 * SetSoldierPart. Each part's click handler reads the army selected by GameGlobal.CurrentArmyID.
 * Choosing that army's present type returns to the army detail panel, and any other type opens the
 * soldier-count panel for that type. Hiding moves the panel off screen rather than destroying it,
 * so later Show calls reuse the same objects.
 */
using UnityEngine;
using Game.Base;

public class GUIChangeArmyType : GUIBase
{
	private const string GUI_ANCHOR = "ROOT/Anchor_Center";
	
	//主界面
	private const string RES_MAIN = "GUIRoleArmys/GUIChangeSoldierType";
	
	//按钮
	private const string GUI_BTN_CLOSE = "Buttons/Close";
	private const string GUI_BTN_INFANTRY = "Dats/Infantry";	//步兵
	private const string GUI_BTN_ARCHER = "Dats/Archer";		//弓兵
	private const string GUI_BTN_KNIGHT = "Dats/Knight";		//骑兵
	private const string GUI_BTN_EQUIP = "Dats/Equip";			//器械
	
	
	private const string GUI_SPRITE_SOLDIER_ICON = "Icon";		//兵种图标
	private const string GUI_LABEL_SOLDIER_ATTACK = "Attack";	//属性-攻击
	private const string GUI_LABEL_SOLDIER_DEFANCE = "Defance";	//属性-防御
	private const string GUI_LABEL_SOLDIER_SPEED = "Speed";		//属性-速度
	private const string GUI_LABEL_SOLDIER_HP = "Hp";			//属性-生命
	private const string GUI_LABEL_SOLDIER_RANGE = "Range";		//属性-射程
	private const string GUI_LABEL_SOLDIER_DAMAGE = "Damage";	//属性-攻击力
	private const string GUI_LABEL_LEFT_SOLDIER_NUM = "LeftSoldierNum";	//属性-台账数量
	private const string GUI_LABEL_SOLDIER_GENIUS = "Genius";	//属性-兵种天赋
	
	private GameObject m_cBtnInfantry = null;
	private GameObject m_cBtnArcher = null;
	private GameObject m_cBtnKnight = null;
	private GameObject m_cBtnEquip = null;
	
	/// <summary>
	/// Stays -1 until LHeroID is set. Show passes it to GetHero, and SetSoldierPart reads the
	/// result's equipment without a null check, so it must name an existing hero before Show.
	/// </summary>
	private long m_lHeroID = -1;
	
	public GUIChangeArmyType(GUIManager guiMgr):base(guiMgr)
	{	m_eLayer = GUILAYER.GUI_PANEL; }

	public long LHeroID
	{
		set { m_lHeroID = value; }
		get { return m_lHeroID; }
	}
	
	//重写从GUIBase继承下来的接口
	public override void Initialize()
	{
	}
	
	public override void Show()
	{
		// Builds the window only on the first call. Later calls just refill the four parts, so
		// stock and equipment changes appear each time the panel opens.
		CreateGUI();
		
		Hero hero = Role.ROLE.GetHeroProperty().GetHero(m_lHeroID);
		
		SetSoldierPart(m_cBtnInfantry, (int)GAME_DEFINE.SOLDIER_TYPE_INFANTRY, hero);
		SetSoldierPart(m_cBtnArcher, (int)GAME_DEFINE.SOLDIER_TYPE_ARCHER, hero);
		SetSoldierPart(m_cBtnKnight, (int)GAME_DEFINE.SOLDIER_TYPE_KNIGHT, hero);
		SetSoldierPart(m_cBtnEquip, (int)GAME_DEFINE.SOLDIER_TYPE_EQUIP, hero);
		
		
		SetLocalPos(0,0);
		base.Show ();
	}
	public override void Hiden()
	{
		// Moves the panel to (10000, 10000, 10000) instead of deactivating it; Show puts it back
		// at the origin.
		SetLocalPos(Vector3.one*10000);
		base.Hiden();
	}
	public override void Destory()
	{
		base.Destory();
	}
	
	public void CreateGUI()
	{
		// Without this guard, every Show would instantiate another window and add another
		// GUIComponentEvent to each button.
		if(null!=m_cGUIObject)
		{
			return;
		}
		
		GameObject anchor = GameObject.Find(GUI_ANCHOR);
		
		//加载窗口
		m_cGUIObject = GameObject.Instantiate( Resources.Load(RES_MAIN) ) as GameObject;
		// The anchor must exist in the scene, because GameObject.Find returns null otherwise and
		// this line throws.
		SetParent(anchor.transform);
		
		//按钮
		GameObject btnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
		m_cBtnInfantry = m_cGUIObject.transform.Find(GUI_BTN_INFANTRY).gameObject;
		m_cBtnArcher = m_cGUIObject.transform.Find(GUI_BTN_ARCHER).gameObject;
		m_cBtnKnight = m_cGUIObject.transform.Find(GUI_BTN_KNIGHT).gameObject;
		m_cBtnEquip = m_cGUIObject.transform.Find(GUI_BTN_EQUIP).gameObject;
		
		Hero m_cSelectHero = Role.ROLE.GetHeroProperty().GetHero(m_lHeroID);
		
			//绑定事件
		GUIComponentEvent guiEvent;
		guiEvent=btnClose.AddComponent<GUIComponentEvent>();
		guiEvent.AddIntputDelegate(OnClose);
		guiEvent=m_cBtnInfantry.AddComponent<GUIComponentEvent>();
		guiEvent.AddIntputDelegate(OnInfantry);
		guiEvent=m_cBtnArcher.AddComponent<GUIComponentEvent>();
		guiEvent.AddIntputDelegate(OnArcher);
		guiEvent=m_cBtnKnight.AddComponent<GUIComponentEvent>();
		guiEvent.AddIntputDelegate(OnKnight);
		guiEvent=m_cBtnEquip.AddComponent<GUIComponentEvent>();
		guiEvent.AddIntputDelegate(OnEquip);
	}
	
	//兵种按钮
	private void SetSoldierPart(GameObject partObj, int soldierType, Hero hero)
	{
		// The type comparison below uses the globally current army, not one derived from the hero
		// argument.
		PlayerArmy armyInfo = Role.ROLE.GetBattleProperty().GetArmy(GameGlobal.CurrentArmyID);
		
		SoldierTable soldierInfo = SoldierTableManager.GetInstance().GetSoldier((int)soldierType);
		
		// Only equipment slots 0 and 1 give bonuses, and an empty slot is skipped below.
		ItemBase oneEquipmentItem = hero.GetEquipItemByIndex(0);
		ItemBase twoEquipmentItem = hero.GetEquipItemByIndex(1);
		
		//兵种属性
		UILabel label_Attack = partObj.transform.Find(GUI_LABEL_SOLDIER_ATTACK).GetComponent<UILabel>();
		UILabel label_Defance = partObj.transform.Find(GUI_LABEL_SOLDIER_DEFANCE).GetComponent<UILabel>();
		UILabel label_Speed = partObj.transform.Find(GUI_LABEL_SOLDIER_SPEED).GetComponent<UILabel>();
		UILabel label_Range = partObj.transform.Find(GUI_LABEL_SOLDIER_RANGE).GetComponent<UILabel>();
		UILabel label_Hp = partObj.transform.Find(GUI_LABEL_SOLDIER_HP).GetComponent<UILabel>();
		UILabel label_Damage = partObj.transform.Find(GUI_LABEL_SOLDIER_DAMAGE).GetComponent<UILabel>();
		UILabel label_Num = partObj.transform.Find(GUI_LABEL_LEFT_SOLDIER_NUM).GetComponent<UILabel>();
		//兵种图标
		UISprite soldierIcon = partObj.transform.Find(GUI_SPRITE_SOLDIER_ICON).GetComponent<UISprite>();
		//兵种天赋
		UILabel label_Genius = partObj.transform.Find(GUI_LABEL_SOLDIER_GENIUS).GetComponent<UILabel>();
		
		//台账数量为0,要把兵种图标置灰,并有特殊处理,当前部队不置灰
		if(Role.ROLE.GetBaseProperty().GetSoldierNum(soldierType)==0 && armyInfo.SoldierType!=soldierType)
		{
			// A type with zero stock is greyed and its collider disabled, but the army's current
			// type stays active even at zero. For type 2 with no stock while the army uses type 1,
			// the sprite becomes GreySoldierType2s.
			soldierIcon.spriteName = "GreySoldierType"+soldierType+"s";
			partObj.collider.enabled = false;
		}else{
			soldierIcon.spriteName = "SoldierType"+soldierType+"s";
			partObj.collider.enabled = true;
		}
		
		//装备对士兵属性加成
		int equipAddHurt = 0; 		//攻击
		int equipAddMoveSpeed = 0; 	//移动速度
		int equipAddHp = 0; 		//生命加成值
		float equipAddAttackSpeed = 0; //攻击速度
		// Damage, HP and move speed offsets from both slots are summed, so items with damage 20
		// and 5 add 25.
		if(null != oneEquipmentItem)
		{
			equipAddHurt+=oneEquipmentItem.IDamageOffset;
			equipAddHp+=oneEquipmentItem.IHpOffset;
			equipAddAttackSpeed+=oneEquipmentItem.FAttackSpeedOffset;
			equipAddMoveSpeed += oneEquipmentItem.IMoveSpeedOffset;
		}
		if(null != twoEquipmentItem)
		{
			equipAddHurt+=twoEquipmentItem.IDamageOffset;
			equipAddHp+=twoEquipmentItem.IHpOffset;
			equipAddAttackSpeed+=twoEquipmentItem.FAttackSpeedOffset;
			equipAddMoveSpeed += twoEquipmentItem.IMoveSpeedOffset;
		}
		
		
		//兵种天赋
		float genius = (float)Role.ROLE.GetHeroProperty().GetHeroSoldierGenius(hero.Id, soldierType)/100.0f;
		
		//最终结果
		int attackFinal = (int)((soldierInfo.Hurt+equipAddHurt)*(1+genius));
		// The genius value is a percentage turned into a fraction that scales base plus equipment,
		// for damage and HP only. With Hurt 100, equipment damage 20 and genius 50, attackFinal is
		// 120 * 1.5 = 180, and the int cast drops any fraction.
		int hpFinal = (int)((soldierInfo.Hp+equipAddHp)*(1+genius));
		// Move speed gets equipment bonuses but no genius scaling.
		int moveSpeedFinal = soldierInfo.Speed+equipAddMoveSpeed;
		//攻击是武力
		int attack = soldierInfo.Attack+hero.Strength;
		//防御是智力
		int defance = soldierInfo.Defence+hero.Intelligence;
	
		
		//将属性显示上去
		label_Attack.text = soldierInfo.Attack.ToString()+(attack>soldierInfo.Attack ?"-"+"[00ff00]"+attack.ToString():string.Empty);
		label_Damage.text = soldierInfo.Hurt.ToString()+((attackFinal>soldierInfo.Hurt)?"-"+"[00ff00]"+attackFinal.ToString():string.Empty);
		label_Defance.text = soldierInfo.Defence.ToString()+((defance>soldierInfo.Defence)?"-"+"[00ff00]"+defance.ToString():string.Empty);
		label_Hp.text = soldierInfo.Hp.ToString()+((hpFinal>soldierInfo.Hp)?"-"+"[00ff00]"+hpFinal.ToString():string.Empty);
		// Range has no bonus, so only the table value is shown.
		label_Range.text = soldierInfo.AttackRange.ToString();
		label_Speed.text = soldierInfo.Speed.ToString()+((moveSpeedFinal>soldierInfo.Speed)?"-"+"[00ff00]"+moveSpeedFinal.ToString():string.Empty);
		//当前部队台账数要加上当前部队携带兵数量
		if(soldierType == armyInfo.SoldierType)
		{
			// For the army's own type, the soldiers it already carries are added to stock, so 200
			// in stock plus 50 carried shows 250.
			label_Num.text = (Role.ROLE.GetBaseProperty().GetSoldierNum(soldierType)+armyInfo.SoldierNum).ToString();
		}else{
			label_Num.text = Role.ROLE.GetBaseProperty().GetSoldierNum(soldierType).ToString();
		}
		//天赋
		switch(soldierType)
		{
		case (int)GAME_DEFINE.SOLDIER_TYPE_INFANTRY:
			// The percentage shown comes from the hero's per-type field, while the multiplier
			// above comes from GetHeroSoldierGenius. An unknown type leaves the label unchanged.
			label_Genius.text = hero.GeniusInfantry + "%";
			break;
		case (int)GAME_DEFINE.SOLDIER_TYPE_ARCHER:
			label_Genius.text = hero.GeniusArcher + "%";
			break;
		case (int)GAME_DEFINE.SOLDIER_TYPE_KNIGHT:
			label_Genius.text = hero.GeniusKnight + "%";
			break;
		case (int)GAME_DEFINE.SOLDIER_TYPE_EQUIP:
			label_Genius.text = hero.GeniusEquip + "%";
			break;
		default:
			break;
		}
	}
	
	//--------------------------------------------------------------------------------------------------------
	//		各种事件回调
	//--------------------------------------------------------------------------------------------------------
	//关闭界面
	private void OnClose(GUI_INPUT_INFO info, object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			// Acts on clicks only and returns to the army detail panel.
			GUIArmyDetail guiArmyDetail = m_cGUIMgr.GetGUIArmyDetail();
			guiArmyDetail.Show();
			this.Hiden();
		}
	}
	
	//兵种按钮事件---步兵
	private void OnInfantry(GUI_INPUT_INFO info, object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			PlayerArmy armyInfo = Role.ROLE.GetBattleProperty().GetArmy(GameGlobal.CurrentArmyID);
			
			// Picking the type the army already has needs no count choice, so it goes straight
			// back to the army detail panel.
			if(armyInfo.SoldierType == (int)GAME_DEFINE.SOLDIER_TYPE_INFANTRY)
			{
				//兵种未变化
				this.Hiden();
				GUIArmyDetail guiArmyDetail = m_cGUIMgr.GetGUIArmyDetail();
				guiArmyDetail.Show();
			}else{
				//其他兵种,跳转到选兵数量界面
				this.Hiden();
				
				// The hero comes from the army's ArmyHeroID, not from m_lHeroID. Its Leader value
				// and the infantry stock are passed to SetSoldierNum together with the type, 1 and
				// true, and then Refresh redraws the count panel.
				Hero hero = Role.ROLE.GetHeroProperty().GetHero(armyInfo.ArmyHeroID);
				GUIArmyDetailChangeArmyNum guiSoldierChange = m_cGUIMgr.GetGUIArmyDetailChangeArmyNum();
				guiSoldierChange.Show();
				guiSoldierChange.SetSoldierNum((int)GAME_DEFINE.SOLDIER_TYPE_INFANTRY, 1, hero.Leader,
						Role.ROLE.GetBaseProperty().GetSoldierNum((int)GAME_DEFINE.SOLDIER_TYPE_INFANTRY), true);
				guiSoldierChange.Refresh();
			}
		}
	}
	//弓兵
	private void OnArcher(GUI_INPUT_INFO info, object[] arg)
	{
		// Same flow as OnInfantry, with the archer constant in all three places.
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			PlayerArmy armyInfo = Role.ROLE.GetBattleProperty().GetArmy(GameGlobal.CurrentArmyID);
			
			if(armyInfo.SoldierType == (int)GAME_DEFINE.SOLDIER_TYPE_ARCHER)
			{
				//兵种未变化
				this.Hiden();
				GUIArmyDetail guiArmyDetail = m_cGUIMgr.GetGUIArmyDetail();
				guiArmyDetail.Show();
			}else{
				//其他兵种,跳转到选兵数量界面
				this.Hiden();
				
				Hero hero = Role.ROLE.GetHeroProperty().GetHero(armyInfo.ArmyHeroID);
				GUIArmyDetailChangeArmyNum guiSoldierChange = m_cGUIMgr.GetGUIArmyDetailChangeArmyNum();
				guiSoldierChange.Show();
				guiSoldierChange.SetSoldierNum((int)GAME_DEFINE.SOLDIER_TYPE_ARCHER, 1, hero.Leader,
						Role.ROLE.GetBaseProperty().GetSoldierNum((int)GAME_DEFINE.SOLDIER_TYPE_ARCHER), true);
				guiSoldierChange.Refresh();
			}
		}
	}
	//骑兵
	private void OnKnight(GUI_INPUT_INFO info, object[] arg)
	{
		// Same flow as OnInfantry, with the knight constant.
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			PlayerArmy armyInfo = Role.ROLE.GetBattleProperty().GetArmy(GameGlobal.CurrentArmyID);
			
			if(armyInfo.SoldierType == (int)GAME_DEFINE.SOLDIER_TYPE_KNIGHT)
			{
				//兵种未变化
				this.Hiden();
				GUIArmyDetail guiArmyDetail = m_cGUIMgr.GetGUIArmyDetail();
				guiArmyDetail.Show();
			}else{
				//其他兵种,跳转到选兵数量界面
				this.Hiden();
				
				Hero hero = Role.ROLE.GetHeroProperty().GetHero(armyInfo.ArmyHeroID);
				GUIArmyDetailChangeArmyNum guiSoldierChange = m_cGUIMgr.GetGUIArmyDetailChangeArmyNum();
				guiSoldierChange.Show();
				guiSoldierChange.SetSoldierNum((int)GAME_DEFINE.SOLDIER_TYPE_KNIGHT, 1, hero.Leader,
						Role.ROLE.GetBaseProperty().GetSoldierNum((int)GAME_DEFINE.SOLDIER_TYPE_KNIGHT), true);
				guiSoldierChange.Refresh();
			}
		}
	}
	//器械
	private void OnEquip(GUI_INPUT_INFO info, object[] arg)
	{
		// Same flow as OnInfantry, with the equipment-type constant.
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			PlayerArmy armyInfo = Role.ROLE.GetBattleProperty().GetArmy(GameGlobal.CurrentArmyID);
			
			if(armyInfo.SoldierType == (int)GAME_DEFINE.SOLDIER_TYPE_EQUIP)
			{
				//兵种未变化
				this.Hiden();
				GUIArmyDetail guiArmyDetail = m_cGUIMgr.GetGUIArmyDetail();
				guiArmyDetail.Show();
			}else{
				//其他兵种,跳转到选兵数量界面
				this.Hiden();
				
				Hero hero = Role.ROLE.GetHeroProperty().GetHero(armyInfo.ArmyHeroID);
				GUIArmyDetailChangeArmyNum guiSoldierChange = m_cGUIMgr.GetGUIArmyDetailChangeArmyNum();
				guiSoldierChange.Show();
				guiSoldierChange.SetSoldierNum((int)GAME_DEFINE.SOLDIER_TYPE_EQUIP, 1, hero.Leader,
						Role.ROLE.GetBaseProperty().GetSoldierNum((int)GAME_DEFINE.SOLDIER_TYPE_EQUIP), true);
				guiSoldierChange.Refresh();
			}
		}
	}
}
