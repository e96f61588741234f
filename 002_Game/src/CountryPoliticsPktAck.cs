/// <summary>
/// Holds per-city country data as four parallel arrays that share one index per city.
/// </summary>
public class CountryPoliticsPktAck : Game.Network.PacketBase
{
	public int[] m_lstCityIDS;

	public int[] m_lstCityField;

	public int[] m_lstCityBattleValue;

	public int[] m_lstCityExpendField;

	public CountryPoliticsPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.COUNTRY_POLITICS;
	}
}
