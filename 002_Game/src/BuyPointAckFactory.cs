/*
 * Creates a BuyPointAck from the reply's point, overBuyNum and gold integers. GetPacketCmd returns
 * the BUY_POINT_INFO_ACK value as a decimal string.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class BuyPointAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.BUY_POINT_INFO_ACK;
    }

    public override PacketBase Create(SFSObject data)
    {
        return new BuyPointAck
        {
            m_nPoint = data.GetInt("point"),
            m_OverBuyNum = data.GetInt("overBuyNum"),
            m_nGold = data.GetInt("gold"),
        };
    }
}
