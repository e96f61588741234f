/*
 * Defines the can-leave-country reply packet and its factory. The factory builds the packet from
 * an SFSObject by reading the "cityNum" and "country" int arrays.
 */
using Sfs2X.Entities.Data;
using Game.Base;

class CanLeaveCountry : Game.Network.PacketBase
{
    /// <summary>
    /// Filled from the "cityNum" key; the handler passes it alongside m_lstCountry to the
    /// leave-country window.
    /// </summary>
    public int[] m_lstCountryCityNum;
    public int[] m_lstCountry;

    public CanLeaveCountry()
    {
        // The constructor sets the same command key that the factory returns from GetPacketCmd.
        m_strPacketCmd = string.Empty + (int)PACKET_ACK.CAN_SELECT_LEAVE_COUNTRY;
    }
};


public class CanLeaveCountryFactory : Game.Network.PacketFactory
{
    public CanLeaveCountryFactory()
        : base()
    {
    }
    public override string GetPacketCmd()
    {
        return string.Empty + (int)PACKET_ACK.CAN_SELECT_LEAVE_COUNTRY;
    }
    public override Game.Network.PacketBase Create(SFSObject data)
    {
        CanLeaveCountry can_leave_country_pkt = new CanLeaveCountry
        {
            m_lstCountryCityNum = data.GetIntArray("cityNum"),
            m_lstCountry = data.GetIntArray("country")
        };

        return can_leave_country_pkt;
    }
}
