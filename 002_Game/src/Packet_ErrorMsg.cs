/*
 * Parses the error message reply. The factory copies the "message" string into the packet, which
 * carries the error message command key.
 */
using Sfs2X.Entities.Data;
using Game.Base;
using Game.Network;
using UnityEngine;

// 12
public class ErrorMsgPktAck : PacketBase
{
    public string msg;
    public ErrorMsgPktAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ERROR_ACK.ERRORMSG;
    }
}

public class ErrorMsgPktAckFactory : PacketFactory
{
    public ErrorMsgPktAckFactory(): base()
    {
    }

    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ERROR_ACK.ERRORMSG;
    }

    public override PacketBase Create(SFSObject data)
    {
        ErrorMsgPktAck pkt = new ErrorMsgPktAck();
        // The text is read with GetUtfString, so it arrives as a UTF string.
        pkt.msg = data.GetUtfString("message");
        return pkt;
    }
}
