/*
 * Handles the national-war PvP fight reply. It hands any reward items to the completion reward
 * window and hides the loading overlay. For win type 1, it refreshes the city list, starts the
 * invade timer, shows the overlay again and requests the other country's map. It then rebuilds and
 * shows the battle window, fills the result window, and updates the city list with the attacked
 * city and, for win type 1, a new attack timer.
 */
using System.Collections.Generic;
using Game.Network;
using Game.Utili;
using Game.Base;
using UnityEngine;

/// <summary>
/// 战事挑战结果回复
/// </summary>
public class Pvp_FightAckHandle : BattleHandleBase
{
    public Pvp_FightAckHandle()
        : base()
    { }

    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.COUNTRYWAR_PVP_FIGHT_INFO;
    }

    public override bool Excute(Dispatch dispatch, Game.Network.PacketBase packet)
    {
        Pvp_FightAck rlt = (Pvp_FightAck)packet;

        // Reward items are passed only when the packet carries at least one item ID.
        if (rlt.ItemIDs.Length > 0)
        {
            GameManager.GetInstance().GetGUIMgr().GetGUIMMTCompleteReward().SetItem(rlt.ItemIDs, rlt.ItemNums);
        }

        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        if (rlt.m_iWinType == 1)//the fight is to invade our city
        {
            // The shown country ID is read once and used both for the city list refresh and for
            // the map request.
            int iShowCountryID = GameManager.GetInstance().GetGUIMgr().GetGUIMMTMain().CGUICityList.ICurShowCountryID;
            if (GameManager.GetInstance().GetGUIMgr().GetGUIMMTMain().IsShow())
                GameManager.GetInstance().GetGUIMgr().GetGUIMMTMain().CGUICityList.ShowCountry(iShowCountryID);

            GUIMMTMain gui = GameManager.GetInstance().GetGUIMgr().GetGUIMMTMain();
            // Integer division drops the remainder, so 90500 becomes 90. LLeftAttackTime below
            // keeps the undivided value.
            gui.m_iInvadeTime = rlt.m_iLeftTime / 1000;
            gui.m_iInvadeStart = Game.Utili.GameGUIUtility.GameRunTime();

            // The overlay hidden above is shown again before the map request is sent.
            GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
            SendAgent.GetInstance().ReqOtherCountryMap(iShowCountryID);
    
            //刷新战事副本界面(避免时间没及时更新）
            if (gui.CGUISPList.IsShow())
                gui.CGUISPList.Refresh();
        }

        GUIMMTBattle gui5v5battle = GameManager.GetInstance().GetGUIMgr().GetGUIMMTBattle();
        // The battle window is cleared before BattleHandle refills it and Show displays it.
        gui5v5battle.Destory();
        BattleHandle(packet, gui5v5battle);
        gui5v5battle.Show();

        GUIMMTBattleResult gui5v5result = GameManager.GetInstance().GetGUIMgr().GetGUIMMTBattleResult();
        gui5v5result.FPlayerRate = 0.0f;
        gui5v5result.IWinType = rlt.m_iWinType;

        List<Result5v5ArmyInfo> result5v5attackarmys = new List<Result5v5ArmyInfo>();
        List<Result5v5ArmyInfo> result5v5defencearmys = new List<Result5v5ArmyInfo>();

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

        GUIMMTCityList cityList = GameManager.GetInstance().GetGUIMgr().GetGUIMMTMain().CGUICityList;
        // The attack timer is restarted only for win type 1, but the attacked city ID and the
        // refresh apply to every result.
        if (rlt.m_iWinType == 1)
        {
            cityList.FStartTime = Game.Utili.GameGUIUtility.GameRunTime();
            cityList.LLeftAttackTime = rlt.m_iLeftTime;
        }

        cityList.ICurAttCityID = rlt.m_iCityID;
        cityList.Refresh();

        return true;
    }
}
