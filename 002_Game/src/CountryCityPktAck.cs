/// <summary>
/// Holds one country city's ID, building value, field count and expansion count.
/// </summary>
internal class CountryCityPktAck : Game.Network.PacketBase
{
	public int m_iCityID;

	public int m_iCityBuildValue;

	public int m_iFieldNum;

	public int m_iExpendFieldNum;

	public CountryCityPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.COUNTRY_CITY;
	}
}
