/*
 * Simulates a battle on a grid of 5 lines by 12 columns. On each line an attack camp and a defence
 * camp advance toward each other, their front armies trade blows and die, and every step is
 * written into the shared BattleRoundRecord as a move, attack, die or fly entry for later
 * playback. The caller places armies with AddBattleArmys, sets LSeed so that the random source for
 * every skill trigger exists, and calls RunStartWar once to count armies and apply war-begin
 * skills. It then calls RunARound repeatedly until IsBattleEnd returns true. m_vecArmyNum holds
 * the living count per line and camp, drives IsBattleEnd and ReListAllArmy, and has to stay in
 * step with the grid on each death and relocation.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;

/// <summary>
/// 作战逻辑，需要raycast之类的先别的类中处理，该处理为发生战斗后的逻辑处理
/// </summary>
public class BattleLogic
{
	/// <summary>
	/// Last seed given through LSeed; only the property getter reads it.
	/// </summary>
	private long m_lSeed ; //随机种子
	/** 己方在后 敌方在前 站位的是 BattleArmyEx 没有站位的是null*/
	private BattleArmyEx[,] m_vecBattleArmyse;

	/// <summary>
	/// Random source for every SkillTrigger call in this class. It is null until LSeed is set and
	/// is replaced whenever LSeed is set again, so the seed must be assigned before RunStartWar.
	/// </summary>
	private CRandom m_cRandom ;

	/// <summary>
	/// Order in which ReListAllArmy tries destination lines: 2, 3, 1, 4, 0, starting from the
	/// centre line.
	/// </summary>
	private int[]  m_vecSeqSortPos; // 攻击排序用
	/// <summary>
	/// Order in which ReListAllArmy visits lines looking for one held by a single camp: 0, 4, 1, 3,
	/// 2.
	/// </summary>
	private int[]  m_vecReSortPos; // 攻击排序用
	/// <summary>
	/// Living army count as [line, camp]. RunStartWar allocates and fills it, each death decrements
	/// it, and ReListAllArmy rewrites it when a camp changes lines.
	/// </summary>
	private int[,] m_vecArmyNum;
	/// <summary>
	/// Per-line counter for the round limit in RunARound. It is set to 1 at start and whenever a
	/// death or an actor replacement happens on that line, and is incremented after each round the
	/// line fights.
	/// </summary>
	private int[]		m_lstBattleRound;
	/// <summary>
	/// Number of the next RunARound call: 1 after RunStartWar, then incremented once per call
	/// regardless of how many lines fought.
	/// </summary>
	public int		m_iTotalBattleRound;

	/// <summary>
	/// Per line, the camp index (0 attack, 1 defence) whose front acts in the next exchange, or -1
	/// while the opening side is not chosen yet.
	/// </summary>
	private int[] m_lstFightGroupArmyActive;
	/// <summary>
	/// Indexed by camp. A moving attack front never steps into column 8 or higher, and a moving
	/// defence front never steps into column 3 or lower.
	/// </summary>
	private int[] m_lstFightArmyMoveLimit;
	/// <summary>
	/// Indexed by camp. On top of the range check, the attack front may only strike from column 3
	/// or higher, and the defence front only from column 8 or lower.
	/// </summary>
	private int[] m_lstFightPos;
	/// <summary>
	/// 战场记录类
	/// </summary>
	private BattleRoundRecord m_cRecord ;
	/// <summary>
	/// Keeps the record sink used by every simulation method, starts with an empty grid and marks
	/// every line's opener as undecided; LSeed still has to be set before any skill can trigger.
	/// </summary>
	public BattleLogic(BattleRoundRecord record)
	{
		m_cRecord = record;
		m_vecBattleArmyse = new BattleArmyEx[5, 12];
        m_vecSeqSortPos = new int[]{2,3,1,4,0};
        m_vecReSortPos = new int[]{0,4,1,3,2};

		//** 每次波发起攻击的战争组 */
		m_lstFightGroupArmyActive = new int[5];
		m_lstFightArmyMoveLimit = new int[]{8,3}; //己方8号位，敌方1号位是位移限度
		m_lstFightPos = new int[]{3,8}; //己方大于等于4发起攻击， 敌方小于等于7发起攻击

		for(int i = 0 ; i < 5 ; ++i)
		{
			m_lstFightGroupArmyActive[i] = -1;
		}
		/** 每行战斗回合记录 （停止回合的标志） */
		m_lstBattleRound = new int[5];
	}
	
	/// <summary>
	/// Setting the seed rebuilds m_cRandom from it, discarding the previous random source and any
	/// draws already made from it.
	/// </summary>
	public long LSeed
	{
		get { return m_lSeed;}
		set { 
            m_lSeed = value;
            m_cRandom = new CRandom(m_lSeed);
        }
	}

	/// <summary>
	/// Returns the live grid array itself, so writes made through it are not reflected in
	/// m_vecArmyNum.
	/// </summary>
	public BattleArmyEx[,] VecBattleArmyse
	{
		get { return m_vecBattleArmyse;}
	}

	/// <summary>
	/// Drops every reference, including the record. Later calls to methods that touch the grid or
	/// counts throw NullReferenceException, so another battle needs a new BattleLogic.
	/// </summary>
	public void Clear()
	{
		m_cRandom = null;
		m_vecBattleArmyse = null;
		m_vecSeqSortPos = null;
		m_vecReSortPos = null;
		m_vecArmyNum = null;
		m_lstBattleRound = null;
		m_lstFightGroupArmyActive = null;
		m_lstFightArmyMoveLimit = null;
		m_lstFightPos = null;
		m_cRecord = null;
	}
	/// <summary>
	/// Call once after all armies are placed and LSeed is set. It allocates the counts, resets the
	/// total round and each line's round counter to 1, counts each placed army under its camp and
	/// applies that army's war-begin skills.
	/// </summary>
	public void RunStartWar()
	{
		m_vecArmyNum = new int[5,2];
		ReListAllArmy();
		m_iTotalBattleRound = 1 ;
		for(int i = 0 ; i < 5; ++i)
		{
			m_lstBattleRound[i] = 1;
			m_vecArmyNum[i, 0] = 0;
			m_vecArmyNum[i, 1] = 0;
			for(int k = 0; k < 12 ; ++k)
			{
				BattleArmyEx army = m_vecBattleArmyse[i, k];
				if(army != null)
				{
					// m_iCampType is used directly as the second index, so it must be 0 or 1.
					m_vecArmyNum[i, army.m_iCampType]++;
                    CalculateBattleArmyBeforeBattle(army);

				}
			}
		}
	}

    /// <summary>
    /// 开战前计算技能
    /// </summary>
    /// <param name="battleArmy"></param>
    private void CalculateBattleArmyBeforeBattle(BattleArmyEx battleArmy)
    {
        // Each nonzero skill id whose table entry targets the army itself and triggers at war
        // begin scales one stat, chosen by its affect type: damage, magic rate or move speed. The
        // result overwrites both the current and the Src value. A second such skill on the same
        // army therefore starts from the already-scaled value, and later effects that read the Src
        // value build on it.
        for (int i = 0; i < battleArmy.m_lstSkill.Length; ++i)
        {
            int iSkillID = battleArmy.m_lstSkill[i];
            // 有技能
            if (iSkillID != 0)
            {
                // A skill id with no table entry yields null, which the condition below skips.
                SkillTable cSkill = SkillTableManager.GetInstance().GetSkill(iSkillID);
                //国王大招 型技能 技能触发
                if (cSkill != null && cSkill.TargetType == (int)GAME_DEFINE.SKILL_TARGET_TYPE_ARMY
                    && GameLogicManager.SkillTrigger(iSkillID, (int)GAME_DEFINE.SKILL_USETIME_TYPE_WAR_BEGIN, battleArmy.m_iTypeID, battleArmy.m_iINT, battleArmy.m_iSTR, battleArmy.m_iLED, m_cRandom, 0))
                {
                    if (cSkill.AffectType == (int)GAME_DEFINE.SKILL_AFFECT_TYPE_DAMAGE)
                    {
                        float InitDamage = battleArmy.m_fSrcDamage;
                        float EndDamage = GameLogicManager.GetSkillEffect(InitDamage, iSkillID, battleArmy.m_iSTR, battleArmy.m_iINT, battleArmy.m_iLED);
                        battleArmy.m_fDamage = EndDamage;
                        battleArmy.m_fSrcDamage = EndDamage;
                    }
                    else if (cSkill.AffectType == (int)GAME_DEFINE.SKILL_AFFECT_TYPE_MAGIC)
                    {
                        float EndMagicRate = GameLogicManager.GetSkillEffect(battleArmy.m_fSrcMagicRate, iSkillID, battleArmy.m_iSTR, battleArmy.m_iINT, battleArmy.m_iLED);
                        battleArmy.m_fMagicRate = EndMagicRate;
                        battleArmy.m_fSrcMagicRate = EndMagicRate;
                    }
                    else if (cSkill.AffectType == (int)GAME_DEFINE.SKILL_AFFECT_TYPE_MOVESPEED)
                    {
                        float EndSpeed = GameLogicManager.GetSkillEffect(battleArmy.m_fSrcSpeed, iSkillID, battleArmy.m_iSTR, battleArmy.m_iINT, battleArmy.m_iLED);
                        battleArmy.m_fSpeed = EndSpeed;
                        battleArmy.m_fSrcSpeed = EndSpeed;
                    }
                }
            }
        }
    }

	/// <summary>
	/// 每行的战斗中是否有两种阵营都存在 
	/// </summary>
	/// <returns></returns>
	public bool IsBattleEnd()
	{
		// Returns true when no line holds both camps and every non-empty line belongs to the same
		// camp. winner becomes 1 if only camp 0 remains, 2 if only camp 1 remains, and stays 0 if
		// every line is empty. Example: counts (3,0), (0,0), (2,0) give true with winner 1, while
		// (3,0), (0,2) give false because each camp still holds a line. Needs the counts built by
		// RunStartWar.
		bool result = true  ;
		int winner = 0 ;
		for(int i = 0 ; (i < 5) && result ; ++i)
		{
			// Empty lines neither decide nor block the result.
			if(m_vecArmyNum[i,0] == 0 && m_vecArmyNum[i,1] == 0)
			{
				//场上同一阵营的兵种都死光了 播放这阵营长的gif 或者直接播放处理结果
				continue;
			}
			// Both camps alive on one line means fighting goes on, whatever the other lines hold.
			if(m_vecArmyNum[i,0] != 0 && m_vecArmyNum[i,1] != 0)
			{
				result = false ;
				break;
			}
			else if(m_vecArmyNum[i,0] == 0)
			{
				if(winner == 0)
				{
					winner = 2;
				}
				else if(winner != 2)
				{
					result = false;
					break;
				}
			}
			else if(m_vecArmyNum[i,1] == 0)
			{
				if(winner == 0)
				{
					winner = 1;
				}
				else if(winner != 1)
				{
					result = false;
					break;
				}
			}
		}
		//特别注意
		//当有3个大阵营为0  只剩同一个大阵营的兵种存在 的时候		
		//播放战斗动画
		if(result )
		{
			UnityEngine.Debug.Log("---------------------------BATTLE END "  +winner + " WIN---------------------------------");
			for(int i = 0 ; i < 5 ; ++i)
			{
				for(int armyIdx = 0 ; armyIdx < 12 ; ++armyIdx)
				{
					BattleArmyEx army = m_vecBattleArmyse[i, armyIdx];
					if(army == null)
					{
						continue;
					}
				}
			}
			// 战斗结束 
		}
		return result;
	}
	
	
	/// <summary>
    /// 每行之间的战斗 并非第一波的兵走到配合攻击位置   都会发起攻击 
	/// </summary>
	public void RunARound( )
	{
		// Plays one round on every line. ReListAllArmy first regroups lines left to a single camp.
		// Then, on each line, the attack front (the highest-column attack army) and the defence
		// front (the lowest-column defence army) take two exchanges: the first by the side chosen
		// by INT, the second by the other side. In an exchange the acting front strikes if the
		// target is in range and it stands in its strike zone; otherwise it advances and strikes
		// if the move brings it into reach. Lines missing a front on either side are skipped
		// without advancing their round counter.
		ReListAllArmy();
		// 对每行的战斗来说
		for (int per = 0; per < 5; ++per)
		{
			// 实时存双方主将的队列
			BattleArmyEx[] armyEx = new BattleArmyEx[2];
			// 结束该轮战斗
			if(m_vecArmyNum[per,0] == 0 && m_vecArmyNum[per, 1] == 0)
			{
				// 该行战斗回合停止
				continue;
			}
			// 从0-12找到战斗信息 开始战斗   
			// 战斗开始时调用RelistAllArmy() 重新对队列重排记录
			for(int nPendingLoop = 11 ; nPendingLoop >= 0  ; --nPendingLoop)
			{
				// Scanning from column 11 downward finds the attack camp's front, the army nearest
				// the defenders.
				BattleArmyEx ex = m_vecBattleArmyse[per,nPendingLoop];
				if(ex != null && ex.m_iCampType == (int)BATTLE_DEFINE.BATTLE_POSITION_TYPE_ATTACK)
				{
					armyEx[0]= ex;
					break;
				}
			}
			for(int nPendingLoop = 0 ; nPendingLoop < 12; ++nPendingLoop)
			{
				// Scanning from column 0 upward finds the defence camp's front.
				BattleArmyEx ex = m_vecBattleArmyse[per,nPendingLoop];
				if(ex != null && ex.m_iCampType == (int)BATTLE_DEFINE.BATTLE_POSITION_TYPE_DEFENCE)
				{
					armyEx[1] = ex;
					break;
				}
			}
			// 发现没有 没发现但不符合结束回合循环条件
			if(armyEx[0] == null  || armyEx[1] == null)
			{
				//出错了..
				continue;
			}
			m_lstFightGroupArmyActive[per] = -1;//每一行刚开始时, 还没死兵 ,此时将发起攻击的阵营设定为对象并不存在的值
			// 一行之间的战斗 ---每发生一次战斗是一个攻击回合 
			for(int replyCount = 0 ; replyCount < 2 ; replyCount++)
			{
				//每行的士兵刚开始站位的阵营 以智力判断初始攻击先后顺序   	
				if(m_lstFightGroupArmyActive[per] == -1)
				{
					// 之前该行没有发起过进攻
					// Index 0 is the attack camp and index 1 is the defence camp, matching armyEx,
					// so XOR with 1 gives the opponent.
					m_lstFightGroupArmyActive[per] = armyEx[0].m_iINT >= armyEx[1].m_iINT ? (int)BATTLE_DEFINE.BATTLE_POSITION_TYPE_ATTACK : (int)BATTLE_DEFINE.BATTLE_POSITION_TYPE_DEFENCE;
				}
				// 本次攻击的发起和被攻击的对象（每个回合可能会交替变换）
				BattleArmyEx battleArmyInfo = armyEx[m_lstFightGroupArmyActive[per]];
				// On the first exchange the front with the higher INT acts, and ties go to the
				// attack front: INT 50 against 50 lets the attack front strike first.
				BattleArmyEx cTargetInfo = armyEx[m_lstFightGroupArmyActive[per]^1];
				SoldierTable cSoldierInfo = SoldierTableManager.GetInstance().GetSoldier(battleArmyInfo.m_iTypeID);
				SoldierTable cTargetSoldierInfo = SoldierTableManager.GetInstance().GetSoldier(cTargetInfo.m_iTypeID);
				// Distance counts columns along the line only; an attack front at 5 and a defence
				// front at 7 are 2 apart.
				float fDistance = Mathf.Abs(battleArmyInfo.m_cPos.y - cTargetInfo.m_cPos.y);
				//死兵攻击前没有被清除，补清干净...
				if(battleArmyInfo.m_fHp <= 0)
				{
					// If the chosen actor has no HP left, the search walks back from its column
					// against its movement direction m_iSeqDir. The first occupied cell becomes
					// the new actor, distance is recomputed for it, and the line's round counter
					// restarts.
					int iTryLoop = (int)battleArmyInfo.m_cPos.y - battleArmyInfo.m_iSeqDir;
					//这里矫正每行发起攻击的king 为场上存在活着的士兵
					for(; iTryLoop < 12 && iTryLoop >= 0 ; iTryLoop -= battleArmyInfo.m_iSeqDir)
					{
						if (m_vecBattleArmyse[per,iTryLoop] != null)
						{
							battleArmyInfo = m_vecBattleArmyse[per,iTryLoop];
							cSoldierInfo = SoldierTableManager.GetInstance().GetSoldier(battleArmyInfo.m_iTypeID);
							fDistance = Mathf.Abs(battleArmyInfo.m_cPos.y - cTargetInfo.m_cPos.y);
							m_lstBattleRound[per] = 1;
							break;
						}
					}
				}
				// 都死光了
				if(battleArmyInfo.m_fHp <= 0)
				{
					// No living replacement was found, so this line's remaining exchanges for the
					// round are skipped.
					break; 
				}
				//技能处理点2：在战斗中影响base数据型技能
				//虽然算法复杂度为n^2... 但是基本上也就这个N才3
				for(int Idx1 = 0 ;Idx1 <= (int)BATTLE_DEFINE.BATTLE_POSITION_TYPE_DEFENCE;Idx1++)
				{

					// Both fronts are checked. An enemy-targeted magic skill that triggers at
					// round begin sets the opponent's current magic rate from that opponent's Src
					// rate, so repeated triggers do not compound.
					BattleArmyEx AttackArmy = armyEx[Idx1];
					BattleArmyEx DefenceArmy= armyEx[Idx1^1];
					for(int SkillIdx = 0;SkillIdx < AttackArmy.m_lstSkill.Length;SkillIdx++)
					{
						int iSkillID = AttackArmy.m_lstSkill[SkillIdx];
						if(iSkillID != 0)
						{
							SkillTable cSkill = SkillTableManager.GetInstance().GetSkill(iSkillID);
							if(cSkill.TargetType == (int)GAME_DEFINE.SKILL_TARGET_TYPE_ENEMY && cSkill.AffectType == (int)GAME_DEFINE.SKILL_AFFECT_TYPE_MAGIC)
							{
								bool result = GameLogicManager.SkillTrigger(iSkillID, (int)GAME_DEFINE.SKILL_USETIME_TYPE_WAR_ROUND_BEGIN, AttackArmy.m_iTypeID, AttackArmy.m_iINT, AttackArmy.m_iSTR, AttackArmy.m_iLED, m_cRandom,0);
								if(result)
								{
									float InitMagicRate = DefenceArmy.m_fSrcMagicRate;
									float EndMagicRate = GameLogicManager.GetSkillEffect(InitMagicRate, iSkillID, AttackArmy.m_iSTR, AttackArmy.m_iINT, AttackArmy.m_iLED);
									DefenceArmy.m_fMagicRate = EndMagicRate;
								}
																
							}
						}
					}
				}
				//当攻击者在战斗范围内的时候  发起攻击 
				bool checkRange = (m_lstFightGroupArmyActive[per] == (int)BATTLE_DEFINE.BATTLE_POSITION_TYPE_ATTACK) ? (battleArmyInfo.m_cPos.y >= m_lstFightPos[(int)BATTLE_DEFINE.BATTLE_POSITION_TYPE_ATTACK]) : (battleArmyInfo.m_cPos.y <= m_lstFightPos[(int)BATTLE_DEFINE.BATTLE_POSITION_TYPE_DEFENCE]);
				// Strikes without moving only when the range covers the distance and the actor
				// stands in its camp's strike zone from m_lstFightPos.
				if(battleArmyInfo.m_fRange >= fDistance && checkRange)
				{
					// Damage pipeline: base damage, at most one attack skill, defence and type
					// scaling, a floor of the attacker's troop count, at most one defence skill,
					// and finally a floor of 10 unless a defence skill fired.
					float attDamage = battleArmyInfo.m_fDamage ; // 当前攻击士兵的击杀
					int isAttSkill = 0; // 是否攻击技能
					int isDefSkill = 0; // 是否防御技能 
					foreach(int iSkillId in battleArmyInfo.m_lstSkill)
					{
						if(iSkillId != 0)
						{
							SkillTable cSkill = SkillTableManager.GetInstance().GetSkill(iSkillId);
							// triggeringSkillPre  加成伤害技能
							if(cSkill.AffectType == (int)GAME_DEFINE.SKILL_AFFECT_TYPE_MAGIC_DAMAGE)
							{
								//保证战斗神技只触发一个
								//技能触发 
								bool result = GameLogicManager.SkillTrigger(iSkillId,(int)GAME_DEFINE.SKILL_USETIME_TYPE_WAR_ATTACK, battleArmyInfo.m_iTypeID, battleArmyInfo.m_iINT
								, battleArmyInfo.m_iSTR, battleArmyInfo.m_iLED, m_cRandom, battleArmyInfo.m_fMagicRate);
								// The first triggering damage skill scales the damage and ends the
								// scan, so skills later in the list are not tried. This trigger
								// also receives the actor's current magic rate.
								if(result)
								{
									isAttSkill = iSkillId;
									float EndEffect = GameLogicManager.GetSkillEffect(attDamage, iSkillId, battleArmyInfo.m_iSTR, battleArmyInfo.m_iINT, battleArmyInfo.m_iLED);	
									attDamage = EndEffect;
									break;
								}
							}
                            // triggeringSkillPre  HurtLeft技能  对同路兵造成的攻击
							if(cSkill.AffectType == (int)GAME_DEFINE.SKILL_AFFECT_TYPE_FINAL_DAMAGE)
							{
								//保证战斗神技只触发一个
								//技能触发 
								bool result = GameLogicManager.SkillTrigger(iSkillId, (int)GAME_DEFINE.SKILL_USETIME_TYPE_WAR_ATTACK, battleArmyInfo.m_iTypeID, battleArmyInfo.m_iINT, battleArmyInfo.m_iSTR, battleArmyInfo.m_iLED, m_cRandom,0);

								if(result)
								{
									isAttSkill = iSkillId;
									float EndEffect = GameLogicManager.GetSkillEffect(attDamage, iSkillId, battleArmyInfo.m_iSTR, battleArmyInfo.m_iINT, battleArmyInfo.m_iLED);
									attDamage = EndEffect;
									break;
								}
							}
                            // triggeringSkillPre SKILLAFFECT_FREEZE技能  瞬杀掉对手的兵
							if(cSkill.AffectType == (int)GAME_DEFINE.SKILL_AFFECT_TYPE_TARGET_HP)
							{
								//技能触发 
								bool result = GameLogicManager.SkillTrigger(iSkillId, (int)GAME_DEFINE.SKILL_USETIME_TYPE_WAR_ATTACK, battleArmyInfo.m_iTypeID, battleArmyInfo.m_iINT, battleArmyInfo.m_iSTR, battleArmyInfo.m_iLED, m_cRandom,0);

								if(result)
								{
									isAttSkill = iSkillId;
									// Damage comes from the target's full starting strength (unit
									// HP times the original troop count), not from its remaining
									// HP.
									attDamage = GameLogicManager.GetSkillEffect(cTargetInfo.m_fUnitHp * cTargetInfo.m_fSrcNum, iSkillId, battleArmyInfo.m_iSTR, battleArmyInfo.m_iINT, battleArmyInfo.m_iLED); // 以对方全部兵力计算伤害
								}
								// Unlike the other kinds, reaching a target-HP skill ends the scan
								// whether or not it triggers, so skills listed after it are never
								// tried in that attack.
								break;
							}
						}
					}
					//瞬杀技能的伤害不再计算克制关系
					if(isAttSkill == 0 || SkillTableManager.GetInstance().GetSkill(isAttSkill).AffectType != (int)GAME_DEFINE.SKILL_AFFECT_TYPE_TARGET_HP)
					{
						// 获取士兵克制关系
						float typeResult = SoldierTableManager.GetInstance().GetSoldierTypeRatio(cSoldierInfo.Type,cTargetSoldierInfo.Type);
						// 单兵伤害 = 单兵攻击 * 目标单兵防御系数 * 兵种克制关系
						//伤害计算
						attDamage = attDamage * (float)System.Math.Pow(ConfigTableManager.GetInstance().IRatio_Param, cTargetInfo.m_fDefence) * typeResult;
					}
					// Unless a target-HP skill fired, the damage was just scaled as damage ×
					// IRatio_Param^defence × type ratio. For example, with a parameter of 0.9,
					// defence 2 and ratio 1.5, 100 becomes 121.5. The attacker's current troop
					// count then acts as a floor: 40 troops with a computed 25 deal 40.
					if(attDamage < battleArmyInfo.m_fNum)
					{
						attDamage = battleArmyInfo.m_fNum;
					}
					// 攻击到对方防御技能处理
					// triggeringSkillPre  防御技能
					foreach(int iSkillId in cTargetInfo.m_lstSkill)
					{
						// Only the target's first triggering defence skill applies. A hurt or
						// magic-hurt skill rescales the damage but never below 10, and an avoid
						// skill cancels it to 0.
						if(iSkillId != 0)
						{
							SkillTable cSkill = SkillTableManager.GetInstance().GetSkill(iSkillId);
							//skillMagicRate
							if(cSkill.AffectType == (int)GAME_DEFINE.SKILL_AFFECT_TYPE_MAGIC_HURT)
							{
								// The magic-hurt trigger receives the target's current magic rate,
								// which round-begin enemy skills may have changed this round.
								float MagicRate = cTargetInfo.m_fMagicRate;
								//技能触发
								bool result = GameLogicManager.SkillTrigger(iSkillId, (int)GAME_DEFINE.SKILL_USETIME_TYPE_WAR_HURT, cTargetInfo.m_iTypeID, cTargetInfo.m_iINT, cTargetInfo.m_iSTR, cTargetInfo.m_iLED, m_cRandom,MagicRate);
								if(result)
								{
									isDefSkill = iSkillId;
									float EndDeffect = GameLogicManager.GetSkillEffect(attDamage, iSkillId, cTargetInfo.m_iSTR, cTargetInfo.m_iINT, cTargetInfo.m_iLED);
									attDamage = EndDeffect < 10 ? 10 : EndDeffect;
									break;
								}
							}
							if(cSkill.AffectType == (int)GAME_DEFINE.SKILL_AFFECT_TYPE_HURT)
							{
								//保证战斗神技只触发一个
								//技能触发
								bool result = GameLogicManager.SkillTrigger(iSkillId, (int)GAME_DEFINE.SKILL_USETIME_TYPE_WAR_HURT, cTargetInfo.m_iTypeID, cTargetInfo.m_iINT, cTargetInfo.m_iSTR, cTargetInfo.m_iLED, m_cRandom,0);
								if(result)
								{
									isDefSkill = iSkillId;
									float EndDeffect = GameLogicManager.GetSkillEffect(attDamage, iSkillId, cTargetInfo.m_iSTR, cTargetInfo.m_iINT, cTargetInfo.m_iLED);
									attDamage = EndDeffect < 10 ? 10 :EndDeffect;
									break;
								}
							}
							if(cSkill.AffectType == (int)GAME_DEFINE.SKILL_AFFECT_TYPE_AVOID_DAMAGE)
							{
								//保证战斗神技只触发一个
								//技能触发
								bool result = GameLogicManager.SkillTrigger(iSkillId, (int)GAME_DEFINE.SKILL_USETIME_TYPE_WAR_HURT, cTargetInfo.m_iTypeID, cTargetInfo.m_iINT, cTargetInfo.m_iSTR, cTargetInfo.m_iLED, m_cRandom,0);
								
								if(result)
								{
									isDefSkill = iSkillId;
									attDamage = 0;
									break;
								}
							}
						}
					}
					// The 10-point minimum applies only when no defence skill fired, so an avoid
					// skill is the only way an attack deals 0.
					if(isDefSkill == 0)
					{
						attDamage = attDamage < 10 ? 10 : attDamage;
					}
					// 经过buff伤害计算 击杀伤害
					cTargetInfo.m_fHp = cTargetInfo.m_fHp - attDamage;
					// 扣除伤害 保证兵数大于零不会出小数
					if (cTargetInfo.m_fHp < 0)
					{ 
						// Clamping HP at 0 lets the death check test for exact zero. Troops are
						// then ceil(HP / unit HP), so 250 HP at 100 per unit leaves 3.
						cTargetInfo.m_fHp = 0;
					}
					//计算剩余兵数
					//采用ceil 而不采用round更好点
					cTargetInfo.m_fNum = Mathf.CeilToInt(cTargetInfo.m_fHp / cTargetInfo.m_fUnitHp);
					// 每次攻击只要兵没死读战报
					m_cRecord.AddAttackRecord(per ,    // 行
									 replyCount,     // 回合
									 battleArmyInfo.m_lID ,   // 主动攻击者id
									 battleArmyInfo.m_iCampType  ,      //主动方阵营
									 cTargetInfo.m_lID , //被攻击者ID
									 isAttSkill,      //主动方触发技能
									 isDefSkill,      //被动方触发技能
										 (int)attDamage);  //被动伤害技能
					// 该次战斗结果是被动方兵死光了 
					if(cTargetInfo.m_fHp == 0)
					{
						//清掉被死光了的士兵
						m_vecBattleArmyse[(int)cTargetInfo.m_cPos.x, (int)cTargetInfo.m_cPos.y] = null;
						//更新兵种数
						//相对应的两数组各减小
						m_vecArmyNum[per, cTargetInfo.m_iCampType]--;
						// 由此 该行某阵亡 机制已结束，清理资料，回合数清0.大回合之前操作..
						m_cRecord.AddDieRecord(per ,    // 行
							    replyCount,     // 回合
							    cTargetInfo.m_lID , //被攻击者ID
							    cTargetInfo.m_iCampType );      //被动方阵营

						// A death restarts the line's round counter, so the round limit only
						// counts rounds without deaths.
						m_lstBattleRound[per] = 1;
					}
				
				}
				else
				{
					// Out of reach: the actor advances first and may still strike within the same
					// exchange.
					int iMoveCount = 0;// 移动轮次
					// 当前行攻击方移动 
					int limitPos = m_lstFightArmyMoveLimit[m_lstFightGroupArmyActive[per]];
					//战斗范围[3,8]
					//己方发起攻击的位置
					//敌方发起攻击的位置 
					
					// 是否到达对面攻击范围
					int playerGo = (int)(battleArmyInfo.m_cPos.y + battleArmyInfo.m_iSeqDir);
					//推进地面的敌军不应该移动 保证移动速度float而不是int速度为0至少会推进
					float maxMovePos = 0;// 走一格算1
					// Each pass moves one column and stops at the camp's move limit or at the
					// first occupied cell. Fractional speed rounds up: speed 1.5 allows passes at
					// 0 and 1, so two columns. Example: an attack front at 4 with speed 2 and
					// columns 5 and 6 free ends at 6; with 6 occupied it ends at 5.
					while(maxMovePos < battleArmyInfo.m_fSpeed)
					{
						if (m_lstFightGroupArmyActive[per] == (int)BATTLE_DEFINE.BATTLE_POSITION_TYPE_ATTACK)
						{
							if (playerGo >= limitPos)
							{
								break;
							}
						}
						else if (playerGo <= limitPos)
						{
							break;
						}

						// Any occupant blocks, whether friend or foe, so a front cannot pass
						// through the opposing front.
						if (m_vecBattleArmyse[per,(int)playerGo] != null)
						{
							break;
						}

						++iMoveCount;
						++maxMovePos;
						playerGo += (int)battleArmyInfo.m_iSeqDir;
					}

					//对本兵所在的格子赋NULL 并且重新给定判断格子给成员赋值 并且相应修改其本身成员变量				

					BattlePositionTable cBPtable = SoldierTableManager.GetInstance().GetBattlePosition();

					// The row is taken from the army's own position. Clearing the old cell before
					// writing the new one means a zero-step move leaves the army in place instead
					// of emptying its cell. A move record is written even when no step was taken.
					int sy = (int)battleArmyInfo.m_cPos.x; //数组横坐标
                    int newy = (int)(battleArmyInfo.m_cPos.y + battleArmyInfo.m_iSeqDir * iMoveCount);
					int lasty = (int)battleArmyInfo.m_cPos.y;
					m_vecBattleArmyse[sy, lasty] = null;
					m_vecBattleArmyse[sy, newy] = battleArmyInfo;
					battleArmyInfo.m_cPos = new UnityEngine.Vector2(sy,newy);
					//战斗位移记录 （表现上会忽略此类数据..）
					m_cRecord.AddMoveRecord(per, replyCount , battleArmyInfo.m_lID , battleArmyInfo.m_iCampType ,  //移动者 行号 回合 id 阵营 
					                        cTargetInfo.m_lID ,												  //将会在攻击回合中受到影响的目标id
					                        sy, newy);   
					// 当前位置攻击是否在范围内
					// triggeringSkillPre
					checkRange = (m_lstFightGroupArmyActive[per] == (int)BATTLE_DEFINE.BATTLE_POSITION_TYPE_ATTACK) ? (battleArmyInfo.m_cPos.y >= m_lstFightPos[(int)BATTLE_DEFINE.BATTLE_POSITION_TYPE_ATTACK]) : (battleArmyInfo.m_cPos.y <= m_lstFightPos[(int)BATTLE_DEFINE.BATTLE_POSITION_TYPE_DEFENCE]);
					// Range and strike zone are rechecked from the new column; the attack below
					// repeats the same damage pipeline as the in-place strike.
					fDistance = Mathf.Abs(battleArmyInfo.m_cPos.y - cTargetInfo.m_cPos.y);
					// 当动方精准攻击到敌人 
					if(battleArmyInfo.m_fRange >= fDistance && checkRange)
					{
						float attDamage = battleArmyInfo.m_fDamage ; // 当前攻击士兵的击杀
						int isAttSkill = 0; // 是否攻击技能
						int isDefSkill = 0; // 是否防御技能 
						// 攻击技能处理
						foreach(int iSkillId in battleArmyInfo.m_lstSkill)
						{
							if(iSkillId != 0)
							{
								SkillTable cSkill = SkillTableManager.GetInstance().GetSkill(iSkillId);
								// triggeringSkillPre
								if(cSkill.AffectType == (int)GAME_DEFINE.SKILL_AFFECT_TYPE_MAGIC_DAMAGE)
								{
                                    //保证战斗神技只触发一个
									//技能触发
									bool result = GameLogicManager.SkillTrigger(iSkillId, (int)GAME_DEFINE.SKILL_USETIME_TYPE_WAR_ATTACK, battleArmyInfo.m_iTypeID, battleArmyInfo.m_iINT, battleArmyInfo.m_iSTR, battleArmyInfo.m_iLED, m_cRandom, battleArmyInfo.m_fMagicRate);
									if(result)
									{
										isAttSkill = iSkillId;
										float EndEffect = GameLogicManager.GetSkillEffect(attDamage, iSkillId, battleArmyInfo.m_iSTR, battleArmyInfo.m_iINT, battleArmyInfo.m_iLED);
										attDamage = EndEffect;
										break;
									}
								}
								if(cSkill.AffectType == (int)GAME_DEFINE.SKILL_AFFECT_TYPE_FINAL_DAMAGE)
								{
									//保证战斗神技只触发一个
									//技能触发
									bool result = GameLogicManager.SkillTrigger(iSkillId, (int)GAME_DEFINE.SKILL_USETIME_TYPE_WAR_ATTACK, battleArmyInfo.m_iTypeID, battleArmyInfo.m_iINT, battleArmyInfo.m_iSTR, battleArmyInfo.m_iLED, m_cRandom,0);
									if(result)
									{
										isAttSkill = iSkillId;
										float EndEffect = GameLogicManager.GetSkillEffect(attDamage, iSkillId, battleArmyInfo.m_iSTR, battleArmyInfo.m_iINT, battleArmyInfo.m_iLED);
										attDamage = EndEffect;
										break;
									}
								}
								if(cSkill.AffectType == (int)GAME_DEFINE.SKILL_AFFECT_TYPE_TARGET_HP)
								{
									//技能触发
									bool result = GameLogicManager.SkillTrigger(iSkillId, (int)GAME_DEFINE.SKILL_USETIME_TYPE_WAR_ATTACK, battleArmyInfo.m_iTypeID, battleArmyInfo.m_iINT, battleArmyInfo.m_iSTR, battleArmyInfo.m_iLED, m_cRandom,0);

									if(result)
									{
										isAttSkill = iSkillId;
										attDamage = GameLogicManager.GetSkillEffect(cTargetInfo.m_fUnitHp * cTargetInfo.m_fSrcNum, iSkillId, battleArmyInfo.m_iSTR, battleArmyInfo.m_iINT, battleArmyInfo.m_iLED); // 以对方全部兵力计算伤害
									}
									break;
								}
							}
						}
						Debug.Log("attDamage = " + attDamage);
						//瞬杀技能的伤害不再计算克制关系
						if(isAttSkill == 0 || SkillTableManager.GetInstance().GetSkill(isAttSkill).AffectType != (int)GAME_DEFINE.SKILL_AFFECT_TYPE_TARGET_HP)
						{
							// 获取士兵克制关系
							float typeResult = SoldierTableManager.GetInstance().GetSoldierTypeRatio(cSoldierInfo.Type,cTargetSoldierInfo.Type);
							// 单兵伤害 = 兵/系数
							attDamage = attDamage * Mathf.Pow(ConfigTableManager.GetInstance().IRatio_Param, cTargetInfo.m_fDefence) * typeResult;
						}
						Debug.Log("attDamage = " + attDamage);
						if(attDamage < battleArmyInfo.m_fNum)
						{
							attDamage = battleArmyInfo.m_fNum;
						}
						// 攻击到对方防御技能处理
						// triggeringSkillPre
						foreach(int iSkillId in cTargetInfo.m_lstSkill)
						{
							if(iSkillId != 0)
							{
								SkillTable cSkill = SkillTableManager.GetInstance().GetSkill(iSkillId);
								if(cSkill.AffectType == (int)GAME_DEFINE.SKILL_AFFECT_TYPE_MAGIC_HURT)
								{
									float MagicRate = cTargetInfo.m_fMagicRate;
									//技能触发
									bool result = GameLogicManager.SkillTrigger(iSkillId, (int)GAME_DEFINE.SKILL_USETIME_TYPE_WAR_HURT, cTargetInfo.m_iTypeID, cTargetInfo.m_iINT, cTargetInfo.m_iSTR, cTargetInfo.m_iLED, m_cRandom,MagicRate);
									if(result)
									{
										isDefSkill = iSkillId;
										float EndDeffect = GameLogicManager.GetSkillEffect(attDamage, iSkillId, cTargetInfo.m_iSTR, cTargetInfo.m_iINT, cTargetInfo.m_iLED);
										attDamage = EndDeffect < 10 ? 10 :EndDeffect;
										break;
									}
								}
								if(cSkill.AffectType == (int)GAME_DEFINE.SKILL_AFFECT_TYPE_HURT)
								{
									//保证战斗神技只触发一个
									//技能触发
									bool result = GameLogicManager.SkillTrigger(iSkillId, (int)GAME_DEFINE.SKILL_USETIME_TYPE_WAR_HURT, cTargetInfo.m_iTypeID, cTargetInfo.m_iINT, cTargetInfo.m_iSTR, cTargetInfo.m_iLED, m_cRandom,0);
									
									if(result)
									{
										isDefSkill = iSkillId;
										float EndDeffect = GameLogicManager.GetSkillEffect(attDamage, iSkillId, cTargetInfo.m_iSTR, cTargetInfo.m_iINT, cTargetInfo.m_iLED);
										attDamage = EndDeffect < 10 ? 10 :EndDeffect;
										break;
									}
								}
								if(cSkill.AffectType == (int)GAME_DEFINE.SKILL_AFFECT_TYPE_AVOID_DAMAGE)
								{
									//保证战斗神技只触发一个
									//技能触发
									bool result = GameLogicManager.SkillTrigger(iSkillId, (int)GAME_DEFINE.SKILL_USETIME_TYPE_WAR_HURT, cTargetInfo.m_iTypeID, cTargetInfo.m_iINT, cTargetInfo.m_iSTR, cTargetInfo.m_iLED, m_cRandom,0);
									if(result)
									{
										isDefSkill = iSkillId;
										attDamage = 0;
										break;
									}
								}
							}
						}
						if(isDefSkill == 0)
						{
							attDamage = attDamage < 10 ? 10 : attDamage;
						}
						// 经过buff伤害计算 击杀伤害
						cTargetInfo.m_fHp = cTargetInfo.m_fHp - attDamage;
						// 扣除伤害 保证兵数大于零不会出小数
						if (cTargetInfo.m_fHp < 0)
						{ 
							cTargetInfo.m_fHp = 0;
						}						
						cTargetInfo.m_fNum = Mathf.CeilToInt(cTargetInfo.m_fHp / cTargetInfo.m_fUnitHp);
						// 每次攻击只要兵没死读战报
						m_cRecord.AddAttackRecord(per ,    // 行
										 replyCount,     // 回合
										 battleArmyInfo.m_lID ,   // 主动攻击者id
										 battleArmyInfo.m_iCampType  ,      //主动方阵营
										 cTargetInfo.m_lID , //被攻击者ID
										 isAttSkill,      //主动方触发技能
										 isDefSkill,      //被动方触发技能
										 (int)attDamage);  //被动伤害技能
						// 该次战斗结果是被动方兵死光了 	
						if(cTargetInfo.m_fHp == 0)
						{
							//清掉被死光了的士兵
							m_vecBattleArmyse[(int)cTargetInfo.m_cPos.x, (int)cTargetInfo.m_cPos.y] = null;
							//更新兵种数
							m_vecArmyNum[per, cTargetInfo.m_iCampType]--;
							// 由此 该行某阵亡 机制已结束，清理资料，回合数清0.大回合之前操作..
							m_cRecord.AddDieRecord(per ,    // 行
								    replyCount,     // 回合
								    cTargetInfo.m_lID , //被攻击者ID
								    cTargetInfo.m_iCampType );      //被动方阵营							
							
							// Same reset as for an in-place kill.
							m_lstBattleRound[per] = 1;
						}
					}
				}
				//修改下一次战斗的发起者
				//每次循环交换攻击方
				m_lstFightGroupArmyActive[per] ^= (int)BATTLE_DEFINE.BATTLE_POSITION_TYPE_DEFENCE;
			}
			// Cleared so the next round on this line again picks its opener by INT.
			m_lstFightGroupArmyActive[per] = -1 ;
		
			// Round limit: when a line's counter reaches 30, both current fronts are killed,
			// removed, recorded as dying in round 1, and the counter restarts. Starting from
			// RunStartWar's value of 1 with no deaths, this happens in the line's 30th round;
			// after a death it takes 29 more rounds.
			if(m_lstBattleRound[per] >= 30 )
			{
				armyEx[0].m_fHp = 0;
				armyEx[0].m_fNum = 0;
				armyEx[1].m_fHp = 0;
				armyEx[1].m_fNum = 0;
				m_vecBattleArmyse[(int)armyEx[0].m_cPos.x, (int)armyEx[0].m_cPos.y] = null;
				m_vecBattleArmyse[(int)armyEx[1].m_cPos.x, (int)armyEx[1].m_cPos.y] = null;
				m_vecArmyNum[per,0]--;
				m_vecArmyNum[per,1]--;
				// 由此 该行某阵亡 机制已结束，清理资料，回合数清0.大回合之前操作..
				m_cRecord.AddDieRecord( per ,    // 行
						    1,     // 回合
						    armyEx[0].m_lID , //被攻击者ID
						    armyEx[0].m_iCampType );      //被动方阵营
				m_cRecord.AddDieRecord( per ,    // 行
						    1,     // 回合
						    armyEx[1].m_lID , //被攻击者ID
						    armyEx[1].m_iCampType );      //被动方阵营	
				m_lstBattleRound[per] = 1;		
				m_lstFightGroupArmyActive[per] = -1 ;			

			}
			// Incremented after the limit check, so a counter reset to 1 in this round reads 2 at
			// the next check.
			m_lstBattleRound[per]++ ;
		}
		m_iTotalBattleRound++;
	}
	/// <summary>
	/// 对所有部队行列进行重新排序
	/// </summary>
	/// <returns></returns>
	private bool ReListAllArmy()
	{//处理最复杂的一种情况就是9对3
		// Regroups lines that hold only one camp. A line L, visited in m_vecReSortPos order, that
		// holds only camp o is emptied, and its armies move to the first other line T, in
		// m_vecSeqSortPos order, where only o's opponent remains. Each visited line gives up its
		// armies at most once per call. The return value is false on every path.
		for(int BattleLine = 0 ; BattleLine < 5 ; ++BattleLine) 
		{//遍历计算的顺序是2/3/1/4/0即居中开始遍历，查找是否存在兵少的一方
			int iBattleLine = m_vecReSortPos[BattleLine];
			bool enough = false;//循环标志
			for(int iCampType = 0; iCampType < 2 && enough == false;iCampType ++)
			{//遍历阵营
				//查找到某个战斗线中己方1方兵种为0 对方另一方兵种大于0使得整体战斗会结束
				//由于进攻一方都站满12个位置 所以可以找到1个战线中己方2个阵营兵总数为0
				if(m_vecArmyNum[iBattleLine, iCampType] == 0 && m_vecArmyNum[iBattleLine, (iCampType + 1) % 2] > 0)
				{
					//这时要判断其他行是否达成这个条件
					int iTryToFind = (iCampType + 1) % 2;//找到敌方另外一方兵并且没死光
					// A candidate T must be the mirror case: no army of camp o and at least one of
					// the other camp.
					for(int Idx2 = 0;Idx2 < 5 && enough == false ;++Idx2)
					{
						int BattleLineTry = m_vecSeqSortPos[Idx2];//尝试的兵前进，符合攻击站位	
						if(BattleLineTry == iBattleLine )
						{
							continue;
						}	
						if(m_vecArmyNum[BattleLineTry , iTryToFind] == 0 && m_vecArmyNum[BattleLineTry , (iTryToFind + 1) % 2] > 0)
						{//替换该战线的兵
							//符合条件 将该行兵换出来压入队列  用最简单的压栈
							System.Collections.Generic.List<BattleArmyEx> lstFlightArmy = new System.Collections.Generic.List<BattleArmyEx>();
							//需要功能判断是否都被选中去位移
							if(iTryToFind == (int)BATTLE_DEFINE.BATTLE_POSITION_TYPE_ATTACK)
							{//进攻方
								// Attack armies are collected from the highest column down, so the
								// front comes first and keeps leading after the move.
								for(int k = 11; k >= 0 ;--k)
								{
									if(m_vecBattleArmyse[iBattleLine,k]!= null)
									{
										lstFlightArmy.Add(m_vecBattleArmyse[iBattleLine,k]);
										m_vecBattleArmyse[iBattleLine,k] = null;
									}		
								}		
							}
							else
							{//防守方
								// Defence armies are collected from column 0 upward, front first.
								for(int k = 0; k < 12 ; k++)
								{
									if(m_vecBattleArmyse[iBattleLine,k]!= null)
									{
										lstFlightArmy.Add(m_vecBattleArmyse[iBattleLine,k]);
										m_vecBattleArmyse[iBattleLine,k] = null;
									}		
								}	
							}
							//重排 3-0 0-3 8-11 11-8
							if(iTryToFind == (int)BATTLE_DEFINE.BATTLE_POSITION_TYPE_ATTACK)
							{
								//重排阵营为进攻方
								for(int idx = 0 ; idx < lstFlightArmy.Count ; idx++)
								{
									BattleArmyEx temp = lstFlightArmy[idx];
									int oldposx = (int)temp.m_cPos.x;//未坐标该表前的横坐标记住
									// Attack armies fill T from column 3 downward (3, 2, 1, 0),
									// with the former front at 3. Each move writes a fly record on
									// T with round 0 and the source line.
									m_vecBattleArmyse[BattleLineTry, 3 - idx] = temp;
									temp.m_cPos.x = BattleLineTry;
									temp.m_cPos.y = 3 - idx;
									m_cRecord.AddFlyRecord(BattleLineTry, 0, temp.m_lID, temp.m_iCampType, oldposx, (int)temp.m_cPos.x, (int)temp.m_cPos.y);
									// Forgets T's opener so the next exchange there chooses it by
									// INT again.
									m_lstFightGroupArmyActive[BattleLineTry] = -1;
								}
							}
							else
							{//防守方
								for(int idx = 0 ; idx < lstFlightArmy.Count ; idx++)
								{
									BattleArmyEx temp = lstFlightArmy[idx];
									int oldposx = (int)temp.m_cPos.x;
									// Defence armies fill T from column 8 upward, with the former
									// front at 8.
									m_vecBattleArmyse[BattleLineTry, 8 + idx] = temp;
		            				temp.m_cPos.x =BattleLineTry;
									temp.m_cPos.y = 8 + idx;
									m_cRecord.AddFlyRecord(BattleLineTry, 0, temp.m_lID, temp.m_iCampType, oldposx, (int)temp.m_cPos.x, (int)temp.m_cPos.y);
									m_lstFightGroupArmyActive[BattleLineTry] = -1;
								}			
							}						
							
							enough = true;	
							// The moved camp's count is transferred: L drops to 0 and is left
							// empty, and T takes the number of armies moved.
							m_vecArmyNum[iBattleLine, iTryToFind] = 0;
							m_vecArmyNum[BattleLineTry, iTryToFind] = lstFlightArmy.Count;
						}
					}	
				}
			}	
		}
		return false;
	}



	/// <summary>
	/// Linear search of the grid by id; returns null for an unknown id or for an army already
	/// removed after dying.
	/// </summary>
	public BattleArmyEx GetBattleArmyEx(long id)
	{
		for(int battleLine = 0 ; battleLine < 5 ; ++battleLine)
		{
			for(int armyIdx = 0 ; armyIdx < 12 ; ++armyIdx)
			{
				BattleArmyEx army = m_vecBattleArmyse[battleLine, armyIdx];
				if(army == null)
				{
					continue;
				}
				if(army.m_lID == id)
				{
					return army;
				}
			}
		}
		return null;
	}

	public void AddBattleArmys(BattleArmyEx armyEx )
	{
		m_vecBattleArmyse[(int)armyEx.m_cPos.x , (int)armyEx.m_cPos.y] = armyEx;
	}


}
