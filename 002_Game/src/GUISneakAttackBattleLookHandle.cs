/*
 * Handles the reply for viewing a sneak attack the player suffered. Because the local player was
 * the defender, it swaps the sides. It hides the loading overlay, passes the packet to
 * BattleHandle with the battle-look window, and switches scenes. It then fills the result window
 * with defender-side rates, an inverted win type, and defending armies as the player list.
 */
using System.Collections.Generic;

using Game.Base;

/// <summary>
/// 查看被攻击的战斗情况
/// </summary>
class GUISneakAttackBattleLookHandle : BattleHandleBase
{
    public GUISneakAttackBattleLookHandle()
        : base()
    { }

    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.SNEAK_ATTACK_SNEAK_BATTLE_LOOK;
    }

    public override bool Excute(Game.Network.Dispatch dispatch, Game.Network.PacketBase packet)
    {
        AckGUISneakAttackBattleLook sneak_battle = (AckGUISneakAttackBattleLook)packet;

		GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        GUISneakBattleLook gui5v5battle = GameManager.GetInstance().GetGUIMgr().GetGUISneakBattleLook();
        BattleHandle(packet, gui5v5battle);
        GameManager.GetInstance().GetSceneMgr().ChangeSneakBattleLook();

        GUISneakBattleLookResult gui5v5result = GameManager.GetInstance().GetGUIMgr().GetGUISneakBattleLookResult();
        // The rates are swapped compared with the attacker's view: the player gets the defence
        // loss rate and the enemy gets the attack loss rate.
        gui5v5result.FPlayerRate = ConfigTableManager.GetInstance().FPvpDefenceLossRate;
        gui5v5result.FEnemyRate = ConfigTableManager.GetInstance().FPvpAttackLossRate;
        // The win type is inverted for the defender: 1 becomes 0, and any other value becomes 1.
        gui5v5result.IWinType = sneak_battle.m_iWinType == 1 ? 0 : 1;
        // 显示战斗结果
        List<Result5v5ArmyInfo> result5v5attackarmys = new List<Result5v5ArmyInfo>();
        List<Result5v5ArmyInfo> result5v5defencearmys = new List<Result5v5ArmyInfo>();

		// Defending armies go into the player list and attacking armies go into the enemy list,
		// even though the local lists are named the other way.
		foreach (BattleArmyEx army in sneak_battle.m_lstDefenceArmys)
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

        foreach (BattleArmyEx army in sneak_battle.m_lstAttackArmys)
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
