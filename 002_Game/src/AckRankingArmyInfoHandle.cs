/*
 * Loads the enemy and player army lists and the enemy fight point from a ranking army-info reply
 * into the ranking battle deploy screen. The screen is skipped if the manager returns null. The
 * loading overlay is closed afterwards.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

class AckRankingArmyInfoHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.RANKING_ARMY_INFO;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckRankingArmyInfo pkt = (AckRankingArmyInfo)packet;

        
        GUIRankingBattleDeploy gui = GameManager.GetInstance().GetGUIMgr().GetGUIRankingBattleDeploy();
        if (gui != null)
        {
			gui.SetEnemyArmyInfos (pkt.m_lstRankingEnemyArmyInfos);
			gui.SetPlayerArmysInfo (pkt.m_lstRankingArmyInfos);
            gui.FEnemyFightPoint = pkt.m_iFightPoint;
			gui.Refresh ();
        }

        GUILoading gloading = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
        if (gloading.IsShow())
        {
            gloading.Hiden();
        }
        return true;
    }

} 
