/*
 * Casts an incoming ranking-reward packet to its type and reports it handled, changing no state.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

class AckRankingRewardHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.RANKING_REWARD;
    }

    public override bool  Excute(Dispatch dispatch, PacketBase packet)
    {
        AckRankingReward pkt = (AckRankingReward)packet;

        return true;
    }
	
} 
