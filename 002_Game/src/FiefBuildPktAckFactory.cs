/// <summary>
/// Builds a FiefBuildPktAck. It resets the Build struct, then copies each building value from the
/// payload, ending with the heroIDs array.
/// </summary>
public class FiefBuildPktAckFactory : Game.Network.PacketFactory
{
	public FiefBuildPktAckFactory()
	{
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.BUILDING_INFO;
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		FiefBuildPktAck ack = new FiefBuildPktAck();
		ack.m_cBuildInfo = default(FiefBuildPktAck.Build);
		ack.m_cBuildInfo.AreaID = data.GetInt("areaID");
		ack.m_cBuildInfo.CityID = data.GetInt("cityID");
		ack.m_cBuildInfo.FiefID = data.GetLong("fieldID");
		ack.m_cBuildInfo.BuildID = data.GetLong("buildingID");
		ack.m_cBuildInfo.ItemID = data.GetInt("itemID");
		ack.m_cBuildInfo.BuildIndex = data.GetInt("buildingIndex");
		ack.m_cBuildInfo.State = data.GetInt("state");
		ack.m_cBuildInfo.leftTime = data.GetLong("leftTime");
		// The array read from the payload is stored as it is, so its length follows the packet.
		ack.m_cBuildInfo.heroids = data.GetLongArray("heroIDs");
		return ack;
	}
}
