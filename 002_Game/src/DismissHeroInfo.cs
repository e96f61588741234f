/*
 * Decodes the dismiss-hero reply: Create reads "heroID" as a long into m_iHeroID. Packet and
 * factory share the DISMISS_HERO command string.
 */
using Game.Network;

//遣散武将
public class DismissHeroPktAck : PacketBase
{
	public long m_iHeroID;
	public DismissHeroPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.DISMISS_HERO;
	}
}

//遣散武将
public class DismissHeroPktAckFactory: PacketFactory
{
	public DismissHeroPktAckFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.DISMISS_HERO;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		 DismissHeroPktAck packet = new DismissHeroPktAck();
		packet.m_iHeroID = data.GetLong("heroID");
		return packet;	
	}
}
