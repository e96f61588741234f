/// <summary>
/// Builds a CountryMilitaryPktAck. It reads leftTimes, then copies each callList entry's city ID
/// and timer into the call slot with the same index.
/// </summary>
public class CountryMilitaryPktAckFactory : Game.Network.PacketFactory
{
	public CountryMilitaryPktAckFactory()
	{
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		CountryMilitaryPktAck ack = new CountryMilitaryPktAck();
		ack.m_iLeftCount = data.GetInt("leftTimes");
		Sfs2X.Entities.Data.ISFSArray callArray = data.GetSFSArray("callList");
		if (callArray != null)
		{
			for (int i = 0; i < callArray.Count; ++i)
			{
				Sfs2X.Entities.Data.ISFSObject item = callArray.GetSFSObject(i);
				CountryMilitaryPktAck.CountryCityCall call = new CountryMilitaryPktAck.CountryCityCall();
				call.m_iCityID = item.GetInt("cityID");
				call.m_lLeftTime = item.GetLong("leftTime");
				// Entry i fills slot i. With two entries, slots 0 and 1 are set and slot 2 keeps
				// its zero defaults.
				ack.m_lstCalls[i] = call;
			}
		}
		return ack;
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.COUNTRY_MILITARY;
	}
}
