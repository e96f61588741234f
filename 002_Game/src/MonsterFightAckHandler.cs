/*
 * Handles a field monster fight result. It passes any completion reward items to their window,
 * resets and reloads the field monster battle view, and removes the monster from the map on an
 * attacker win. It updates the map's army counts and fills the result window. The player recovery
 * rate is read from the monster type table by the packet's reset count.
 */
using System.Collections.Generic;
using Game.Network;
using Game.Utili;
using Game.Base;

class MonsterFightAckHandler : BattleHandleBase
{
    public MonsterFightAckHandler()
        : base()
    {
    }

    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.MONSTER_FIGHT_ACK;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        MonsterFightAckPkt info = (MonsterFightAckPkt)packet;

        // SetItem is called only for a non-empty list, so an empty list leaves the reward window's
        // earlier items in place.
        if (info.m_lstCompleteRewardItemID.Count > 0)
        {
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMonsterCompleteReward().SetItem(info.m_lstCompleteRewardItemID, info.m_lstCompleteRewardItemNum);
        }

        GUIFieldMonsterBattle guiBattle = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIFieldMonsterBattle();
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        guiBattle.Destory();
        BattleHandle(packet, guiBattle);
        guiBattle.Show();

        GUIMonsterMap guiMap = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMonsterMap();
        // Only an attacker win removes the monster at m_iPos; army counts are updated for every
        // outcome.
        if (info.m_iWinType == (int)BATTLE_DEFINE.CHAMPION_TYPE_ATTACK)
        {
            guiMap.DisappearMonster(info.m_iPos);
        }
        guiMap.SetArmyListNum(info.m_vecArmyNum);

        // 名将
        List<string> lstHeroName = new List<string>();

        // A hero id that is not found gives null and is skipped.
        foreach (long iter in info.m_lstHeroID)
        {
            Hero hero = Role.ROLE.GetHeroProperty().GetHero(iter);
            if (hero == null)
            {
                continue;
            }
            lstHeroName.Add(hero.Name);
        }

        // 结算战报数据
        GUIFieldMonsterBattleResult guiBattleResult = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIFieldMonsterBattleResult();
        guiBattleResult.IWinType = info.m_iWinType;
        // Enemy rate is 0 when the attacker wins, otherwise 1.
        guiBattleResult.FEnemyRate = info.m_iWinType
            == (int)BATTLE_DEFINE.CHAMPION_TYPE_ATTACK ? 0 : 1;
        MonsterMapTypeTable MonsterType = Singleton<MonsterTableManager>.GetInstance().GetMonsterType(info.m_iMonsterType);
        // m_iResetTimes is used as a one-based index: 1 reads the first entry of
        // LstSoldierRecovery, so it must be between 1 and the list length.
        guiBattleResult.FPlayerRate = MonsterType.LstSoldierRecovery[info.m_iResetTimes - 1];
        // LostArmy is set false for every outcome.
        guiBattleResult.LostArmy = false;
        List<Result5v5ArmyInfo> lstPlayerArmyInfo = new List<Result5v5ArmyInfo>();
        List<Result5v5ArmyInfo> lstEnemyArmyInfo = new List<Result5v5ArmyInfo>();
        // Float soldier counts are truncated by the int cast, so 7.8 becomes 7.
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
        guiBattleResult.LstPlayerArmyInfo = lstPlayerArmyInfo;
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
        guiBattleResult.LstEnemyArmyInfo = lstEnemyArmyInfo;

        return true;
    }
}
