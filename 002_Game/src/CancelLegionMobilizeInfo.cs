/*
 * Decodes the cancel-army-mobilization reply, whose only payload is the army ID read as a long
 * from "armyID". Packet and factory both derive their command from LEGION_ARMY_MOBILIZE_CANCEL.
 */
using Game.Network;

public class CancelLegionMobilizePktAck : PacketBase
{
	public long m_ArmyID;
	public CancelLegionMobilizePktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.LEGION_ARMY_MOBILIZE_CANCEL;
	}
}

public class CancelLegionMobilizePktAckFactory: PacketFactory
{
	public CancelLegionMobilizePktAckFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.LEGION_ARMY_MOBILIZE_CANCEL;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		CancelLegionMobilizePktAck pkt = new CancelLegionMobilizePktAck();
		long armyID = data.GetLong("armyID");
		pkt.m_ArmyID = armyID;
		return pkt;
	}
}
