/// <summary>
/// Holds the election time value read from the payload's leftTime.
/// </summary>
internal class CountryElectionTimePktAck : Game.Network.PacketBase
{
	public ulong m_lTime;

	public CountryElectionTimePktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.COUNTRY_ELECTION_TIME;
	}
}
