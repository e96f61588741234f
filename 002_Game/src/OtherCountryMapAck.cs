/*
 * Carries another country's map state. The factory reads the country ID and a long pvp state from
 * the SFS object, then unpacks the low 12 bits into a per-level has-attacked array.
 */
using Game.Network;

class OtherCountryMapAck : PacketBase
{
    public int m_iCountryID;
    public bool[] m_lstHasAttacked;

    public OtherCountryMapAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.COUNTRYWAR_MAP_OTHER_CITIES;
    }
}

public class OtherCountryMapAckFactory : PacketFactory
{
    public OtherCountryMapAckFactory() { }

    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.COUNTRYWAR_MAP_OTHER_CITIES;
    }

    public override PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
    {
        OtherCountryMapAck pkt = new OtherCountryMapAck();
        pkt.m_iCountryID = data.GetInt("countryID");

        long iState = data.GetLong("pvpState");

        int iMaxLevelCount = 12;
        pkt.m_lstHasAttacked = new bool[iMaxLevelCount];

        for (int i = 0; i < iMaxLevelCount; ++i)
        {
            // Bit i set means level i was attacked. For example, a state of 5 (binary 101) gives
            // true only at indices 0 and 2, and bits 12 and above are ignored.
            long mask = 1 << i;
            long num = mask & iState;

            pkt.m_lstHasAttacked[i] = (num > 0);
        }

        return pkt;
    }
} // OtherCountryMapAck
