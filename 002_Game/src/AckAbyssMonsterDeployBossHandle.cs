/*
 * Handles the server's result for a boss battle on the abyss map. Unlike the ordinary monster
 * handler it changes no map state and does not branch on the win type. It hides the deploy window,
 * passes the packet's seed and armies to the battle view, switches to the abyss battle scene,
 * hands the packet's item arrays straight to the reward window, and fills the result window with
 * both sides' armies marked as a boss fight.
 */
using System.Collections.Generic;
using Game.Network;
using Game.Base;
using Game.Utili;

class AckAbyssMonsterDeployBossHandle : BattleHandleBase
{
    public AckAbyssMonsterDeployBossHandle()
        : base()
    {
    }

    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.ABYSS_MONSTER_DEPLOY_BOSS;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckAbyssMonsterDeployBoss info = (AckAbyssMonsterDeployBoss)packet;

        AbyssBattleDeploy guiDeploy = Singleton<GameManager>.GetInstance().GetGUIMgr().GetAbyssBattleDeploy();
        if (guiDeploy.IsShow())
        {
            guiDeploy.Hiden();
        }
        GUIAbyssMonsterBattle guiAbyssMonsterBattle = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssMonsterBattle();
        BattleHandle(packet, guiAbyssMonsterBattle);

        Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeAbyssMonsterBattleScene();

        GUIAbyssMonsterBattleReward guiAbyssMonsterBattleReward = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssMonsterBattleReward();
        // The packet's arrays are assigned as they are, with no filtering by item id, so every
        // dropped item reaches the reward window.
        guiAbyssMonsterBattleReward.LstItemIDs = info.m_lstItem;
        guiAbyssMonsterBattleReward.LstItemNum = info.m_lstItemNum;

        GUIAbyssMonsterBattleResult guiAbyssMonsterBattleResult = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssMonsterBattleResult();
        guiAbyssMonsterBattleResult.IWinType = info.m_iWinType;
        // BIsBoss true marks this result apart from the ordinary monster battle, which sets it
        // false.
        guiAbyssMonsterBattleResult.BIsBoss = true;
        // Same rule as the ordinary monster battle: enemy rate 0 after win type 1, otherwise 1,
        // and player rate 0.
        guiAbyssMonsterBattleResult.FEnemyRate = info.m_iWinType == 1 ? 0 : 1;
        guiAbyssMonsterBattleResult.FPlayerRate = 0;
        List<Result5v5ArmyInfo> lstPlayerArmyInfo = new List<Result5v5ArmyInfo>();
        List<Result5v5ArmyInfo> lstEnemyArmyInfo = new List<Result5v5ArmyInfo>();
        // Float soldier counts are truncated by the cast, so 99.6 shows as 99.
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
        guiAbyssMonsterBattleResult.LstPlayerArmyInfo = lstPlayerArmyInfo;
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
        guiAbyssMonsterBattleResult.LstEnemyArmyInfo = lstEnemyArmyInfo;

        // The loading window is hidden last, after all result data is in place.
        GUILoading guiLoading = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (guiLoading.IsShow())
        {
            guiLoading.Hiden();
        }

        return true;
    }
}
