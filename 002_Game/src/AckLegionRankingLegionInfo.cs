/*
 * Decodes the legion ranking reply into LegionInfo entries in the server's array order. It uses
 * the same shape as the join-list reply but copies only name, level and member count from each
 * entry.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Game.Network;

public class AckLegionGetRankingLegionList : PacketBase
{
	public List<LegionInfo> m_lstLegionInfos = new List<LegionInfo>();
	public AckLegionGetRankingLegionList()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.LEGION_GET_LEGION_RANKING_LIST;
	}
};

public class AckLegionGetRankingLegionListFactory : PacketFactory
{
	public AckLegionGetRankingLegionListFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.LEGION_GET_LEGION_RANKING_LIST;
	}
	
	public override PacketBase Create (SFSObject data)
	{
		AckLegionGetRankingLegionList pkt = new AckLegionGetRankingLegionList();
		// A null array skips the loop, and the packet returns with an empty list.
		ISFSArray legionList = data.GetSFSArray("legionList");
		if(legionList != null)
		{
			for(int i = 0; i < legionList.Count; i++)
			{
				LegionInfo legionInfo = new LegionInfo();
				ISFSObject legionObj = legionList.GetSFSObject(i);
                // Legion ID and joined flag are not set here, so each entry keeps whatever
                // LegionInfo starts with.
                legionInfo.m_strLegionName = legionObj.GetUtfString("name");
				legionInfo.m_nLegionLevel = legionObj.GetInt("level");
				legionInfo.m_nCurrentMemberCount = legionObj.GetInt("memberNum");

				pkt.m_lstLegionInfos.Add(legionInfo);
			}			
		}
		return pkt;
	}
}
