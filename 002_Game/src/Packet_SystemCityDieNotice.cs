/*
 * Parses the system city-die notice. The factory copies the "message" string into the packet, and
 * the notice handler then shows it in the action message panel.
 */
using Sfs2X.Entities.Data;
using Game.Network;

// 13
public class SystemCityDieNoticeAck : PacketBase
{
    public string msg;

    public SystemCityDieNoticeAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.SYSTEM_CITY_DIE_NOTICE;
    }
}

public class SystemCityDieNoticeAckFactory : PacketFactory
{
    public SystemCityDieNoticeAckFactory()
        : base()
    {

    }

    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.SYSTEM_CITY_DIE_NOTICE;
    }

    public override PacketBase Create(SFSObject data)
    {
        SystemCityDieNoticeAck pkt = new SystemCityDieNoticeAck();
        // Reads the same "message" key as the error message packet, but under a different command
        // key.
        pkt.msg = data.GetUtfString("message");
        return pkt;
    }
}
