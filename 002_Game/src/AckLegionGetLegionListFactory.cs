/*
 * Decodes a list of legions from the "legionList" array into LegionInfo objects held by the
 * packet. Create walks the array in order and copies ID, name, level, member count and joined flag
 * from each entry. A missing array leaves the list empty.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Game.Network;

public class AckLegionGetLegionList : PacketBase
{
	/// <summary>
	/// Initialized here so the list is empty, not null, when no array arrives or the array has no
	/// entries.
	/// </summary>
	public List<LegionInfo> m_lstLegionInfos = new List<LegionInfo>();
	public AckLegionGetLegionList()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.LEGION_GET_LEGIOIN_JOIN_LIST;
	}
};

public class AckLegionGetLegionListFactory : PacketFactory
{
	public AckLegionGetLegionListFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.LEGION_GET_LEGIOIN_JOIN_LIST;
	}
	
	public override PacketBase Create (SFSObject data)
	{
		AckLegionGetLegionList pkt = new AckLegionGetLegionList();
		ISFSArray legionList = data.GetSFSArray("legionList");
		if(legionList != null)
		{
			for(int i = 0; i < legionList.Count; i++)
			{
				LegionInfo legionInfo = new LegionInfo();
				ISFSObject legionObj = legionList.GetSFSObject(i);
				legionInfo.m_nLegionID = legionObj.GetLong("legionID");
				legionInfo.m_strLegionName = legionObj.GetUtfString("name");
				legionInfo.m_nLegionLevel = legionObj.GetInt("level");
				legionInfo.m_nCurrentMemberCount = legionObj.GetInt("memberNum");
				legionInfo.m_bIsJion = legionObj.GetBool("isJoined");
				pkt.m_lstLegionInfos.Add(legionInfo);
			}			
		}
		return pkt;
	}
}
