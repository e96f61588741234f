/*
 * Carries a country-war pvp point entry reply. The factory reads the country ID, pvp level, pvp
 * point and left time as integers, and the constructor sets the matching command code.
 */
using Game.Network;

class OtherCountryWarAck : PacketBase
{
    public int m_iCountryID;
    public int m_iPvpLevel;
    public int m_iPvpPoint;
    public int m_iLeftTime;

    public OtherCountryWarAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.COUNTRYWAR_PVP_POINT_ENTER;
    }
}

public class OtherCountryWarAckFactory : PacketFactory
{
    public OtherCountryWarAckFactory() { }

    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.COUNTRYWAR_PVP_POINT_ENTER;
    }

    public override PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
    {
        OtherCountryWarAck pkt = new OtherCountryWarAck();
        pkt.m_iCountryID = data.GetInt("countryID");
        pkt.m_iPvpLevel = data.GetInt("pvpLevel");
        pkt.m_iPvpPoint = data.GetInt("pvpPoint");
        // The handler divides this value by 1000 before storing it.
        pkt.m_iLeftTime = data.GetInt("leftTime");
        return pkt;
    }
} // class OtherCountryWarAckFactory
