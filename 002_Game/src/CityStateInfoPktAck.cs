/// <summary>
/// Holds a city's state, its timers and whether it is in ruins, as copied by
/// CityStateInfoPktAckFactory.
/// </summary>
public class CityStateInfoPktAck : Game.Network.PacketBase
{
	public int m_iCityID;

	public int m_iCityState;

	public int m_iLeftTime;

	public bool m_bRemained;

	public int m_iRuinLeftTime;

	public CityStateInfoPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.CITY_STATE_INFO;
	}
}
