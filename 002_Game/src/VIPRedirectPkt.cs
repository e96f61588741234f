/*
 * Decodes the player's current VIP status into level, experience, a returnable amount and two
 * description strings. All are read directly from the data with no checks.
 */
using Sfs2X.Entities.Data;
using Game.Network;


// 请求VIP返还回具体的返还数目
internal class AckVIPRoleCurInfo : PacketBase
{
	public int		m_iVIPLevel;
	public int		m_iVIPExp;
	// vip返还玩家返还的银两,大于0时表示有银两可以返还;等于0表示没有银两可返回
	public int		m_iReturnGold;
	public string 	m_strDes1;
	public string 	m_strDes2;
	public AckVIPRoleCurInfo()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.VIP_ROLE_CUR_INFO;
	}
}

public class AckVIPRoleCurInfoFactory: PacketFactory
{
	public AckVIPRoleCurInfoFactory()
	{
	}
	
	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.VIP_ROLE_CUR_INFO;
	}
	
	public override PacketBase Create(SFSObject data)
	{
		AckVIPRoleCurInfo pkt = new AckVIPRoleCurInfo();
		pkt.m_iVIPLevel 	= data.GetInt("level");
		pkt.m_iVIPExp		= data.GetInt("exp");
		pkt.m_iReturnGold	= data.GetInt("returnYB");
		// Both description strings are copied as sent, one per key.
		pkt.m_strDes1 = data.GetUtfString("des1");
		pkt.m_strDes2 = data.GetUtfString("des2");
		return pkt;
	}
}
