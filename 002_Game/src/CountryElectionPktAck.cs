/// <summary>
/// Holds the election countdown, the caller's status flags and the candidate list.
/// </summary>
public class CountryElectionPktAck : Game.Network.PacketBase
{
	public ulong m_lLeftTime;

	/// <summary>
	/// Null unless the payload contains candidateList.
	/// </summary>
	public System.Collections.Generic.List<CountryElectionRoleDat> m_lstRoleDat;

	public bool m_bIsTop50;

	public bool m_bIsLastKing;

	public bool m_bIsTicket;

	public CountryElectionPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.COUNTRY_ELECTION;
	}
}
