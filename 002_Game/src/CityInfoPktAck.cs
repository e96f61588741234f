/// <summary>
/// Carries one city's state in a CityInfo struct, filled by CityInfoPktAckFactory. The four soldier
/// counts hold -1 when the payload's fieldID is not positive.
/// </summary>
public class CityInfoPktAck : Game.Network.PacketBase
{
	public struct CityInfo
	{
		public int CityID;
		public int CountryID;
		public int Status;
		public int LeftTime;
		public int FiefNum;
		public int m_iCountryUpField;
		public long m_iMyFief;
		public bool m_bIsRuin;
		public int m_iBuildingValue;
		public int InfantryNum;
		public int ArcherNum;
		public int cavalryNum;
		public int chariotsNum;
	}

	public CityInfoPktAck.CityInfo m_cCityInfo;

	public CityInfoPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.CITY_INFO;
	}
}
