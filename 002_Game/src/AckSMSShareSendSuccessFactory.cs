/*
 * Creates an AckSMSShareSendSuccess from the reply's boolean "success" key. GetPacketCmd returns
 * the SMS_SHARE_SEND_SUCCESS value as a decimal string.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckSMSShareSendSuccessFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.SMS_SHARE_SEND_SUCCESS;
    }

    public override PacketBase Create(SFSObject data)
    {
        return new AckSMSShareSendSuccess()
        {
            m_bSuccess = data.GetBool("success")
        };
    }
}
