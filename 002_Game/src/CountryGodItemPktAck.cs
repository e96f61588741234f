/// <summary>
/// Holds a list of items as three parallel arrays, plus the selected item ID.
/// </summary>
internal class CountryGodItemPktAck : Game.Network.PacketBase
{
	public int[] m_lstItems;

	public int[] m_lstItemTypes;

	public int[] m_lstItemNums;

	public int m_iSelectItem;

	public CountryGodItemPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.COUNTRY_GOD_ITEMS;
	}
}
