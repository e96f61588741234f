/*
 * Decodes the hero-search refresh reply into the offered hero table IDs, a hire count and a left
 * time. The factory's class name differs from SearchHeroPktAck, but both use SEARCH_HERO.
 */
using Game.Network;
//请求刷新新武将回应
public class SearchHeroPktAck : PacketBase
{
	public int[] m_lstTableID;
	public int		m_iHireNum;
	public long	m_lLeaveTime;
	public SearchHeroPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.SEARCH_HERO;
	}
}

//请求刷新新武将回应
public class RandomNewHeroPktAckFactory: PacketFactory
{
	public RandomNewHeroPktAckFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.SEARCH_HERO;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		SearchHeroPktAck packet = new SearchHeroPktAck();
		packet.m_lstTableID = data.GetIntArray("tableIDs");
		packet.m_lLeaveTime = data.GetLong("leftTime");
		packet.m_iHireNum = data.GetInt("hireNum");
		
		return packet;
	}
}
