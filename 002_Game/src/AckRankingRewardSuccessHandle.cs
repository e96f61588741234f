/*
 * Marks the ranking reward as claimed once the server confirms it. If the ranking screen is shown,
 * reward availability is set to false and the screen redrawn.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

public class AckRankingRewardSuccessHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.RANKING_REWARD_SUCCESS;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        GUIRanking gui = GameManager.GetInstance().GetGUIMgr().GetGUIRanking();
        if (gui.IsShow())
        {
            gui.IsCanReward = false;
            gui.Refresh();
        }

        return true;
    }
}
