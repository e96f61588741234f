/// <summary>
/// Builds a CountryEventsPktAck. Each eventList entry fills the same index in the time and text
/// arrays, and the separate count is read afterwards.
/// </summary>
public class CountryEventsPktAckFactory : Game.Network.PacketFactory
{
	public CountryEventsPktAckFactory()
	{
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.COUNTRY_EVENTS;
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		CountryEventsPktAck ack = new CountryEventsPktAck();
		Sfs2X.Entities.Data.ISFSArray eventArray = data.GetSFSArray("eventList");
		// When eventList is missing, both arrays stay null.
		if (eventArray != null)
		{
			ack.m_lstEventDat = new string[eventArray.Count];
			ack.m_lstTimes = new long[eventArray.Count];
			for (int i = 0; i < eventArray.Count; ++i)
			{
				Sfs2X.Entities.Data.ISFSObject item = eventArray.GetSFSObject(i);
				ack.m_lstTimes[i] = item.GetLong("eventTime");
				ack.m_lstEventDat[i] = item.GetUtfString("event");
			}
		}
		// Read whether or not eventList was present, and not tied to its length.
		ack.m_icurMaxEvent = data.GetInt("count");
		return ack;
	}
}
