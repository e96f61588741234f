/// <summary>
/// Builds a CityInfoPktAck from a city info payload. It copies the city, country, state, field and
/// timer values, then decides whether the soldier counts are read at all, based on fieldID.
/// </summary>
public class CityInfoPktAckFactory : Game.Network.PacketFactory
{
	public CityInfoPktAckFactory()
	{
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.CITY_INFO;
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		CityInfoPktAck ack = new CityInfoPktAck();
		ack.m_cCityInfo = default(CityInfoPktAck.CityInfo);
		ack.m_cCityInfo.CityID = data.GetInt("cityID");
		ack.m_cCityInfo.CountryID = data.GetInt("countryID");
		ack.m_cCityInfo.Status = data.GetInt("cityState");
		ack.m_cCityInfo.FiefNum = data.GetInt("fieldNum");
		ack.m_cCityInfo.m_iMyFief = data.GetLong("fieldID");
		// "isRemained" is stored as the ruin flag.
		ack.m_cCityInfo.m_bIsRuin = data.GetBool("isRemained");
		ack.m_cCityInfo.m_iCountryUpField = data.GetInt("expandCount");
		ack.m_cCityInfo.m_iBuildingValue = data.GetInt("buildingValue");
		ack.m_cCityInfo.LeftTime = data.GetInt("leftTime");
		// The four soldier counts are read only when fieldID is positive. With fieldID 0, footNum,
		// bowNum, knightNum and equipNum are not read, and all four counts become -1, which keeps
		// them apart from a real count of zero.
		if (ack.m_cCityInfo.m_iMyFief > 0)
		{
			ack.m_cCityInfo.InfantryNum = data.GetInt("footNum");
			ack.m_cCityInfo.ArcherNum = data.GetInt("bowNum");
			ack.m_cCityInfo.cavalryNum = data.GetInt("knightNum");
			ack.m_cCityInfo.chariotsNum = data.GetInt("equipNum");
		}
		else
		{
			ack.m_cCityInfo.InfantryNum = -1;
			ack.m_cCityInfo.ArcherNum = -1;
			ack.m_cCityInfo.cavalryNum = -1;
			ack.m_cCityInfo.chariotsNum = -1;
		}
		return ack;
	}
}
