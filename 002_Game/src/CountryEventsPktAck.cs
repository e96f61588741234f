/// <summary>
/// Holds country events as parallel arrays of times and texts, plus a count.
/// </summary>
internal class CountryEventsPktAck : Game.Network.PacketBase
{
	public long[] m_lstTimes;

	public string[] m_lstEventDat;

	public int m_icurMaxEvent;

	public CountryEventsPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.COUNTRY_EVENTS;
	}
}
