/// <summary>
/// Builds a FieldInfoPktAck. It copies the field's top-level values, where "activeLeftTime" and
/// "activeState" fill the rob-monster fields, then appends one Build per buildingList entry in
/// order.
/// </summary>
public class FieldInfoPktAckFactory : Game.Network.PacketFactory
{
	public FieldInfoPktAckFactory()
	{
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.FIELD_INFO;
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		FieldInfoPktAck ack = new FieldInfoPktAck();
		ack.m_iCityID = data.GetInt("cityID");
		ack.m_iFieldID = data.GetLong("fieldID");
		ack.m_iManagerHero = data.GetLong("heroID");
		ack.m_lRobMonsterLeftTime = data.GetLong("activeLeftTime");
		ack.m_iRobMonsterState = data.GetInt("activeState");
		Sfs2X.Entities.Data.ISFSArray buildArray = data.GetSFSArray("buildingList");
		if (buildArray != null)
		{
			for (int i = 0; i < buildArray.Count; ++i)
			{
				Sfs2X.Entities.Data.ISFSObject item = buildArray.GetSFSObject(i);
				FieldInfoPktAck.Build build = new FieldInfoPktAck.Build();
				build.m_iBuildID = item.GetLong("buildingID");
				build.m_iIndex = item.GetInt("buildingIndex");
				build.m_iLeftTime = item.GetLong("leftTime");
				build.m_iStatus = item.GetInt("state");
				build.m_iItemID = item.GetInt("itemID");
				// The heroIDs array is stored as the payload returns it.
				build.herosID = item.GetLongArray("heroIDs");
				ack.m_lstBuilds.Add(build);
			}
		}
		return ack;
	}
}
