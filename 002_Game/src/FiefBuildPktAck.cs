/// <summary>
/// Holds one building's details in a Build struct, including its state, timer and assigned hero
/// IDs.
/// </summary>
public class FiefBuildPktAck : Game.Network.PacketBase
{
	public struct Build
	{
		public int AreaID;
		public int CityID;
		public long FiefID;
		public long BuildID;
		public int ItemID;
		public int BuildIndex;
		public int State;
		public long leftTime;
		public long[] heroids;
	}

	public FiefBuildPktAck.Build m_cBuildInfo;

	public FiefBuildPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.BUILDING_INFO;
	}
}
