/*
 * Decodes one hero's refreshed state into a single packet. Create copies each key straight into
 * its field with no checks or defaults, so the packet mirrors the reply field for field. The
 * factory relies on the implicit parameterless constructor.
 */
using Game.Network;

public class HeroChangePktAck : PacketBase
{
	public long m_i_heroID;
	public int	m_i_strength;
	public int m_i_intelligence;
	public int m_iSrcStrength;
	public int m_iSrcIntelligence;
	public int	m_iLED;
	public long	m_i_experience;
	public int	m_i_stamina;
	public int	m_iLevel;
	/// <summary>
	/// The three flags start false, but Create always overwrites them from the data.
	/// </summary>
	public bool	m_bAppoint = false;
	public bool m_bFieldManager = false;
	public bool m_bIsArmy = false;
	public int[] m_lstSkill;
	public int[] m_lstGenius;
	public int m_iTransfer;
	public HeroChangePktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.HERO_CHANGE;
	}
}
public class HeroChangePktAckFactory: PacketFactory
{
	public override  PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		HeroChangePktAck packet = new HeroChangePktAck();
		packet.m_i_heroID = data.GetLong("heroSqlID");
		packet.m_i_strength = data.GetInt("strength");
		packet.m_i_intelligence = data.GetInt("intelligence");
		packet.m_iLED = data.GetInt("command");
		packet.m_i_stamina = data.GetInt("stamina");
		packet.m_i_experience = data.GetLong("experience");
		packet.m_bAppoint = data.GetBool("appoint");
		packet.m_bFieldManager = data.GetBool("isFieldAdmin");
		packet.m_bIsArmy = data.GetBool("isArmy");
		// The skill and genius arrays are kept as GetIntArray returns them, so their lengths
		// follow the reply.
		packet.m_lstSkill = data.GetIntArray("skill");
		packet.m_iLevel = data.GetInt("level");
		packet.m_lstGenius = data.GetIntArray("geniusAttrList");
		packet.m_iTransfer = data.GetInt("reborned");
		packet.m_iSrcStrength = data.GetInt("srcSTR");
		packet.m_iSrcIntelligence = data.GetInt("srcINT");
		return packet;
	}
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.HERO_CHANGE;
	}
}
