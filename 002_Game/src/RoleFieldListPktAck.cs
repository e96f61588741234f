/// <summary>
/// Holds the caller's fields, each with its ID, city, assigned hero and ruin flag.
/// </summary>
public class RoleFieldListPktAck : Game.Network.PacketBase
{
	public struct Field_Struct
	{
		public long m_iId;
		public int m_iCityID;
		public long m_lHeroID;
		public bool isRuin;
	}

	/// <summary>
	/// Created in the constructor, so FiefListPktAckFactory can append to it without creating it
	/// first.
	/// </summary>
	public System.Collections.Generic.List<RoleFieldListPktAck.Field_Struct> m_lstFields;

	public RoleFieldListPktAck()
	{
		m_lstFields = new System.Collections.Generic.List<RoleFieldListPktAck.Field_Struct>();
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.ROLE_FIELD_LIST;
	}
}
