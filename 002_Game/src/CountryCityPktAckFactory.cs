/// <summary>
/// Factory for the country city acknowledgement. Note that "minBuildingValue" is what fills
/// m_iCityBuildValue, and "expandCount" fills m_iExpendFieldNum.
/// </summary>
public class CountryCityPktAckFactory : Game.Network.PacketFactory
{
	public CountryCityPktAckFactory()
	{
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.COUNTRY_CITY;
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		return new CountryCityPktAck
		{
			m_iCityID = data.GetInt("cityID"),
			m_iCityBuildValue = data.GetInt("minBuildingValue"),
			m_iFieldNum = data.GetInt("fieldNum"),
			m_iExpendFieldNum = data.GetInt("expandCount")
		};
	}
}
