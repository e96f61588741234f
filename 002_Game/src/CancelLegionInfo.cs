/*
 * Represents the acknowledgement for leaving a legion. The packet holds no fields, and the
 * factory's Create ignores the data and returns a fresh instance on each call.
 */
using Game.Network;

public class CancelLegionPktAck : PacketBase
{
	public CancelLegionPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.LEGION_QUIT;
	}
}

public class CancelLegionPktAckFactory: PacketFactory
{
	public CancelLegionPktAckFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.LEGION_QUIT;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		CancelLegionPktAck pkt = new CancelLegionPktAck();
		return pkt;
	}
}
