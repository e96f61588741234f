/*
 * Decodes the position-downgrade reply into the affected role's ID and its position value.
 */
using Sfs2X.Entities.Data;
using Game.Network;


//职位降级 
public class DownLegionMemberPosPktAck : PacketBase
{
	public long m_nRoleID;
	public int	m_nPositionOffice;
	public DownLegionMemberPosPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.LEGION_MEMBER_POS_DOWN;
	}
}

public class DownLegionMemberPosPktAckFactory: PacketFactory
{
	public DownLegionMemberPosPktAckFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty+ (int)PACKET_ACK.LEGION_MEMBER_POS_DOWN;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		// An object initializer fills both fields in one expression: "roleID" as a long and
		// "positionOffice" as an int.
		return new DownLegionMemberPosPktAck{m_nRoleID = data.GetLong("roleID"), m_nPositionOffice = data.GetInt ("positionOffice")};
	}
}
