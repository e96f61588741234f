/*
 * Runs when the server sends the player's army info for a hero-threaten battle, and fills the
 * deploy window with both sides, but only if that window is open. The player's armies come
 * straight from the packet. The enemy lineup is built from the threaten-table entry for the fight
 * group of the window's selected hero, and the same fight group ID is used to compute the enemy
 * fight point.
 */
using Game.Network;
using Game.Base;
using System.Collections.Generic;
//武将威胁部队
public class HeroThreatenDeployHandle : HandleBase
{
	public HeroThreatenDeployHandle() 
	{ 
		
	}
	
	public override string GetCmd() 
	{ 
		return ((int)PACKET_ACK.HERO_THREATEN_DEPLOY).ToString();	   		
	}
	
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckHeroThreatenDeploy pktAck = (AckHeroThreatenDeploy)packet;

        GUIThreatenHeroBattleDeploy threatenBattleDeploy = GameManager.GetInstance().GetGUIMgr().GetGUIThreatenHeroBattleDeploy();

        if (threatenBattleDeploy.IsShow())
        {
            threatenBattleDeploy.SetPlayerArmysInfo(pktAck.m_lstSneakArmyInfos);

            HeroTable hero = Singleton<HeroTableManager>.GetInstance().GetHero(threatenBattleDeploy.IHeroTableID);
            HeroThreatenTable monsterGroup = Singleton<HeroTableManager>.GetInstance().GetHeroThreaten(hero.FightGroupID);
            double fightPoint = GameLogicManager.CalcMonsterFigthPoint(hero.FightGroupID);

            List<DeployEnemyArmyInfo> armyInfos = new List<DeployEnemyArmyInfo>();

			if(monsterGroup == null)
			{
				GameLog.Log("monsterGroup is null");
			}

            // Enemy slots are read in order until the first hero ID of 0. For example, {101, 102,
            // 0, 105} gives two enemies, and a null group gives an empty list.
            for (int i = 0; monsterGroup != null && i < monsterGroup.LstHeros.Length; i++)
            {
                if (monsterGroup.LstHeros[i] == 0)
                {
                    break;
                }
                DeployEnemyArmyInfo enemyInfo;
                enemyInfo = new DeployEnemyArmyInfo();
                enemyInfo.heroTableID = monsterGroup.LstHeros[i];
                
				HeroTable heroTableInfo = Singleton<HeroTableManager>.GetInstance().GetHero(monsterGroup.LstHeros[i]);
               
                // The icon is stored as text and parsed to an int, so a non-numeric value throws a
                // FormatException.
                enemyInfo.heroIcon = int.Parse(heroTableInfo.Icon);
                enemyInfo.soldierType = monsterGroup.LstSoldiers[i];
                enemyInfo.soldierNum = monsterGroup.LstSoldiersNum[i];
                enemyInfo.heroSex = heroTableInfo.Sex;
				enemyInfo.heroName = heroTableInfo.Name;
                armyInfos.Add(enemyInfo);
            }
            threatenBattleDeploy.SetEnemyArmyInfos(armyInfos);
            // The cast truncates the double fight point, so 1234.9 becomes 1234.
            threatenBattleDeploy.FEnemyFightPoint = (int)fightPoint;
            threatenBattleDeploy.Refresh();
        }
        return true;
    }
}
