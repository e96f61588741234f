/*
 * Represents the legion dissolution acknowledgement as a packet with no payload. Create ignores
 * the data and returns a new instance tagged with LEGION_DISSOLUTION's decimal string.
 */
using Game.Network;

public class DisslutionLegionPktAck : PacketBase
{
	public DisslutionLegionPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.LEGION_DISSOLUTION;
	}
}

public class DisslutionLegionPktAckFactory: PacketFactory
{
	public DisslutionLegionPktAckFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.LEGION_DISSOLUTION;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		DisslutionLegionPktAck pkt = new DisslutionLegionPktAck();
		return pkt;
	}
}
