/*
 * Replaces the level ranking list and the role's rank in the ranking screen with the values from
 * the server's level-ranking reply, then redraws the level tab.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

class AckRankingLevelhandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.RANKING_NEW_LEVELRANK;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        AckLevelRankingInfo pkt = (AckLevelRankingInfo)packet;
        GUILevelRank pkgGUI = GameManager.GetInstance().GetGUIMgr().GetRankInfo();
        // The old list object is emptied before the field is pointed at the packet's list.
        if (pkgGUI.m_lsLevelList.Count > 0)
            pkgGUI.m_lsLevelList.Clear();
        pkgGUI.m_lsLevelList = pkt.m_LevelList;
        pkgGUI.m_LevelIndex = pkt.nRoleRank;
        pkgGUI.LevelRefresh();
        return true;
    }
}
