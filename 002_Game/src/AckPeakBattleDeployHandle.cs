/*
 * Handles the peak-battle deploy reply and sets up both the battle playback and its result screen.
 * It hides the loading overlay if it is showing, passes the packet to the shared BattleHandle
 * routine with the peak battle window, and switches to the peak battle scene. It then fills the
 * peak battle result window with the win type, fixed loss rates and two lists of per-army
 * summaries. The attacking armies become the player side and the defending armies become the enemy
 * side.
 */
using System.Collections.Generic;
using Game.Base;
using Sfs2X.Entities.Data;
using Game.Utili;


class AckPeakBattleDeployHandle : BattleHandleBase
{
    public AckPeakBattleDeployHandle()
        : base()
    {
    }

    public override string GetCmd()
    {
        // Builds the command key as the decimal text of the enum value, so a value of 42 becomes
        // "42".
        return string.Empty + (int)PACKET_ACK.PEAK_BATTLE_DEPLOY;
    }

    public override bool Excute(Game.Network.Dispatch dispatch, Game.Network.PacketBase packet)
    {
        AckPeakBattleDeploy BattleDeploy = (AckPeakBattleDeploy)packet;

        GUILoading gloading = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
        // Hides the overlay only when it is visible.
        if (gloading.IsShow())
        {
            gloading.Hiden();
        }
        
        GUIPeakBattle peakBattle = GameManager.GetInstance().GetGUIMgr().GetGUIPeakBattle();
        BattleHandle(packet, peakBattle);

        GameManager.GetInstance().GetSceneMgr().ChangePeakBattleScene();

        // 打开战斗结算界面
        GUIPeakBattleResult result = GameManager.GetInstance().GetGUIMgr().GetGUIPeakBattleResult();
        result.IWinType = BattleDeploy.m_iWinType;
        // The enemy rate is 0 when the win type is 1 and 1 for any other value, while the player
        // rate is always 0 here.
        result.FEnemyRate = BattleDeploy.m_iWinType == 1 ? 0 : 1;
        result.FPlayerRate = 0.0f;
        result.LostArmy = false;

        List<Result5v5ArmyInfo> result5v5attackarmys = new List<Result5v5ArmyInfo>();
        List<Result5v5ArmyInfo> result5v5defencearmys = new List<Result5v5ArmyInfo>();

        foreach (BattleArmyEx army in BattleDeploy.m_lstAttackArmys)
        {
            Result5v5ArmyInfo info = new Result5v5ArmyInfo();
            info.HeroName = army.m_strHeroName;
            info.HeroLevel = army.m_iHeroLevel;
            info.SoldierType = army.m_iTypeID;
            // Casting the float counts to int truncates toward zero, so 12.7 soldiers shows as 12.
            info.SoldierNum = (int)army.m_fNum;
            info.SoldierLeftNum = (int)army.m_fnewNum;
            result5v5attackarmys.Add(info);
        }

        result.LstPlayerArmyInfo = result5v5attackarmys;

        foreach (BattleArmyEx army in BattleDeploy.m_lstDefenceArmys)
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
