/*
 * Decodes the reply to cancelling a mobilization: Create reads "cityID" as an int and
 * "mobilizationID" as a long into the two fields. Both classes build their command string from
 * LEGION_MOBILIZE_CANCEL, so changing that value affects both.
 */
using Sfs2X.Entities.Data;
using Game.Network;

public class CancelRequestMobilizePktAck : PacketBase
{
	public int		m_nCityID;
	public long	m_nMobilizeID;
	public CancelRequestMobilizePktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.LEGION_MOBILIZE_CANCEL;
	}
}

public class CancelRequestMobilizePktAckFactory: PacketFactory
{
	public CancelRequestMobilizePktAckFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.LEGION_MOBILIZE_CANCEL;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		 CancelRequestMobilizePktAck pkt = new CancelRequestMobilizePktAck();
		pkt.m_nCityID = data.GetInt("cityID");
		pkt.m_nMobilizeID = data.GetLong("mobilizationID");
		return pkt;
	}
}
