/*
 * Opens the boss attack deployment screen from the server reply. It hides the loading screen and
 * shows a notice when the reply flags a changed army. It then builds the enemy line-up from the
 * monster group table and computes the enemy fight point. Both are handed to AbyssBattleDeploy
 * together with the player's deployed army IDs and armies, and the screen is shown and refreshed.
 */
using System.Collections.Generic;
using Game.Network;
using Game.Base;

/// <summary>
/// 返回进攻boss界面
/// </summary>
internal class AckAbyssMonsterAttBossHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.ABYSS_MONSTER_ATT_BOSS).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckAbyssMonsterAttBoss packetAck = (AckAbyssMonsterAttBoss)packet;

        GUILoading cGUILoading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (cGUILoading.IsShow())
        {
            cGUILoading.Hiden();
        }

        if (packetAck.m_bArmyChanged == true)
        {
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes("军队状态已经改变，请确认");
        }
        MonsterGroupTable monsterGroupTable = Singleton<MonsterTableManager>.GetInstance().GetMonsterGroup(packetAck.m_iMonsterGroupID);
        // The fight point is computed from the group ID even when the table lookup returned null.
        // It is later cast to int, which drops any fraction, so 1234.9 becomes 1234.
        double monsterFightPoint = GameLogicManager.CalcMonsterFigthPoint(packetAck.m_iMonsterGroupID);
        List<DeployEnemyArmyInfo> lstInfo = new List<DeployEnemyArmyInfo>();

        // A missing group is only logged; the enemy list then stays empty.
        if (monsterGroupTable == null)
        {
            GameLog.Log("monsterGroup is null " + packetAck.m_iMonsterGroupID);
        }
        // Hero slots are read in order, and a hero ID of 0 ends the list, so filled slots after
        // the first empty one are ignored. The null check in the loop condition gives zero
        // iterations for a missing group. LstSoldiers and LstSoldiersNum use the same index as
        // LstHeros.
        for (int i = 0; null != monsterGroupTable && i < monsterGroupTable.LstHeros.Length; ++i)
        {
            if (monsterGroupTable.LstHeros[i] == 0)
            {
                break;
            }
            DeployEnemyArmyInfo info = new DeployEnemyArmyInfo();
            info.heroTableID = monsterGroupTable.LstHeros[i];
            HeroTable cHeroTable = Singleton<HeroTableManager>.GetInstance().GetHero(monsterGroupTable.LstHeros[i]);
            // Icon is stored as text and parsed here; int.Parse throws FormatException if it is
            // not a whole number.
            info.heroIcon = int.Parse(cHeroTable.Icon);
            info.soldierType = monsterGroupTable.LstSoldiers[i];
            info.soldierNum = monsterGroupTable.LstSoldiersNum[i];
            info.heroSex = cHeroTable.Sex;
            info.heroName = cHeroTable.Name;
            lstInfo.Add(info);
        }

        AbyssBattleDeploy cAbyssBattleDeploy = Singleton<GameManager>.GetInstance().GetGUIMgr().GetAbyssBattleDeploy();
        cAbyssBattleDeploy.ISceneID = packetAck.m_iSceneID;
        // The monster index starts at 0 for every boss attack reply.
        cAbyssBattleDeploy.IMonsterIndex = 0;
        cAbyssBattleDeploy.IMonsterGroupID = packetAck.m_iMonsterGroupID;
        cAbyssBattleDeploy.SetPlayerArmyDeploy(packetAck.m_lstDeplayArmyIDs);
        cAbyssBattleDeploy.SetEnemyArmyInfos(lstInfo);
        cAbyssBattleDeploy.FEnemyFightPoint = (int)monsterFightPoint;
        cAbyssBattleDeploy.SetPlayerArmysInfo(packetAck.m_lstArmy);
        // Show and Refresh run only after every field and list on the screen has been set.
        cAbyssBattleDeploy.Show();
        cAbyssBattleDeploy.Refresh();

        return true;
    }
}
