/// <summary>
/// Holds one field's city, field ID, managing hero and active timer and state, plus a list of its
/// buildings, each with its own state, timer and hero IDs.
/// </summary>
public class FieldInfoPktAck : Game.Network.PacketBase
{
	public struct Build
	{
		public long m_iBuildID;
		public int m_iStatus;
		public int m_iIndex;
		public long m_iLeftTime;
		public int m_iItemID;
		public long[] herosID;
	}

	public int m_iCityID;
	public long m_iFieldID;
	public long m_iManagerHero;
	public long m_lRobMonsterLeftTime;
	public int m_iRobMonsterState;

	/// <summary>
	/// Created empty, so a payload without buildingList yields an empty list rather than null.
	/// </summary>
	public System.Collections.Generic.List<FieldInfoPktAck.Build> m_lstBuilds = new System.Collections.Generic.List<FieldInfoPktAck.Build>();

	public FieldInfoPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.FIELD_INFO;
	}
}
