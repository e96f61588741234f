/// <summary>
/// Holds the remaining count and up to three city calls, each a city ID with its own timer.
/// </summary>
public class CountryMilitaryPktAck : Game.Network.PacketBase
{
	public struct CountryCityCall
	{
		public int m_iCityID;

		public long m_lLeftTime;
	}

	public int m_iLeftCount;

	/// <summary>
	/// Fixed at three slots. Slots that are never written keep the default city 0 and time 0.
	/// </summary>
	public CountryMilitaryPktAck.CountryCityCall[] m_lstCalls = new CountryMilitaryPktAck.CountryCityCall[3];

	public CountryMilitaryPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.COUNTRY_MILITARY;
	}
}
