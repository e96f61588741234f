/*
 * Parses the error reply. The factory reads the integer "errorCode" into the packet, which carries
 * the error command key.
 */
using Sfs2X.Entities.Data;
using Game.Base;
using Game.Network;

// 10
public class ErrorPktAck : PacketBase
{
    /// <summary>
    /// Holds the value of "errorCode" exactly as sent.
    /// </summary>
    public int m_i_code;

    public ErrorPktAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ERROR_ACK.ERROR;
    }
}

public class ErrorPktAckFactory : PacketFactory
{
    public ErrorPktAckFactory(): base()
    {
    }

    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ERROR_ACK.ERROR;
    }

    public override PacketBase Create(SFSObject data)
    {
        ErrorPktAck pkt = new ErrorPktAck();
        pkt.m_i_code = data.GetInt("errorCode");
        return pkt;
    }
}
