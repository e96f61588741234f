/*
 * Turns the server's battle-deploy reply for an abyss monster into the deploy screen's state.
 * Excute hides any loading screen and warns when the packet flags a changed army. It then builds
 * one DeployEnemyArmyInfo per used hero slot of the monster group from the hero table and computes
 * the enemy fight point. Finally it fills AbyssBattleDeploy with scene, index, group, armies and
 * enemies before showing and refreshing it.
 */
using System.Collections.Generic;
using Game.Network;
using Game.Utili;
using Game.Base;

internal class AckAbyssMonsterBattleDeployHandle : HandleBase
{
    public AckAbyssMonsterBattleDeployHandle()
        : base()
    {

    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.ABYSS_MONSTER_BATTLE_DEPLOY;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckAbyssMonsterBattleDeploy pktAck = packet as AckAbyssMonsterBattleDeploy;

        var pkg = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (pkg.IsShow())
            pkg.Hiden();
        
        if (pktAck.m_bArmyChanged)
        {
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes("军队状态已经改变，请确认");
        }

        MonsterGroupTable monsterGroup = Singleton<MonsterTableManager>.GetInstance().GetMonsterGroup(pktAck.m_iMonsterGroupID);
        double enemyFightPoint = GameLogicManager.CalcMonsterFigthPoint(pktAck.m_iMonsterGroupID);
        List<DeployEnemyArmyInfo> enemyInfos = new List<DeployEnemyArmyInfo>();
        if (null == monsterGroup)
        {
            GameLog.Log("monsterGroup is null " + pktAck.m_iMonsterGroupID);
        }
        // Slots are read in order until the first zero hero ID, so a group with heroes {12, 7, 0,
        // 4} yields two entries. LstSoldiers and LstSoldiersNum are read at the same slot index,
        // and a missing group skips the loop and leaves the enemy list empty.
        for (int i = 0; null != monsterGroup && i < monsterGroup.LstHeros.Length; ++i)
        {
            if (monsterGroup.LstHeros[i] == 0)
            {
                break;
            }
            DeployEnemyArmyInfo enemyInfo = new DeployEnemyArmyInfo();
            enemyInfo.heroTableID = monsterGroup.LstHeros[i];
            HeroTable heroTable = Singleton<HeroTableManager>.GetInstance().GetHero(monsterGroup.LstHeros[i]);
            // The hero table keeps Icon as text, and int.Parse throws if that text is not a whole
            // number.
            enemyInfo.heroIcon = int.Parse(heroTable.Icon);
            enemyInfo.soldierType = monsterGroup.LstSoldiers[i];
            enemyInfo.soldierNum = monsterGroup.LstSoldiersNum[i];
            enemyInfo.heroSex = heroTable.Sex;
            enemyInfo.heroName = heroTable.Name;
            enemyInfos.Add(enemyInfo);
        }

        AbyssBattleDeploy deploy = Singleton<GameManager>.GetInstance().GetGUIMgr().GetAbyssBattleDeploy();
        deploy.ISceneID = pktAck.m_iSceneID;
        deploy.IMonsterIndex = pktAck.m_iMonsterIndex;
        deploy.IMonsterGroupID = pktAck.m_iMonsterGroupID;
        
        deploy.SetPlayerArmyDeploy(pktAck.m_lstDeplayArmyIDs);
        deploy.SetEnemyArmyInfos(enemyInfos);
        // The cast truncates the fight point toward zero, so 1234.9 becomes 1234.
        deploy.FEnemyFightPoint = (int)enemyFightPoint;
        deploy.SetPlayerArmysInfo(pktAck.m_lstArmy);

        deploy.Show();
        deploy.Refresh();

        return true;
    }
}
