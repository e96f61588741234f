/*
 * Holds the pay ID and the float rate from a recharge reply.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

class AckYeePay : PacketBase
{
    public string payID;
    public float rate;


    public AckYeePay()
    {
        m_strPacketCmd = "" + (ushort)PACKET_ACK.YEEPAY_RECHARGE;
    }
}
