using Sfs2X.Entities.Data;
using Game.Network;

// 13
public class SystemCityDieNoticeAck : PacketBase
{
    public string msg;

    public SystemCityDieNoticeAck()
    {
        m_strPacketCmd = "" + 13;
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
        return "" + 13;
    }

    public override PacketBase Create(SFSObject data)
    {
        SystemCityDieNoticeAck pkt = new SystemCityDieNoticeAck();
        pkt.msg = data.GetUtfString("message");
        return pkt;
    }
}
