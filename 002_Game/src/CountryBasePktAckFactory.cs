/// <summary>
/// Builds a CountryBasePktAck from the administrator arrays and two text fields of a payload.
/// </summary>
public class CountryBasePktAckFactory : Game.Network.PacketFactory
{
	public CountryBasePktAckFactory()
	{
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		CountryBasePktAck ack = new CountryBasePktAck();
		// Assigns the payload's arrays directly, so their length follows the packet, not the four
		// slots the constructor allocated.
		ack.m_lstManagerID = data.GetLongArray("adminRoleID");
		ack.m_lstManagerName = data.GetUtfStringArray("adminRoleName");
		ack.m_strNotice = data.GetUtfString("notice");
		ack.m_strLastEvent = data.GetUtfString("lastEvent");
		return ack;
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.COUNTRY_BASE;
	}
}
