/// <summary>
/// Factory for the city state info acknowledgement. Create copies five payload values, including
/// the "isRemained" flag and the ruin timer, into a new CityStateInfoPktAck.
/// </summary>
public class CityStateInfoPktAckFactory : Game.Network.PacketFactory
{
	public CityStateInfoPktAckFactory()
	{
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.CITY_STATE_INFO;
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		return new CityStateInfoPktAck
		{
			m_iCityID = data.GetInt("cityID"),
			m_iCityState = data.GetInt("cityState"),
			m_iLeftTime = data.GetInt("leftTime"),
			m_bRemained = data.GetBool("isRemained"),
			m_iRuinLeftTime = data.GetInt("ruinLeftTime")
		};
	}
}
