/// <summary>
/// Factory that copies leftTime, cast from long to ulong, into a CountryElectionTimePktAck.
/// </summary>
public class CountryElectionTimePktAckFactory : Game.Network.PacketFactory
{
	public CountryElectionTimePktAckFactory()
	{
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		return new CountryElectionTimePktAck
		{
			m_lTime = (ulong)data.GetLong("leftTime")
		};
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.COUNTRY_ELECTION_TIME;
	}
}
