/*
 * Closes the loading overlay and then, only while the ranking screen is shown, copies the match
 * candidates, the role's ranking, the match count and reward availability from the reply and
 * redraws the screen. While the screen is hidden the data is dropped.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

public class AckRankingMatchInfoHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.RANKING_MATCH_INFO;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        AckRankingMatchInfo pkt = (AckRankingMatchInfo)packet;

        GUIRanking gui = GameManager.GetInstance().GetGUIMgr().GetGUIRanking();
        if (gui.IsShow())
        {
            gui.MatchRoleInfos = pkt.m_lstMathRoles;
            gui.CurPlayerRanking = pkt.m_iRoleRanking;
            gui.MatchNum = pkt.m_iMatchNum;
            gui.IsCanReward = pkt.m_bIsCanReward;
            gui.Refresh();
        }

        return true;
    }
} 
