/*
 * Handles the revenge battle result reply. It hides the loading overlay, passes the packet to
 * BattleHandle with the revenge battle window, and switches to the revenge battle scene. It then
 * fills the revenge result window with the PvP attack and defence loss rates and the win type. A
 * win type of 1 also resets the protection time shown on the sneak-attack field window. Finally it
 * builds per-army summaries, with attackers on the player side and defenders on the enemy side.
 */
using System.Collections.Generic;

using Game.Network;
using Game.Base;
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Game.Utili;

/// <summary>
/// 复仇战斗结果回复
/// </summary>
class AckSneakAttackRevengeBattleInfoHandle : BattleHandleBase
{
	public AckSneakAttackRevengeBattleInfoHandle()
		:base()
	{ }

    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.SNEAK_ATTACK_REVENGE_BATTLE_INFO;
    }

    public override bool Excute(Dispatch dispatch, Game.Network.PacketBase packet)
    {
        AckSneakAttackRevengeBattleInfo rlt = (AckSneakAttackRevengeBattleInfo)packet;

        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        GUIRevengeBattle gui5v5battle = GameManager.GetInstance().GetGUIMgr().GetGUIRevengeBattle();
        BattleHandle(packet, gui5v5battle);
        GameManager.GetInstance().GetSceneMgr().ChangeRevengeBattle();

        GUIRevengeBattleResult gui5v5result = GameManager.GetInstance().GetGUIMgr().GetGUIRevengeBattleResult();
        // The player uses the attack loss rate and the enemy uses the defence loss rate, because
        // the player is the attacker in this battle.
        gui5v5result.FPlayerRate = ConfigTableManager.GetInstance().FPvpAttackLossRate;
        gui5v5result.FEnemyRate = ConfigTableManager.GetInstance().FPvpDefenceLossRate;
        gui5v5result.IWinType = rlt.m_iWinType;

        // Only a win type of 1 touches the sneak-attack field window; any other value leaves its
        // protection time unchanged.
        if (gui5v5result.IWinType == 1)
        {
            GUISneakAttackField gui = GameManager.GetInstance().GetGUIMgr().GetGUISneakAttackField();
            gui.LProtectTime = 0;   //保护时间为0
        }

        List<Result5v5ArmyInfo> result5v5attackarmys = new List<Result5v5ArmyInfo>();
        List<Result5v5ArmyInfo> result5v5defencearmys = new List<Result5v5ArmyInfo>();

        // Counts are cast from float to int, which truncates, so 99.9 becomes 99.
        foreach (BattleArmyEx army in rlt.m_lstAttackArmys)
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

        foreach (BattleArmyEx army in rlt.m_lstDefenceArmys)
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
