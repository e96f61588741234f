/// <summary>
/// Builds a CountryPoliticsPktAck. For each cityList entry it writes the city ID, field count,
/// "serverValue" and expansion count at the same index of four equal-length arrays.
/// </summary>
public class CountryPoliticsPktAckFactory : Game.Network.PacketFactory
{
	public CountryPoliticsPktAckFactory()
	{
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		CountryPoliticsPktAck ack = new CountryPoliticsPktAck();
		Sfs2X.Entities.Data.ISFSArray cityArray = data.GetSFSArray("cityList");
		// Without cityList, all four arrays stay null.
		if (cityArray != null)
		{
			ack.m_lstCityIDS = new int[cityArray.Count];
			ack.m_lstCityField = new int[cityArray.Count];
			ack.m_lstCityBattleValue = new int[cityArray.Count];
			ack.m_lstCityExpendField = new int[cityArray.Count];
			for (int i = 0; i < cityArray.Count; ++i)
			{
				Sfs2X.Entities.Data.ISFSObject item = cityArray.GetSFSObject(i);
				int l_id = item.GetInt("cityID");
				int l_iFieldNum = item.GetInt("fieldNum");
				int l_iBattleValue = item.GetInt("serverValue");
				int l_iExpendField = item.GetInt("expandCount");
				ack.m_lstCityIDS[i] = l_id;
				ack.m_lstCityField[i] = l_iFieldNum;
				ack.m_lstCityBattleValue[i] = l_iBattleValue;
				ack.m_lstCityExpendField[i] = l_iExpendField;
			}
		}
		return ack;
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.COUNTRY_POLITICS;
	}
}
