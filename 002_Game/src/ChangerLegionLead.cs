/*
 * Decodes the change-of-leader reply, which carries one long, the "roleID" from the data. Packet
 * and factory both turn LEGION_CHANGE_LEADER into its decimal string, so they name the same
 * command.
 */
using Game.Network;

//修改盟主
public class ChangerLegionLeadPktAck : PacketBase
{
	public long m_nRoleID;
	public ChangerLegionLeadPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.LEGION_CHANGE_LEADER;
	}
}

public class ChangerLegionLeadPktAckFactory: PacketFactory
{
	public ChangerLegionLeadPktAckFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.LEGION_CHANGE_LEADER;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		ChangerLegionLeadPktAck pkt = new ChangerLegionLeadPktAck();
		pkt.m_nRoleID = data.GetLong("roleID");
		return pkt;
	}
	
}
