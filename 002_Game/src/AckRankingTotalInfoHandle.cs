/*
 * Closes the loading overlay and, only while the ranking screen is shown, loads the role's
 * ranking, the ranking list and the end-of-list flag from the total-info reply and redraws it. A
 * hidden screen keeps its old data.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

public class AckRankingTotalInfoHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.RANKING_INFO;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        AckRankingTotalInfo pkt = (AckRankingTotalInfo)packet;

        GUIRanking gui = GameManager.GetInstance().GetGUIMgr().GetGUIRanking();
        if (gui.IsShow())
        {
            gui.CurPlayerRanking = pkt.m_iRoleRanking;
            gui.RankingRoleInfos = pkt.m_lstRanking;
            gui.IsRankingEnd = pkt.m_bIsEnd;
            gui.Refresh();
        }

        return true;
    }
}
