/*
 * Decodes one hero's record into a packet. The database ID from "heroSqlID" is kept apart from the
 * table ID from "heroID". Create fills every field from the data in a single pass.
 */
using Sfs2X.Entities.Data;
using Game.Network;

//请求搜索武将
public class HeroInfoPktAck : PacketBase
{
	public long		m_iID;
	public string	m_strName;
	public int 			m_iTableID;
	public long		m_iExperience;
	public int			m_iIntelligence;
	public int			m_iStrength;
	public int			m_iSrcIntelligence;
	public int			m_iSrcStrength;
	public int			m_iLeader;
	public int			m_iLevel;
	public int[]			m_lstSkills;
	public int[]			m_lstGenius;
	public int 			m_iTransfer;
	public HeroInfoPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.HERO_INFO;
		// Create replaces this two-slot array with the "skill" array, so only a packet built
		// without the factory keeps it.
		m_lstSkills = new int[2];
	}
};

//请求搜索武将
public class HeroInfoPktAckFactory : PacketFactory
{
	public HeroInfoPktAckFactory()
	{
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		HeroInfoPktAck packet = new HeroInfoPktAck();
		packet.m_iID		= data.GetLong("heroSqlID");
		packet.m_strName	= data.GetUtfString("name");
		packet.m_iTableID		= data.GetInt("heroID");
		packet.m_iExperience	= data.GetLong("experience");
		packet.m_iIntelligence	= data.GetInt("intelligence");
		// Source strength and intelligence are read next to the current values, so callers have
		// both numbers.
		packet.m_iSrcStrength = data.GetInt("srcSTR");
		packet.m_iSrcIntelligence = data.GetInt("srcINT");
		packet.m_iStrength		= data.GetInt("strength");
		packet.m_iLeader	=	data.GetInt("command");
		packet.m_iLevel 	= data.GetInt("level");
		packet.m_lstSkills = data.GetIntArray("skill");
		packet.m_lstGenius = data.GetIntArray("geniusAttrList");
		packet.m_iTransfer = data.GetInt("reborned");
		return packet;
	}
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.HERO_INFO;
	}
}
