/*
 * Decodes the legion-creation reply: Create reads the legion ID as a long and the name as a
 * string, and fills a packet with them and a level.
 */
using Game.Network;

public class CreateLegionPktAck : PacketBase
{
	public long		m_nLegionID;
	public string 	m_strLegionName;
	public int		m_nLevel;
	public CreateLegionPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.LEGION_CREATE;
	}
}

public class CreateLegionPktAckFactory: PacketFactory
{
	public CreateLegionPktAckFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.LEGION_CREATE;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		 CreateLegionPktAck pkt = new CreateLegionPktAck();
		long nLegionID = data.GetLong("legionID");
		string strLegionName = data.GetUtfString("name");
		pkt.m_nLegionID = nLegionID;
		// Level is not read from the data; Create fixes it at 1 for every newly created legion.
		pkt.m_nLevel = 1;
		pkt.m_strLegionName = strLegionName;
		return pkt;
	}
}
