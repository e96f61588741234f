/*
 * Holds the client's game formulas: building time, equipment scores, fight points for equipment,
 * heroes, armies and monster groups, soldier HP, hero search odds, speed-up item counts, chat
 * filtering, and skill effects and triggers. Every method is static and reads its constants from
 * ConfigTableManager and other table singletons, and hero data from Role.ROLE, so those tables
 * must be loaded before any call. Star-level growth flows from the four GetItemLevelUpValue
 * methods into the equipment and army fight-point methods. GetSkillEffect feeds the admin hero's
 * skills into building time.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

using Game.Base;


public class GameLogicManager
{

	/// <summary>
	/// 计算造成的建筑耗时
	/// </summary>
	public static double CalCulateBuildingTime(int buildTableID,long[] buildingHeroList,long adminHero)
	{
		// Stays 0 unless at least one hero id is nonzero, so an empty or all-zero hero list gives
		// 0 before any admin skill is applied.
		float actualTime = 0;
		
		long needTime = BuildTableManager.GetInstance().GetBuild(buildTableID).LevelTime;
		float buildSpeed = ConfigTableManager.GetInstance().FBuildSpeed;
		float buildHeroSpeed = ConfigTableManager.GetInstance().FBuildHeroSpeed;
		
		int intelligence = 0;
		
		//先计算相关英雄的智力总和
		for(int i = 0;i < buildingHeroList.Length;i++)
		{
			//有武将执行建筑工作
			if(buildingHeroList[i] != 0)
			{
				Hero hero = Role.ROLE.GetHeroProperty().GetHero(buildingHeroList[i]);
				// Each hero counts at least IHeroBuildingThreshold, so a hero below the threshold
				// still adds the threshold value to the sum.
				if(hero.Intelligence < ConfigTableManager.GetInstance().IHeroBuildingThreshold)
				{
					intelligence += ConfigTableManager.GetInstance().IHeroBuildingThreshold;
				}
				else
				{
					intelligence += hero.Intelligence;
				}
				
				
			}
		}
		
		if(intelligence > 0)
		{
			// Example: LevelTime 600, FBuildSpeed 1, FBuildHeroSpeed 0.01 and total intelligence
			// 100 give 600 / (1 + 1) = 300.
			actualTime = needTime / (buildSpeed + buildHeroSpeed * intelligence);
		}
		
		//再计算总管是否有效果
		if(adminHero != 0)
		{
			Hero hero = Role.ROLE.GetHeroProperty().GetHero(adminHero);
			// Every building skill of the admin hero (AffectType 8) is applied in turn, so with
			// several such skills each one works on the time left by the one before.
			for(int i = 0;i < hero.Skills.Length;i++)
			{
				if(hero.Skills[i] != 0)
				{
					SkillTable skill = SkillTableManager.GetInstance().GetSkill(hero.Skills[i]);
					//建筑类技能
					if(skill.AffectType == 8)
					{
						actualTime = GetSkillEffect(actualTime,hero.Skills[i],hero.Strength,hero.Intelligence,hero.Leader);
					}
				}
			}
		}
		
		return actualTime;
	}
	
	
	
	/// <summary>
	/// 计算装备战斗力
	/// </summary>
	public static float CalCulaEquipFightPoint(ItemBase item)
	{
		float fightPoint = 0.0f;
		// A null item scores 0, so callers can pass an empty equipment slot.
		if(item != null)
		{
			float rateA = ConfigTableManager.GetInstance().FFightPointRateA;
			float rateB = ConfigTableManager.GetInstance().FFightPointRateB;
			
			int damage = GetItemLevelUpValueDamage(item.IDamageOffset,item.StarLevel);
			int hp = GetItemLevelUpValueHp(item.IHpOffset,item.StarLevel);
			
			int str = GetItemLevelUpValueSTR(item.Strength,item.StarLevel);
			int intTrans = GetItemLevelUpValueINT(item.Intelligence,item.StarLevel);
			
			// Damage counts times rateA and HP times rateB, and strength and intelligence each add
			// that many percent of damage, weighted by rateA. Example: damage 100, hp 200, str 10,
			// int 5, rateA 1 and rateB 0.5 give 100 + 100 + 10 + 5 = 215.
			fightPoint = damage * rateA + hp * rateB + str * damage * 0.01f * rateA + intTrans * damage * 0.01f * rateA;
		}
		
		return fightPoint;
	}
	
	public static int CalcEquipScore(ItemBase item)
	{
		int iRetScore = 0;
		if(item != null)
		{
			// The base score is the gearscore row for the item's level, indexed by star level, so
			// StarLevel must lie within IStartLv.
			GearscoreTable gearTable = GearscoreTableManager.GetInstance().GetTable(item.Level);
			iRetScore = gearTable.IStartLv[item.StarLevel];
			
			// Items with TableID above 59000 get 20% more, truncated: 100 becomes 120 and 7
			// becomes 8.
			if(item.TableID > 59000)
			{
				iRetScore = (int)(iRetScore * 1.2f);
			}
			
		}
		return iRetScore;
	}
	
	/// <summary>
	/// Scores the item as if it had star level nLv, without the TableID bonus. A null item or a
	/// negative nLv returns 0.
	/// </summary>
	public static int CalcEquipScore(ItemBase item,int nLv)
	{
		int iRetScore = 0;
		if(item != null && nLv >= 0)
		{
			GearscoreTable gearTable = GearscoreTableManager.GetInstance().GetTable(item.Level);
			iRetScore = gearTable.IStartLv[nLv];
		}
		return iRetScore;
	}
	
	/// <summary>
	/// Returns how much the hero's weapon score would change with item equipped: the new two-slot
	/// score minus IHeroWeaponScore. A positive value is a gain, and items other than Type 3 give
	/// 0.
	/// </summary>
	public static int CalcHeroEquipScoreItemOffset(Hero hero, ItemBase item)
	{
		if(item == null)
		{
			return 0;
		}
		
		//只计算装备
		if(item.Type != 3)
		{
			return 0;
		}
		
		int iOffset = 0;
		
		int iPreWeaponScore = hero.IHeroWeaponScore;
		
		ItemBase weaponA = hero.GetEquipItemByIndex(0);
		ItemBase weaponB = hero.GetEquipItemByIndex(1);
		
		ItemBase weaponPart1 = null;
		ItemBase weaponPart2 = null;
		
		// EquipPos 1 replaces slot 0 and any other position replaces slot 1. The other slot keeps
		// its current item, and an empty slot scores 0 through CalcEquipScore.
		if(item.EquipPos == 1)
		{
			weaponPart1 = item;
			weaponPart2 = weaponB;
		}
		else
		{
			weaponPart2 = item;
			weaponPart1 = weaponA;
		}
		
		int iWeaponScore1 = CalcEquipScore(weaponPart1);
		int iWeaponScore2 = CalcEquipScore(weaponPart2);
		
		iOffset = iWeaponScore1 + iWeaponScore2;
		return iOffset - iPreWeaponScore;
	}
	
	/// <summary>
	/// 计算装备战斗力
	/// </summary>
	public static float CalCulaEquipFightPoint(ItemTable item)
	{
		float fightPoint = 0.0f;
		if(item != null)
		{
			float rateA = ConfigTableManager.GetInstance().FFightPointRateA;
			float rateB = ConfigTableManager.GetInstance().FFightPointRateB;
			
			// Table values are used as they stand, with no star-level growth, so this gives the
			// fight point of an item before any upgrade.
			int damage = item.IDamageOffset;
			int hp = item.IHpOffset;
			
			float str = item.Strength;
			float intTrans = item.Intelligence;
			
			fightPoint = damage * rateA + hp * rateB + str * damage * 0.01f * rateA + intTrans * damage * 0.01f * rateA;
		}
		
		return fightPoint;
	}
	
	/// <summary>
	/// 计算装备战斗力
	/// </summary>
	public static float CalCulaEquipFightPoint(ItemBase item,int starLevel)
	{
		float fightPoint = 0.0f;
		{
			float rateA = ConfigTableManager.GetInstance().FFightPointRateA;
			float rateB = ConfigTableManager.GetInstance().FFightPointRateB;
			
			// The given starLevel is used in place of the item's own StarLevel, for example to
			// preview an upgrade.
			int damage = GetItemLevelUpValueDamage(item.IDamageOffset,starLevel);
			int hp = GetItemLevelUpValueHp(item.IHpOffset,starLevel);
			
			int str = GetItemLevelUpValueSTR(item.Strength,starLevel);
			int intTrans = GetItemLevelUpValueINT(item.Intelligence,starLevel);
			
			fightPoint = damage * rateA + hp * rateB + str * damage * 0.01f * rateA + intTrans * damage * 0.01f * rateA;
		}
		
		return fightPoint;
	}
	/// <summary>
	/// 计算英雄战斗力
	/// </summary>
	public static float CalCulaHeroFightPoint(Hero hero)
	{
		float fightPoint = 0.0f;
		
		float rateA = ConfigTableManager.GetInstance().FFightPointRateA;
		float rateB = ConfigTableManager.GetInstance().FFightPointRateB;
		
		ItemBase weaponA = hero.GetEquipItemByIndex(0);
		ItemBase weaponB = hero.GetEquipItemByIndex(1);
			
		float weaponATrans = CalCulaEquipFightPoint(weaponA);
		float weaponBTrans = CalCulaEquipFightPoint(weaponB);
		
		
		
		// The attribute term uses the weapons' raw IDamageOffset, not the star-raised damage that
		// goes into weaponATrans and weaponBTrans.
		int damageStage1 = weaponA != null ? weaponA.IDamageOffset : 0;
		int damageStage2 = weaponB != null ? weaponB.IDamageOffset : 0;
		
		// Only the first two entries of hero.Skills count, and a skill id with no table row adds
		// 0.
		SkillTable skillA = SkillTableManager.GetInstance().GetSkill(hero.Skills[0]);
		SkillTable skillB = SkillTableManager.GetInstance().GetSkill(hero.Skills[1]);
		int skillFightA = skillA != null ? skillA.IFightPoint : 0;
		int skillFightB = skillB != null ? skillB.IFightPoint : 0;
		// Example: intelligence 20, strength 30, raw damages 40 and 50, and rateA 1 give 50 × 100
		// × 0.01 = 50. That is added to both weapon scores and both skill fight points.
		fightPoint = weaponATrans + weaponBTrans + (((hero.Intelligence + hero.Strength)*(damageStage1 + damageStage2 + 10)*0.01f)*rateA) + (skillFightA + skillFightB);
		
		return fightPoint;
	}
	
	public static float CalCulaHeroFightPointItemOffset(Hero hero, ItemBase item)
	{
		if(item == null)
		{
			return 0.0f;
		}
		
		//只计算装备
		if(item.Type != 3)
		{
			return 0.0f;
		}
		
		float fightPoint = CalCulaHeroFightPoint(hero);
		float rateA = ConfigTableManager.GetInstance().FFightPointRateA;
		float rateB = ConfigTableManager.GetInstance().FFightPointRateB;
		
		ItemBase weaponA = hero.GetEquipItemByIndex(0);
		ItemBase weaponB = hero.GetEquipItemByIndex(1);
		
		ItemBase weaponPart1 = null;
		ItemBase weaponPart2 = null;
		
		int strOffset = 0;
		int intOffset = 0;
		
		// The hero's own Strength and Intelligence are shifted by the difference between the
		// candidate item and the item it would replace in the same slot. An empty slot counts as
		// 0.
		if(item.EquipPos == 1)
		{
			strOffset = item.Strength - (weaponA == null ? 0 : weaponA.Strength);
			intOffset = item.Intelligence - (weaponA == null ? 0 : weaponA.Intelligence);
			
			weaponPart1 = item;
			weaponPart2 = weaponB;
		}
		else
		{
			strOffset = item.Strength - (weaponB == null ? 0 : weaponB.Strength);
			intOffset = item.Intelligence - (weaponB == null ? 0 : weaponB.Intelligence);
			
			weaponPart2 = item;
			weaponPart1 = weaponA;
		}
		
		float weaponATrans = CalCulaEquipFightPoint(weaponPart1);
		float weaponBTrans = CalCulaEquipFightPoint(weaponPart2);
		
		int damageStage1 = weaponPart1 != null ? weaponPart1.IDamageOffset : 0;
		int damageStage2 = weaponPart2 != null ? weaponPart2.IDamageOffset : 0;
		SkillTable skillA = SkillTableManager.GetInstance().GetSkill(hero.Skills[0]);
		SkillTable skillB = SkillTableManager.GetInstance().GetSkill(hero.Skills[1]);
		int skillFightA = skillA != null ? skillA.IFightPoint : 0;
		int skillFightB = skillB != null ? skillB.IFightPoint : 0;
		fightPoint = weaponATrans + weaponBTrans + ((hero.Intelligence + intOffset)*(damageStage1 + damageStage2 + 10)*0.01f*rateA + (hero.Strength + strOffset)*(damageStage1 + damageStage2 + 10)*0.01f*rateA) + (skillFightA + skillFightB);
		
		// Candidate fight point minus the current one: positive means the item would raise the
		// hero's fight point.
		return fightPoint - CalCulaHeroFightPoint(hero);
	}
	
	/// <summary>
	/// 计算部队战斗力
	/// </summary>
	/// <param name="heroID">英雄id</param>
	/// <param name="soldierNum">兵的数量</param>
	/// <param name="soldierType">兵的类型</param>
	public static double CalCulaArmyFightPoint(long heroID,int soldierNum, int soldierType)
	{
		double fightPoint = 0.0f;
		
		//武将提供的攻击
		float atkHero = 0.0f;
		//武器1提供的攻击
		float atkWeapon1 = 0.0f;
		//武器2提供的攻击
		float atkWeapon2 = 0.0f;
		//兵提供的攻击
		float atkSoldier = 0.0f;
		/////////////////////////////////
		//武将天赋系数
		float heroGenius = 0.0f;
		//总体的防御
		float defenceAll = 0.0f;
		//总体的血量
		double hpAll = 0.0f;
		double hpWeapon1 = 0.0f;
		double hpWeapon2 = 0.0f;
				
		Hero hr = Role.ROLE.GetHeroProperty().GetHero(heroID);
		ItemBase weapon1 = hr.GetEquipItemByIndex(0);
		ItemBase weapon2 = hr.GetEquipItemByIndex(1);
		SoldierTable soldier = SoldierTableManager.GetInstance().GetSoldier(soldierType);
		
		int Best_Param = ConfigTableManager.GetInstance().IBest_Param;
		float Ratio_Param = ConfigTableManager.GetInstance().IRatio_Param;
		float FP_Param_HP = ConfigTableManager.GetInstance().FFP_Param_HP;
		
		if(weapon1 != null)
		{
			atkWeapon1 = GetItemLevelUpValueDamage(weapon1.IDamageOffset,weapon1.StarLevel);
			hpWeapon1 = GetItemLevelUpValueHp(weapon1.IHpOffset,weapon1.StarLevel);
		}
		if(weapon2 != null)
		{
			atkWeapon2 = GetItemLevelUpValueDamage(weapon2.IDamageOffset,weapon2.StarLevel);
			hpWeapon2 = GetItemLevelUpValueHp(weapon2.IHpOffset,weapon2.StarLevel);
		}
		

		// atkHero here is star-raised weapon damage plus the soldier's Hurt. The hero's Strength
		// goes into atkSoldier together with the soldier's Attack.
		atkHero = atkWeapon1 + atkWeapon2 + soldier.Hurt;
		
		atkSoldier = hr.Strength + soldier.Attack;
		
		// Soldier types are the values 8, 4, 2 and 1. Any other type leaves the genius bonus at 0.
		switch(soldierType)
		{
		case 8://步兵
			heroGenius = hr.GeniusInfantry;
			break;
		case 4://弓兵
			heroGenius = hr.GeniusArcher;
			break;
		case 2://骑兵
			heroGenius = hr.GeniusKnight;
			break;
		case 1://器械
			heroGenius = hr.GeniusEquip;
			break;
		}
		
		defenceAll = hr.Intelligence + soldier.Defence;
		
		// Weapon HP is scaled by FP_Param_HP and divided by the hero's Leader, then added to each
		// soldier's Hp and multiplied by the soldier count.
		hpAll = ((hpWeapon1 + hpWeapon2)*FP_Param_HP/hr.Leader + soldier.Hp) * soldierNum;
		
		double calculateResEx = atkHero * hpAll * Math.Pow(1 + heroGenius / 100f, 2);
		
		// The result is ceil(sqrt(atkHero × hpAll × (1 + genius/100)² ×
		// (1/Ratio_Param)^(atkSoldier + defenceAll) / Best_Param)). A genius of 20 multiplies the
		// inner product by 1.44, which is 1.2 on the result.
		fightPoint = Math.Sqrt(calculateResEx * Math.Pow(1 / Ratio_Param, atkSoldier + defenceAll) / Best_Param);
	
		return Math.Ceiling(fightPoint);
	}
	
	/// <summary>
	/// 计算部队血量
	/// </summary>
	/// <param name="heroID">英雄ID</param>
	public static int CalcSoldierHp(long heroID,int soldierType)
	{
		double tmpRes = 0.0f;
		
		double hpWeapon1 = 0.0f;
		double hpWeapon2 = 0.0f;
				
		Hero hr = Role.ROLE.GetHeroProperty().GetHero(heroID);
		ItemBase weapon1 = hr.GetEquipItemByIndex(0);
		ItemBase weapon2 = hr.GetEquipItemByIndex(1);
		SoldierTable soldier = SoldierTableManager.GetInstance().GetSoldier(soldierType);
		
		int Best_Param = ConfigTableManager.GetInstance().IBest_Param;
		float Ratio_Param = ConfigTableManager.GetInstance().IRatio_Param;
		float FP_Param_HP = ConfigTableManager.GetInstance().FFP_Param_HP;
		
		if(weapon1 != null)
		{
			hpWeapon1 = GetItemLevelUpValueHp(weapon1.IHpOffset,weapon1.StarLevel);
		}
		if(weapon2 != null)
		{
			hpWeapon2 = GetItemLevelUpValueHp(weapon2.IHpOffset,weapon2.StarLevel);
		}
		
		int heroGenius = 0;
		switch(soldierType)
		{
		case 8://步兵
			heroGenius = hr.GeniusInfantry;
			break;
		case 4://弓兵
			heroGenius = hr.GeniusArcher;
			break;
		case 2://骑兵
			heroGenius = hr.GeniusKnight;
			break;
		case 1://器械
			heroGenius = hr.GeniusEquip;
			break;
		}
		
		// Gives HP per soldier, not multiplied by count, and genius applies linearly here.
		// Example: weapon HP 200, FP_Param_HP 1, Leader 50, soldier Hp 100 and genius 20 give (4 +
		// 100) × 1.2 = 124.8, returned as 124.
		tmpRes = ((hpWeapon1 + hpWeapon2)*FP_Param_HP/hr.Leader + soldier.Hp) * (1 + heroGenius/100f);
		
		return (int)tmpRes;
	}
	
	public static double CalcMonsterFigthPoint(int nGroup)
	{
		MonsterGroupTable monsterGroup = MonsterTableManager.GetInstance().GetMonsterGroup(nGroup);
		double fightPoint = 0;
		
		float rateA = ConfigTableManager.GetInstance().FFightPointRateA;
		float rateB = ConfigTableManager.GetInstance().FFightPointRateB;	
		
		//武将提供的攻击
		float atkHero = 0.0f;
		//兵提供的攻击
		float atkSoldier = 0.0f;
		/////////////////////////////////
		//武将天赋系数
		float heroGenius = 0.0f;
		//总体的防御
		float defenceAll = 0.0f;
		//总体的血量
		float hpAll = 0.0f;
		
		int Best_Param = ConfigTableManager.GetInstance().IBest_Param;
		float Ratio_Param = ConfigTableManager.GetInstance().IRatio_Param;
		float FP_Param_HP = ConfigTableManager.GetInstance().FFP_Param_HP;	
		
		if(monsterGroup == null)
		{
			// A missing group is logged and scores 0.
			GameLog.Log("monsterGroup is null");
			return fightPoint;
		}
		// Slots are read in order until the first hero id of 0. LstSoldiers, LstSoldiersNum,
		// LstHeroHarm and LstHeroLife need an entry for every slot read.
		for(int i = 0;i < monsterGroup.LstHeros.Length;i++)
		{
			if(monsterGroup.LstHeros[i] == 0)
			{
				break;
			}
			
			DeployEnemyArmyInfo einfo = new DeployEnemyArmyInfo();
			einfo.soldierType = monsterGroup.LstSoldiers[i];
			einfo.soldierNum = monsterGroup.LstSoldiersNum[i];
			einfo.heroTableID = monsterGroup.LstHeros[i];
			
			HeroTable hero = HeroTableManager.GetInstance().GetHero(einfo.heroTableID);
			SoldierTable soldier = SoldierTableManager.GetInstance().GetSoldier(einfo.soldierType);
			// Monster heroes take attack and life from LstHeroHarm and LstHeroLife instead of
			// equipped weapons, and genius from HeroTable.Gift, indexed 0 to 3 for soldier types
			// 8, 4, 2 and 1.
			atkHero = monsterGroup.LstHeroHarm[i] + soldier.Hurt;
			
			atkSoldier = hero.Strength + soldier.Attack;
			
			switch(einfo.soldierType)
			{
			case 8://步兵
				heroGenius = hero.Gift[0];
				break;
			case 4://弓兵
				heroGenius = hero.Gift[1];
				break;
			case 2://骑兵
				heroGenius = hero.Gift[2];
				break;
			case 1://器械
				heroGenius = hero.Gift[3];
				break;
			}
			
			defenceAll = hero.Intelligence + soldier.Defence;
			
			hpAll = (monsterGroup.LstHeroLife[i]*FP_Param_HP/hero.Leader + soldier.Hp) * monsterGroup.LstSoldiersNum[i];
			
			double calculateResEx = atkHero * hpAll * Math.Pow(1 + heroGenius / 100f, 2);
			
			double tmpFightPoint = Math.Sqrt(calculateResEx * Math.Pow(1d / Ratio_Param, atkSoldier + defenceAll) / Best_Param);
			
			// Unit values are combined as the square root of the sum of their squares: units of 30
			// and 40 give 50. Unlike the army method, the result is not rounded up.
			fightPoint += Math.Pow(tmpFightPoint,2);
		}
		fightPoint = Math.Sqrt(fightPoint);
		return fightPoint;
		
	}

	/// <summary>
	/// time is divided by 1000, so it is taken in milliseconds, then rounded up to whole items.
	/// Example: 90000 with ISecondPerItem 60 gives 1.5, so 2 items.
	/// </summary>
	public static int CalcSpeedUpNeedItemNum(long time)
	{
		return Mathf.CeilToInt(time / 1000f / ConfigTableManager.GetInstance().ISecondPerItem);
	}
	/// <summary>
	/// 检查聊天的过滤字符串
	/// </summary>
	/// <param name="txt">聊天内容</param>
	/// <returns>BOOL</returns>
	/// <remarks>碰到不合法字符返回TRUE</remarks>
	public static bool CheckFilterTxt(string txt)
	{
		// Returns true at the first filter entry found anywhere in txt. String.Contains is ordinal
		// and case-sensitive.
		List<string> lstChatTxts = ChatFilterTableManager.GetInstance().LstChatTxts;
		string str = txt;
		foreach(string ts in lstChatTxts)
		{
			if(str.Contains(ts))
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// 替换聊天的过滤字符串
	/// </summary>
	/// <param name="txt">聊天内容</param>
	/// <returns>替换后的内容</returns>
	public static string ReplaceFilterTxt(string txt)
	{
		List<string> lstChatTxts = ChatFilterTableManager.GetInstance().LstChatTxts;
		string str = txt;
		foreach(string ts in lstChatTxts)
		{
			if(str.Contains(ts))
			{
				// Each occurrence becomes "**" whatever its length. Entries are applied in list
				// order to the text already replaced.
				str = str.Replace(ts,"**");
			}
		}
		return str;
	}
	

	public static List<int> CalcSearchHeroProbability(int nHeroIntelligence,int nPurpleHeroNum)
	{
		float purpleProb = ConfigTableManager.GetInstance().SerchHeroParam;
		
		// Only the green share depends on intelligence, as 50 / (50 + 0.2 × intelligence).
		// greenProb is then set to 64, so the blue share is always (64 − 50) / 64 = 0.21875.
		float greenProb = (50 + nHeroIntelligence * 0.2f);
		
		float opti = 50 / greenProb;
		
		greenProb = 64;
		
		float blueProb = (greenProb - 50) / greenProb;
		
		// Purple gets what is left after green, blue and nPurpleHeroNum × SerchHeroParam, floored
		// at 0. Example: intelligence 100 with no purple heroes gives 0.714, 0.219 and 0.067,
		// returned as [71, 21, 6] in green, blue, purple order; truncation can leave the sum under
		// 100.
		float blue = 1 - opti - blueProb - nPurpleHeroNum * purpleProb;
		
		float purple = blue > 0 ? blue : 0;
		
		int green = (int)(opti * 100);
		int blu = (int)(blueProb * 100);
		int purp = (int)(purple * 100);
		List<int> chance = new List<int>();
		chance.Add(green);
		chance.Add(blu);
		chance.Add(purp);
		
		
		return chance;
	}
	
	/// <summary>
	/// 获取物品属性提升后的值
	/// </summary>
	/// <param name="tmpValue">原属性值</param>
	/// <param name="level">星级等级</param>
	/// <returns></returns>
	public static int GetItemLevelUpValueSTR(int tmpValue,int level)
	{
		// Each star level i below level adds tmpValue × LstItemLevelUp[i].STRUpRatio percent,
		// always taken from the base value, so gains add up and do not compound. LstItemLevelUp
		// needs at least level entries.
		int tmpVal = tmpValue;
		for(int i = 0;i < level;i ++)
		{
			float tmpUp = tmpValue * ItemTableManager.GetInstance().LstItemLevelUp[i].STRUpRatio * 0.01f;
			// A gain strictly between 0 and 1 counts as 1, and larger gains are truncated.
			// Example: base 30 adds 1 at ratio 2 (0.6) and 3 at ratio 10; base 35 at ratio 10 adds
			// 3 (3.5).
			if(tmpUp > 0 && tmpUp < 1)
			{
				tmpVal ++;
			}
			tmpVal += (int)tmpUp;
		}
		
		return tmpVal;
	}
	
	public static int GetItemLevelUpValueINT(int tmpValue,int level)
	{
		int tmpVal = tmpValue;
		for(int i = 0;i < level;i ++)
		{
			// Same growth rule as the strength version, using INTUpRatio.
			float tmpUp = tmpValue * ItemTableManager.GetInstance().LstItemLevelUp[i].INTUpRatio * 0.01f;
			if(tmpUp > 0 && tmpUp < 1)
			{
				tmpVal ++;
			}
			tmpVal += (int)tmpUp;
		}
		
		return tmpVal;
	}
	
	public static int GetItemLevelUpValueDamage(int tmpValue,int level)
	{
		int tmpVal = tmpValue;
		for(int i = 0;i < level;i ++)
		{
			// Same growth rule as the strength version, using DamageUpRatio.
			float tmpUp = tmpValue * ItemTableManager.GetInstance().LstItemLevelUp[i].DamageUpRatio * 0.01f;
			if(tmpUp > 0 && tmpUp < 1)
			{
				tmpVal ++;
			}
			tmpVal += (int)tmpUp;
		}
		
		return tmpVal;
	}
	
	public static int GetItemLevelUpValueHp(int tmpValue,int level)
	{
		int tmpVal = tmpValue;
		for(int i = 0;i < level;i ++)
		{
			// Same growth rule as the strength version, using HpUpRatio.
			float tmpUp = tmpValue * ItemTableManager.GetInstance().LstItemLevelUp[i].HpUpRatio * 0.01f;
			if(tmpUp > 0 && tmpUp < 1)
			{
				tmpVal ++;
			}
			tmpVal += (int)tmpUp;
		}
		
		return tmpVal;
	}
	
	public static float GetSkillEffectRate(int skillID,int strength,int intelligence,int leader)
	{	
		float retVal = 0;
		//先计算技能影响武将的属性百分比
		SkillTable skill = SkillTableManager.GetInstance().GetSkill(skillID);
		
		// The raw effect is a·x² + b·x + c over LstCalArgs. CalRelate picks x: 1 intelligence, 2
		// strength, 3 leader, 4 intelligence plus strength, and any other value 0, which leaves
		// just c.
		int x = 0;
		switch(skill.CalRelate)
		{
		case 0:
			break;
		case 1:
			x = intelligence;
			break;
		case 2:
			x = strength;
			break;
		case 3:
			x = leader;
			break;
		case 4:
			x = intelligence + strength;
			break;
		}
		retVal = skill.LstCalArgs[0] * x * x + skill.LstCalArgs[1] * x + skill.LstCalArgs[2];
		
		return retVal;
	}
	
	public static float GetSkillEffect(float baseVal,int skillID,int strength,int intelligence,int leader)
	{	
		float retVal = 0;
		//先计算技能影响武将的属性百分比
		SkillTable skill = SkillTableManager.GetInstance().GetSkill(skillID);
		
		int x = 0;
		switch(skill.CalRelate)
		{
		case 0:
			break;
		case 1:
			x = intelligence;
			break;
		case 2:
			x = strength;
			break;
		case 3:
			x = leader;
			break;
		case 4:
			x = intelligence + strength;
			break;
		}
		Debug.Log("x = " + x);
		float effectValue = skill.LstCalArgs[0] * x * x + skill.LstCalArgs[1] * x + skill.LstCalArgs[2];
		Debug.Log("effectValue = " + effectValue);
		retVal = effectValue;
		//有的效果需要非百分比的生效值
		switch(skill.AffectExpr)
		{
		case 1:
			retVal = baseVal * effectValue * 0.01f;
			break;
		case 2:
			retVal = baseVal * (1 + effectValue * 0.01f);
			break;
		case 3:
			break;
		case 4:
			retVal = baseVal + effectValue;
			break;
		case 5:
			break;
		}	
		
		return retVal;
	}
	public static bool SkillTrigger(int id,int useTime,int limitType,int intelligence,int strength,int leader,
		CRandom random,float rateEx)
	{
		SkillTable skill = SkillTableManager.GetInstance().GetSkill(id);
		// A skill can fire only at its own UseTime.
		if(skill.UseTime != useTime)
		{
			return false;
		}
		// A nonzero LimitType must share at least one bit with the caller's limitType mask; 0
		// means no restriction.
		if(skill.LimitType != 0 && (limitType & skill.LimitType) == 0)
		{
			return false;
		}
		// TriggerType 1 always fires, with no random roll.
		if(skill.TriggerType == 1)
		{
			return true;
		}
		
		// Any other trigger type needs a roll, and a null random never fires.
		if(random != null)
		{
			int x = 0;
			if(skill.TriggerRelate == 1)
			{
				x = intelligence;
			}
			else if(skill.TriggerRelate == 2)
			{
				x = strength;
			}
			else if(skill.TriggerRelate == 3)
			{
				x = leader;
			}
			
			float triggerRate = 0;
			// Only TriggerExpr 1 yields a rate: a quadratic over LstTriggerArgs plus rateEx. Other
			// expressions leave the rate at 0, and x stays 0 when TriggerRelate is not 1, 2 or 3.
			switch(skill.TriggerExpr)
			{
			case 1:
				triggerRate = skill.LstTriggerArgs[0] * x * x + skill.LstTriggerArgs[1] * x + skill.LstTriggerArgs[2] + rateEx;
				break;
			case 2:
				break;
			case 3:
				break;
			}
			if(triggerRate > 100)
			{
				triggerRate = 100;
			}
			// Example: args [0, 0.5, 10], x 40 and rateEx 5 give 35, so the skill fires when
			// random.nextFloat() × 100 is below 35.
			float randVal = random.nextFloat() * 100;
			Debug.Log("Random Skill " + skill.Name + " rate = " + randVal);
			if(randVal < triggerRate)
			{
				return true;
			}
			return false;
		}
		return false;
	}

	
}
