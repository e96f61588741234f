/// <summary>
/// Holds buddy search results as a list of BuddyRole entries.
/// </summary>
public class SearchBuddyResultPktAck : Game.Network.PacketBase
{
	/// <summary>
	/// Null unless the payload contains searchResult.
	/// </summary>
	public System.Collections.Generic.List<BuddyRole> m_lstBuddy;

	public SearchBuddyResultPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.SEARCH_BUDDY_RESULT;
	}
}
