/*
 * Carries the own-country map reply. The factory reads the pve level as an integer, and the
 * constructor sets the same own-cities command code that the factory reports.
 */
using Game.Network;

class SelfCountryMapAck : PacketBase
{
    public int m_iPveLevel;

    public SelfCountryMapAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.COUNTRYWAR_MAP_OWN_CITIES;
    }
}

public class SelfCountryMapAckFactory : PacketFactory
{
    public SelfCountryMapAckFactory() { }

    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.COUNTRYWAR_MAP_OWN_CITIES;
    }

    public override PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
    {
        SelfCountryMapAck pkt = new SelfCountryMapAck();
        pkt.m_iPveLevel = data.GetInt("pveLevel");
        return pkt;
    }
} // class SelfCountryMapAckFactory
