/*
 * Handles the sneak attack result reply. It hides the loading overlay, passes the packet to
 * BattleHandle with the sneak battle window, and switches to the sneak battle scene. It copies the
 * hero experience, the looted wood, iron, food and money, the item and the honour into the field
 * reward window. It fills the result window with the attacker-side rates and the win type, and
 * clears the field protection time when the win type is 1. Finally it builds army summaries, with
 * attackers as the player side.
 */
using System.Collections.Generic;

using Game.Base;

/// <summary>
/// 偷袭挑战的结果
/// </summary>
class SneakAttackBattleInfoHandle : BattleHandleBase
{
    public SneakAttackBattleInfoHandle()
        : base()
    { }

    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.SNEAK_ATTACK_SNEAK_BATTLE_INFO;
    }

    public override bool Excute(Game.Network.Dispatch dispatch, Game.Network.PacketBase packet)
    {
        SneakAttackBattleInfo sneak_battle = (SneakAttackBattleInfo)packet;

		GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        GUISneakBattle gui5v5battle = GameManager.GetInstance().GetGUIMgr().GetGUISneakBattle();
        BattleHandle(packet, gui5v5battle);

        GameManager.GetInstance().GetSceneMgr().ChangeSneakBattle();

        GUISneakAttackFieldReward reward = GameManager.GetInstance().GetGUIMgr().GetGUISneakAttackFieldReward();
        // Hero IDs and experience are stored as parallel lists taken straight from the packet.
        reward.LstHeroID = sneak_battle.m_lstHeroID;
        reward.LstHeroExp = sneak_battle.m_lstHeroExp;
        reward.LSneakWood = sneak_battle.m_lWoodNum;
        reward.LSneakIron = sneak_battle.m_lIronNum;
        reward.LSneakFood = sneak_battle.m_lFoodNum;
        reward.LSneakMoney = sneak_battle.m_lMoneyNum;
        reward.ISneakItemNum = sneak_battle.m_iItemNum;
        reward.ISneakItemTableID = sneak_battle.m_iItemTableID;
        reward.IHonour = sneak_battle.m_iHonour;

        GUISneakBattleResult gui5v5result = GameManager.GetInstance().GetGUIMgr().GetGUISneakBattleResult();
        // The player was the attacker, so it gets the attack loss rate and the enemy gets the
        // defence loss rate. The battle-look handler mirrors this.
        gui5v5result.FPlayerRate = ConfigTableManager.GetInstance().FPvpAttackLossRate;
        gui5v5result.FEnemyRate = ConfigTableManager.GetInstance().FPvpDefenceLossRate;
        gui5v5result.IWinType = sneak_battle.m_iWinType;


        // The protection time is reset only for win type 1; other results leave it unchanged.
        if (gui5v5result.IWinType == 1)
        {
            GUISneakAttackField gui = GameManager.GetInstance().GetGUIMgr().GetGUISneakAttackField();
            gui.LProtectTime = 0;   //保护时间为0
        }

        // 显示战斗结果
        List<Result5v5ArmyInfo> result5v5attackarmys = new List<Result5v5ArmyInfo>();
        List<Result5v5ArmyInfo> result5v5defencearmys = new List<Result5v5ArmyInfo>();

		// Attacking armies fill the player list; their float soldier counts are truncated to int.
		foreach (BattleArmyEx army in sneak_battle.m_lstAttackArmys)
        {
            Result5v5ArmyInfo info = new Result5v5ArmyInfo();
            info.HeroName = army.m_strHeroName;
            info.HeroLevel = army.m_iHeroLevel;
            info.SoldierType = army.m_iTypeID;
            info.SoldierNum = (int)army.m_fNum;
            info.SoldierLeftNum = (int)army.m_fnewNum;
            result5v5attackarmys.Add(info);
        }

        gui5v5result.LstPlayerArmyInfo = result5v5attackarmys;

        foreach (BattleArmyEx army in sneak_battle.m_lstDefenceArmys)
        {
            Result5v5ArmyInfo info = new Result5v5ArmyInfo();
            info.HeroName = army.m_strHeroName;
            info.HeroLevel = army.m_iHeroLevel;
            info.SoldierType = army.m_iTypeID;
            info.SoldierNum = (int)army.m_fNum;
            info.SoldierLeftNum = (int)army.m_fnewNum;
            result5v5defencearmys.Add(info);
        }

        gui5v5result.LstEnemyArmyInfo = result5v5defencearmys;

        return true;
    }
}
