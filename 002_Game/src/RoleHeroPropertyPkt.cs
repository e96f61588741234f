/*
 * Decodes all of a player's heroes into HeroInfo structs, one per "heroList" entry. For each hero,
 * Create reads the stats and flags, then walks the nested "equipList" to fill two parallel item
 * lists, then reads the skill and genius arrays before adding the struct. A missing outer array
 * gives an empty hero list. A missing equip list gives empty item lists, not null ones.
 */
using Sfs2X.Entities.Data;
using System.Collections.Generic;
using Game.Network;


//请求玩家所有武将列表
public class RoleHeroPropertyPktAck : PacketBase
{
	/// <summary>
	/// A struct, so the list stores copies. Editing an element taken from m_lst_heros does not
	/// change the stored entry, though its List and array fields still point to the same objects.
	/// </summary>
	public struct HeroInfo
	{
		public long m_iID;
		public int m_iTableID;
		public string m_strName;
		public long m_iExperience;
		public int m_iLevel;
		public int m_iStrength;
		public int m_iIntelligence;
		public int m_iSrcStrength;
		public int m_iSrcIntelligence;
		public int m_iLeader;
		public bool m_bAppoint;
		public bool m_bManager;
		public bool m_bIsArmy;
		public int m_iTransfer;
		public List<long> m_lstItemID;
		public List<int>	m_lstItemTableID;
		public int[]			m_lstSkills;
		public int[]			m_lstGenius;
	};
	public List<HeroInfo>	m_lst_heros = new	List<HeroInfo>();
	public RoleHeroPropertyPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.ROLE_HERO_PROPERTY;
	}
};

//请求玩家所有武将列表
public class RoleHeroPropertyPktAckFactory : PacketFactory
{
	public RoleHeroPropertyPktAckFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.ROLE_HERO_PROPERTY;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		RoleHeroPropertyPktAck packet = new RoleHeroPropertyPktAck();
		ISFSArray array		= data.GetSFSArray("heroList");
		if(array != null)
		{
			for(int i = 0; i < array.Size(); i++)
			{
				ISFSObject heroObj  = array.GetSFSObject(i);
				RoleHeroPropertyPktAck.HeroInfo newHero;
				newHero = new RoleHeroPropertyPktAck.HeroInfo();
				newHero.m_strName = heroObj.GetUtfString("name");
				newHero.m_iID = heroObj.GetLong("heroSqlID");
				newHero.m_iTableID     = heroObj.GetInt("heroID");
				newHero.m_iExperience  = heroObj.GetLong("experience");
				newHero.m_iLevel = heroObj.GetInt("level");
				newHero.m_iLeader = heroObj.GetInt("command");
				newHero.m_bAppoint = heroObj.GetBool("appoint");
				newHero.m_bManager = heroObj.GetBool("isFieldAdmin");
				newHero.m_bIsArmy =heroObj.GetBool("isArmy");
				newHero.m_iStrength = heroObj.GetInt("strength");
				newHero.m_iIntelligence = heroObj.GetInt("intelligence");
				newHero.m_iTransfer = heroObj.GetInt("reborned");
				newHero.m_iSrcStrength = heroObj.GetInt("srcSTR");
				newHero.m_iSrcIntelligence = heroObj.GetInt("srcINT");
				// Allocated before the equipment is read, so both lists exist even when
				// "equipList" is absent.
				newHero.m_lstItemID		= new List<long>();
				newHero.m_lstItemTableID = new List<int>();
				ISFSArray itemArray 	= heroObj.GetSFSArray("equipList");
				if(itemArray != null)
				{
						for(int j = 0; j < itemArray.Count; j++)
					{
						ISFSObject itemResp = itemArray.GetSFSObject(j);
						// Each pass adds to both lists at once, so index j of m_lstItemID and of
						// m_lstItemTableID describe the same item.
						newHero.m_lstItemID.Add(itemResp.GetLong("itemSqlID"));
						newHero.m_lstItemTableID.Add(itemResp.GetInt("itemID"));
					}
				}
				newHero.m_lstSkills = heroObj.GetIntArray("skill");
				newHero.m_lstGenius = heroObj.GetIntArray("geniusAttrList");
				// Added last because the struct is copied into the list here; fields assigned to
				// newHero afterwards would not reach the stored entry.
				packet.m_lst_heros.Add(newHero);
			}
		}
		return packet;
	}
}
