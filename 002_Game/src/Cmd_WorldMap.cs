using Game.Network;

class SelfCountryMapAck : PacketBase
{
    public int m_iPveLevel;

    public SelfCountryMapAck()
    {
        m_strPacketCmd = "" + (int)Cmd.SELF_COUNTRY_MAP_INFO;
    }
}

public class SelfCountryMapAckFactory : PacketFactory
{
    public SelfCountryMapAckFactory() { }

    public override string GetPacketCmd()
    {
        return "" + (int)Cmd.SELF_COUNTRY_MAP_INFO;
    }

    public override PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
    {
        SelfCountryMapAck pkt = new SelfCountryMapAck();
        pkt.m_iPveLevel = data.GetInt("pveLevel");
        return pkt;
    }
} // class SelfCountryMapAckFactory
