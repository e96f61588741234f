/*
 * Handles the war ranking the same way the level-ranking handler treats levels. It closes the
 * loading overlay, replaces the screen's war list and the role's war rank with the reply's values,
 * and redraws the war tab.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

class AckRankingWarHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.RANKING_NEW_WARLEVEL;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        AckWarRankingInfo pkt = (AckWarRankingInfo)packet;
        int iRank = pkt.nRoleRank;
        GUILevelRank pkgGUI = GameManager.GetInstance().GetGUIMgr().GetRankInfo();
        if(pkgGUI.m_lsWarList.Count > 0)
            pkgGUI.m_lsWarList.Clear();
        pkgGUI.m_lsWarList = pkt.m_WarList;
        pkgGUI.m_WarIndex = pkt.nRoleRank;
        pkgGUI.WarRefresh();
        return true;
    }
}
