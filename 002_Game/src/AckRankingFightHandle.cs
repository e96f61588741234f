/*
 * Handles the ranking (arena) fight reply. It hides the loading overlay, passes the packet to
 * BattleHandle with the ranking battle window, and switches to the ranking battle scene. It then
 * fills the ranking result window with the configured loss rate, the win type, and per-army
 * summaries for both sides. Attackers fill the player list and defenders fill the enemy list.
 */
using System.Collections.Generic;

using Game.Network;
using Game.Base;

/// <summary>
/// 竞技场挑战结果回复
/// </summary>
class AckRankingFightHandle : BattleHandleBase
{
	public AckRankingFightHandle()
		:base()
    {
    }

    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.RANKING_FIGHT;
    }

	public override bool Excute(Dispatch dispatch, Game.Network.PacketBase packet)
	{
        // Unlike the peak-battle handler, this hides the overlay without first checking whether it
        // is showing.
        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();  
		AckRankingFight rlt = (AckRankingFight)packet;

    	GUIRankingBattle rankingBattle = GameManager.GetInstance().GetGUIMgr().GetGUIRankingBattle();
        BattleHandle(packet, rankingBattle);
        GameManager.GetInstance().GetSceneMgr().ChangeRankingBattle();

		GUIRankingBattleResult result = GameManager.GetInstance().GetGUIMgr().GetGUIRankingBattleResult();
		// Only the player rate comes from the config table; FEnemyRate is not assigned by this
		// handler.
		result.FPlayerRate = ConfigTableManager.GetInstance().FRankingLostRate;
		result.IWinType = rlt.m_iWinType;

        List<Result5v5ArmyInfo> result5v5attackarmys = new List<Result5v5ArmyInfo>();
        List<Result5v5ArmyInfo> result5v5defencearmys = new List<Result5v5ArmyInfo>();

        // Each BattleArmyEx becomes one summary entry, with soldier counts truncated from float to
        // int.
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

        result.LstPlayerArmyInfo = result5v5attackarmys;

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

        result.LstEnemyArmyInfo = result5v5defencearmys;

		return true;
	}
}
