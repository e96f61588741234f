/*
 * Handles a country-war PvE fight result. It hides the loading window and passes any completion
 * rewards to the MMT reward window. After an attacker win while the main MMT screen's SP list
 * point equals E5JihuagonleShili, it switches that screen to the city list of the role's own
 * country. It then rebuilds the MMT battle view and fills the result window the same way as the
 * invasion handler.
 */
using System.Collections.Generic;
using Game.Base;
using Game.Network;
using Game.Utili;

public class Pve_FightAckHandle : BattleHandleBase
{
    public Pve_FightAckHandle()
        : base()
    { }
    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.COUNTRYWAR_PVE_FIGHT_INFO;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Pve_FightAck info = (Pve_FightAck)packet;
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        // SetItem is called only when the packet carries items.
        if (info.ItemIDs.Length > 0)
        {
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTCompleteReward().SetItem(info.ItemIDs, info.ItemNums);
        }
        GUIMMTMain guiMMTMain = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMain();
        //号召令为满时直接滑动到城市列表
        if (info.m_iWinType == (int)BATTLE_DEFINE.CHAMPION_TYPE_ATTACK && guiMMTMain.CGUISPList.IPoint == (int)GUIMMTCostSP.ESPNum.E5JihuagonleShili)
        {
            guiMMTMain.m_iSwitchToCity = (int)GUIMMTMain.ESwitchBetweenCityAndMap.SwitchToCity;
            guiMMTMain.CGUICityList.ICurShowCountryID = Role.ROLE.GetBaseProperty().CountryID;
            guiMMTMain.ShowGUIMMTCityList();
        }

        GUIMMTBattle guiMMTBattle = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTBattle();
        // Destroy, load, then show: the seed and armies are set between teardown and display.
        guiMMTBattle.Destory();
        BattleHandle(packet, guiMMTBattle);
        guiMMTBattle.Show();
        GUIMMTBattleResult guiMMTBattleResult = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTBattleResult();
        // Player rate is fixed at 0 and no enemy rate is set.
        guiMMTBattleResult.FPlayerRate = 0;
        guiMMTBattleResult.IWinType = info.m_iWinType;
        List<Result5v5ArmyInfo> lstPlayerArmyInfo = new List<Result5v5ArmyInfo>();
        List<Result5v5ArmyInfo> lstEnemyArmyInfo = new List<Result5v5ArmyInfo>();
        // Soldier counts are floats truncated by the cast, so 10.99 becomes 10.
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
