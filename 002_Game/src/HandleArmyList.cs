/*
 * Turns the server's list of the player's armies into deploy-window rows and updates whichever of
 * the two country-war battle deploy windows is open. The factory reads each entry of "armyList"
 * into an ArmyInfo. The handler converts each ArmyInfo to a DeployPlayerArmyInfo. For each open
 * window, it then takes the army slots remembered on the main window and drops any army the server
 * no longer lists. When the main window's m_iShowMonster flag is 1, it also fills the enemy side
 * from the static monster-group and hero tables.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Base;
using Game.Network;
using Sfs2X.Entities.Data;

/// <summary>
/// Parsed form of the army-list reply; the list starts empty, so an "armyList" with no entries
/// gives the handler nothing to convert.
/// </summary>
class ArmyListAck : PacketBase
{
    public List<ArmyInfo> m_lstArmy;

    public ArmyListAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.COUNTRYWAR_MAP_ARMYS).ToString();
        m_lstArmy = new List<ArmyInfo>();
    }
}

public class ArmyListAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.COUNTRYWAR_MAP_ARMYS).ToString();
    }

    /// <summary>
    /// Copies five fields of each array element, in array order, into an ArmyInfo; the field names
    /// read here must match the keys the server sends.
    /// </summary>
    public override PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
    {
        ArmyListAck pc_msg = new ArmyListAck();

        SFSArray arr_army = (SFSArray)data.GetSFSArray("armyList");
        int n_size = arr_army.Size();

        for (int i = 0; i < n_size; ++i)
        {
            SFSObject sfo_army = (SFSObject)arr_army.GetSFSObject(i);

            ArmyInfo info = new ArmyInfo();
            info.nArmyID = sfo_army.GetLong("armyID");
            info.nSoldierType = sfo_army.GetInt("soldierType");
            info.nSoldierNum = sfo_army.GetInt("soldierNum");
            info.nHeroID = sfo_army.GetLong("heroID");
            info.nState = sfo_army.GetInt("state");

            pc_msg.m_lstArmy.Add(info);
        }
        return pc_msg;
    }
}

class ArmyListAckHandle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.COUNTRYWAR_MAP_ARMYS).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        // The loading overlay is hidden first, before any window checks, so it is cleared even
        // when neither deploy window is open.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        ArmyListAck pc_msg = (ArmyListAck)packet;
        int n_size = pc_msg.m_lstArmy.Count;

        List<DeployPlayerArmyInfo> lstArmy = new List<DeployPlayerArmyInfo>();
        // cityID is always 0 here because the reply carries no city for an army; the other fields
        // map one to one from ArmyInfo.
        for (int i = 0; i < n_size; ++i)
        {
            DeployPlayerArmyInfo playerArmy = new DeployPlayerArmyInfo();
            playerArmy.armyID = pc_msg.m_lstArmy[i].nArmyID;
            playerArmy.armyState = pc_msg.m_lstArmy[i].nState;
            playerArmy.cityID = 0;
            playerArmy.heroID = pc_msg.m_lstArmy[i].nHeroID;
            playerArmy.soldierNum = pc_msg.m_lstArmy[i].nSoldierNum;
            playerArmy.soldierType = pc_msg.m_lstArmy[i].nSoldierType;
            lstArmy.Add(playerArmy);
        }

        GUIMMTBattleDeploy battleDeploy = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTBattleDeploy();
        // If this window is not open, the converted list is not stored on it at all.
        if (battleDeploy.IsShow())
        {
            GUIMMTMain gui_main = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMain();
            battleDeploy.SetPlayerArmysInfo(lstArmy);
            // Works on a five-slot copy so that clearing stale IDs does not change
            // gui_main.m_iMyArmyID itself.
            long[] ids = new long[5];
            gui_main.m_iMyArmyID.CopyTo(ids, 0);
            // Any slot whose army ID is missing from the new list becomes 0. For example,
            // remembered slots {101, 205, 0, 0, 0} with only army 101 returned become {101, 0, 0,
            // 0, 0}. An empty slot (0) stays 0 unless some army has ID 0.
            for (int i = 0; i < ids.Length; ++i)
            {
                bool has = false;
                for (int j = 0; j < lstArmy.Count; ++j)
                {
                    if (ids[i] == lstArmy[j].armyID)
                    {
                        has = true;
                        break;
                    }
                }
                if (!has)
                {
                    ids[i] = 0;
                }
            }
            // The player rows are set before the deploy slots, and Refresh runs after both, so the
            // window redraws with a consistent pair.
            battleDeploy.SetPlayerArmyDeploy(ids);
            battleDeploy.Refresh();

            // The own-country window looks up its map from the role's country and the city list's
            // IOpenLevel, while the other-country branch below uses the displayed country and city
            // index.
            int n_my_country = Role.ROLE.GetBaseProperty().CountryID;
            int n_level = gui_main.CGUICityList.IOpenLevel;
            int n_city = gui_main.CGUISPList.m_iSelectSPIndex;
            int n_map_id = Singleton<GameLevelTableManager>.GetInstance().GetMapID(n_my_country, n_level);
            // A map ID of 0 means no map is found for that country and level, and the enemy side
            // is then left as it was; m_iShowMonster must also be exactly 1.
            if (n_map_id != 0 && Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMain().m_iShowMonster == 1)
            {
                UnityEngine.Debug.Log("nMapID = " + n_map_id + " nCountry = " + n_my_country + " nLevel = " + n_level);
                GameLevelMapTable gameLevelMapTable = Singleton<GameLevelMapTableManager>.GetInstance().GetPassOfCountry(n_map_id, n_city);
                // The fight point comes back as a double and is cut to an int when assigned to
                // FEnemyFightPoint below, so any fraction is dropped.
                double d_monster_sum_fgtPoint = GameLogicManager.CalcMonsterFigthPoint(gameLevelMapTable.MonsterID);
                MonsterGroupTable monsterGroup = Singleton<MonsterTableManager>.GetInstance().GetMonsterGroup(gameLevelMapTable.MonsterID);
                UnityEngine.Debug.Log("monsterGroup.ID = " + gameLevelMapTable.MonsterID);
                List<DeployEnemyArmyInfo> lstArmys = new List<DeployEnemyArmyInfo>();

                if (monsterGroup == null)
                    GameLog.Log("monsterGroup is null");

                // A null monster group skips the loop and sends an empty enemy list to the window.
                // Hero IDs are read in order until the first 0, and entries after it are ignored.
                for (int i = 0; monsterGroup != null && i < monsterGroup.LstHeros.Length; ++i)
                {
                    if (monsterGroup.LstHeros[i] == 0)
                    {
                        break;
                    }
                    DeployEnemyArmyInfo enemyArmy = new DeployEnemyArmyInfo();
                    enemyArmy.heroTableID = monsterGroup.LstHeros[i];
                    HeroTable pHero = Singleton<HeroTableManager>.GetInstance().GetHero(monsterGroup.LstHeros[i]);
                    // The hero table stores the icon as text, so it is parsed to an int.
                    // LstSoldiers and LstSoldiersNum are read at the same index as LstHeros.
                    enemyArmy.heroIcon = int.Parse(pHero.Icon);
                    enemyArmy.soldierType = monsterGroup.LstSoldiers[i];
                    enemyArmy.soldierNum = monsterGroup.LstSoldiersNum[i];
                    enemyArmy.heroSex = pHero.Sex;
                    enemyArmy.heroName = pHero.Name;
                    lstArmys.Add(enemyArmy);
                }
                battleDeploy.SetEnemyArmyInfos(lstArmys);
                battleDeploy.FEnemyFightPoint = (int)d_monster_sum_fgtPoint;
                battleDeploy.Refresh();
            }
        }

        GUIMMTOtherCountryBattleDeploy otherCounrtyBattleDeploy = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTOtherCountryBattleDeploy();
        // Checked separately from the first window, so if both are open, both receive the same
        // player list.
        if (otherCounrtyBattleDeploy.IsShow())
        {
            GUIMMTMain gui_main = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMain();
            otherCounrtyBattleDeploy.SetPlayerArmysInfo(lstArmy);
            long[] ids = new long[5];
            gui_main.m_iMyArmyID.CopyTo(ids, 0);
            for (int i = 0; i < ids.Length; ++i)
            {
                bool has = false;
                for (int j = 0; j < lstArmy.Count; ++j)
                {
                    if (ids[i] == lstArmy[j].armyID)
                    {
                        has = true;
                        break;
                    }
                }
                if (!has)
                {
                    ids[i] = 0;
                }
            }
            otherCounrtyBattleDeploy.SetPlayerArmyDeploy(ids);
            otherCounrtyBattleDeploy.Refresh();

            // Country and level come from what the player is currently viewing instead of the
            // role's own country.
            int n_country = gui_main.CGUICityList.ICurShowCountryID;
            int n_level = gui_main.CGUISPList.ICurShowCityIndex;
            int n_city = gui_main.CGUISPList.m_iSelectSPIndex;

            int n_map_id = Singleton<GameLevelTableManager>.GetInstance().GetMapID(n_country, n_level);
            if (n_map_id != 0 && Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMain().m_iShowMonster == 1)
            {
                GameLevelMapTable gameLevelMapTable = Singleton<GameLevelMapTableManager>.GetInstance().GetPassOfCountry(n_map_id, n_city);
                double d_monster_sum_fgtPoint = GameLogicManager.CalcMonsterFigthPoint(gameLevelMapTable.MonsterID);
                MonsterGroupTable monsterGroup = Singleton<MonsterTableManager>.GetInstance().GetMonsterGroup(gameLevelMapTable.MonsterID);
                List<DeployEnemyArmyInfo> lstArmys = new List<DeployEnemyArmyInfo>();

                if (monsterGroup == null)
                    GameLog.Log("monsterGroup is null");

                for (int i = 0; monsterGroup != null && i < monsterGroup.LstHeros.Length; ++i)
                {
                    if (monsterGroup.LstHeros[i] == 0)
                    {
                        break;
                    }
                    DeployEnemyArmyInfo enemyArmy = new DeployEnemyArmyInfo();
                    enemyArmy.heroTableID = monsterGroup.LstHeros[i];
                    HeroTable pHero = Singleton<HeroTableManager>.GetInstance().GetHero(monsterGroup.LstHeros[i]);
                    enemyArmy.heroIcon = int.Parse(pHero.Icon);
                    enemyArmy.soldierType = monsterGroup.LstSoldiers[i];
                    enemyArmy.soldierNum = monsterGroup.LstSoldiersNum[i];
                    enemyArmy.heroSex = pHero.Sex;
                    enemyArmy.heroName = pHero.Name;
                    lstArmys.Add(enemyArmy);
                }
                otherCounrtyBattleDeploy.SetEnemyArmyInfos(lstArmys);
                otherCounrtyBattleDeploy.FEnemyFightPoint = (int)d_monster_sum_fgtPoint;
                otherCounrtyBattleDeploy.Refresh();
            }
        }
        // The handler reports success whether or not either window was open.
        return true;
    }
}
