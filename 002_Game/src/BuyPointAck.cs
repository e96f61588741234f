/*
 * Holds a point purchase reply: points, gold, and the count stored in m_OverBuyNum.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class BuyPointAck : PacketBase
{
    public int m_nPoint;

    public int m_nGold;

    public int m_OverBuyNum;

    public BuyPointAck()
    {
        m_strPacketCmd = "" + (ushort)PACKET_ACK.BUY_POINT_INFO_ACK;
    }
}
