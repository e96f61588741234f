/// <summary>
/// Holds country administrators' IDs and names, plus the notice and last event text.
/// </summary>
public class CountryBasePktAck : Game.Network.PacketBase
{
	/// <summary>
	/// The four-slot arrays are replaced by whatever arrays the factory reads.
	/// </summary>
	public long[] m_lstManagerID = new long[4];

	public string[] m_lstManagerName = new string[4];

	public string m_strNotice;

	public string m_strLastEvent;

	public CountryBasePktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.COUNTRY_BASE;
	}
}
