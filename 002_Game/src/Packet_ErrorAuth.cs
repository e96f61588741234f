/*
 * Defines a second error packet type and a factory for the same error command key. The factory
 * reads the integer "errorCode" into the packet it returns.
 */
using Sfs2X.Entities.Data;
using Game.Base;
using Game.Network;

// 10
public class ErrorAuthPktAck : PacketBase
{
    public int m_i_code;

    public ErrorAuthPktAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ERROR_ACK.ERROR;
    }
}

public class ErrorAuthPktAckFactory : PacketFactory
{
    public ErrorAuthPktAckFactory(): base()
    {
    }

    public override string GetPacketCmd()
    {
        // Returns the same key string as the error packet factory.
        return "" + (int)PACKET_ERROR_ACK.ERROR;
    }

    public override PacketBase Create(SFSObject data)
    {
        ErrorPktAck pkt = new ErrorPktAck();
        pkt.m_i_code = data.GetInt("errorCode");
        return pkt;
    }
}
