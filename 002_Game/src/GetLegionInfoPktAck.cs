/*
 * Decodes the player's legion state into one packet: scalar legion details plus a list of
 * mobilizations. Create first reads each scalar into a local and then copies it onto the packet.
 * It reads "serviceValue" directly, and last it walks the optional "mobilizeList" array.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Game.Network;

//获取当前登录玩家的联盟查询,用来恢复玩家联盟状态的
public class GetLegionInfoPktAck : PacketBase
{
	public long m_nLegionID;
	public string m_strLegionName;
	public string m_strLeaderName;
	public int	  m_nCurrentMemberCount;
	public int	  m_nLevel;
	public string m_strAnncounment;
	public int	  m_nCountryID;
	public int	  m_nPositionOffice;
	public int	  m_iServerValue;
	
	/// <summary>
	/// Starts empty, so a reply without "mobilizeList" yields an empty list rather than null.
	/// </summary>
	public List<LegionMobilize> m_lstMobilize = new List<LegionMobilize>();
	public GetLegionInfoPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.LEGION_GET_INFO;
	}
}

public class GetLegionInfoPktAckFactory: PacketFactory
{
	public GetLegionInfoPktAckFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.LEGION_GET_INFO;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		GetLegionInfoPktAck pkt = new GetLegionInfoPktAck();
		long nLegionID = data.GetLong("legionID");
		int nLevel = data.GetInt("level");
		int nMemberCount = data.GetInt("memberNum");
		string legionName = data.GetUtfString("name");
		string leaderName = data.GetUtfString("leaderName");
		string notice = data.GetUtfString("notice");
		int nCountryID = data.GetInt("countryID");
		int posOffcie = data.GetInt("positionOffice");
		pkt.m_nLegionID = nLegionID;
		pkt.m_strLegionName = legionName;
		pkt.m_strLeaderName = leaderName;
		pkt.m_nLevel = nLevel;
		pkt.m_nCurrentMemberCount = nMemberCount;
		pkt.m_strAnncounment = notice;
		pkt.m_nCountryID	=	nCountryID;
		pkt.m_nPositionOffice = posOffcie;
		pkt.m_iServerValue = data.GetInt("serviceValue");
		ISFSArray mobilizeArray = data.GetSFSArray("mobilizeList");
		// A missing array skips the loop. Otherwise the entries keep the server's order.
		if(mobilizeArray != null)
		{
		for(int i=0; i < mobilizeArray.Count; i++)
		{
			ISFSObject mobilizeObj = mobilizeArray.GetSFSObject(i);
			LegionMobilize legionM = new LegionMobilize();
			legionM.m_nMobilizeID = mobilizeObj.GetLong("mobilizationID");
			legionM.m_nCityID = mobilizeObj.GetInt("cityID");
			// Passes each city ID to GameLog.Log as it is read, once per mobilization entry.
			GameLog.Log("legionM.m_nCityID = "+legionM.m_nCityID);
			// Left time and joined count are read as ints, while the mobilization ID is a long.
			legionM.m_nLefTime = mobilizeObj.GetInt("leftTime");
			legionM.m_nJionArmyCount = mobilizeObj.GetInt("joinedNum");
			pkt.m_lstMobilize.Add(legionM);
		}
		}
		return pkt;
	}
}
