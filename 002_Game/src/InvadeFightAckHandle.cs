/*
 * Handles a country-war invasion fight result. It hides the loading window and rebuilds the shared
 * MMT battle view from the packet: destroyed, given the new seed and armies, then shown, in that
 * order. It then fills the MMT result window with the win type and one row per army on each side.
 */
using System.Collections.Generic;
using Game.Base;
using Game.Network;
using Game.Utili;

public class InvadeFightAckHandle : BattleHandleBase
{
    public InvadeFightAckHandle()
        : base()
    { }

    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.COUNTRYWAR_INVADE_FIGHT;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        InvadeFightAck info = (InvadeFightAck)packet;
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        GUIMMTBattle guiMMTBattle = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTBattle();
        guiMMTBattle.Destory();
        BattleHandle(packet, guiMMTBattle);
        guiMMTBattle.Show();

        GUIMMTBattleResult guiMMTBattleResult = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTBattleResult();
        // Player rate is fixed at 0; unlike the abyss and monster handlers, no enemy rate is set
        // here.
        guiMMTBattleResult.FPlayerRate = 0;
        guiMMTBattleResult.IWinType = info.m_iWinType;
        List<Result5v5ArmyInfo> lstPlayerArmyInfo = new List<Result5v5ArmyInfo>();
        List<Result5v5ArmyInfo> lstEnemyArmyInfo = new List<Result5v5ArmyInfo>();
        // Each soldier count is a float truncated by the int cast, so 45.9 shows as 45.
        foreach (BattleArmyEx bAE in info.m_lstAttackArmys)
        {
            Result5v5ArmyInfo rbI = new Result5v5ArmyInfo();
            rbI.HeroName = bAE.m_strHeroName;
            rbI.HeroLevel = bAE.m_iHeroLevel;
            rbI.SoldierType = bAE.m_iTypeID;
            rbI.SoldierNum = (int)bAE.m_fNum;
            rbI.SoldierLeftNum = (int)bAE.m_fnewNum;
            lstPlayerArmyInfo.Add(rbI);
        }
        guiMMTBattleResult.LstPlayerArmyInfo = lstPlayerArmyInfo;
        foreach (BattleArmyEx bAE in info.m_lstDefenceArmys)
        {
            Result5v5ArmyInfo rbI = new Result5v5ArmyInfo();
            rbI.HeroName = bAE.m_strHeroName;
            rbI.HeroLevel = bAE.m_iHeroLevel;
            rbI.SoldierType = bAE.m_iTypeID;
            rbI.SoldierNum = (int)bAE.m_fNum;
            rbI.SoldierLeftNum = (int)bAE.m_fnewNum;
            lstEnemyArmyInfo.Add(rbI);
        }
        guiMMTBattleResult.LstEnemyArmyInfo = lstEnemyArmyInfo;

        return true;
    }
}
