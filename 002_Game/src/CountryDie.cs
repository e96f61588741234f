/*
 * Defines the country-fallen packet, which carries only its command ID. Its factory ignores the
 * incoming data and returns a new empty packet.
 */
using Sfs2X.Entities.Data;

internal class CountryDie : Game.Network.PacketBase
{
    public CountryDie()
    {
        m_strPacketCmd = ((int)PACKET_ACK.COUNTRY_DIEOUT).ToString();
    }
}
public class CountryDieFactory : Game.Network.PacketFactory {

    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.COUNTRY_DIEOUT).ToString();
    }

    public override Game.Network.PacketBase Create(SFSObject data)
    {
        CountryDie packet = new CountryDie();

        return packet;
	}
}
