/*
 * Carries a single success flag for an SMS share send, read from the reply's "success" key.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckSMSShareSendSuccess : PacketBase
{
    public bool m_bSuccess;

    public AckSMSShareSendSuccess()
    {
        m_strPacketCmd = "" + (ushort)PACKET_ACK.SMS_SHARE_SEND_SUCCESS;
    }
}
