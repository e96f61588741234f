/*
 * Wraps the role ID from a legion manager-role-change reply in a packet. The factory reads only
 * "roleID" as a long and uses LEGION_MANAGER_ROLE_CHANGE for both command strings.
 */
using Game.Network;

//删除操作(盟主可以删除成员的任何操作，普通成员只能撤回已经发的操作） 

public class DeleteLeionRequestPktAck : PacketBase
{
	public long m_nRoleID;
	public DeleteLeionRequestPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.LEGION_MANAGER_ROLE_CHANGE;
	}
}

public class DeleteLeionRequestPktAckFactory: PacketFactory
{
	public DeleteLeionRequestPktAckFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.LEGION_MANAGER_ROLE_CHANGE;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		DeleteLeionRequestPktAck packet = new DeleteLeionRequestPktAck();
		packet.m_nRoleID = data.GetLong("roleID");
		return packet;
	}
}
