/*
 * Builds the ranking requests for the level ranking, the list of roles to match against, a chosen
 * role's army deployment and a match using the player's armies. Each constructor fixes its
 * PACKET_REQ command as text. GetRequire writes the public fields into a new SFSObject.
 */
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;

#region 发送请求
public class ReqLevelRanking : Game.Network.PacketBase
{
	public ReqLevelRanking()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.RANKING_NEW_LEVELRANK;
	}
	
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}
}

public class ReqRankingMatch : Game.Network.PacketBase
{
	public long m_lRoleID;
	public long [] m_lstArmyIDs;
	
	public ReqRankingMatch()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.RANKING_MATCH;
	}
	
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		
		sfso.PutLong("roleID", m_lRoleID);
		// The army IDs go under listArmy, not the armyIDs key used by other requests. The
		// constructor does not allocate this array.
		sfso.PutLongArray("listArmy",m_lstArmyIDs);
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}
}

class ReqRankingMatchArmyDeploy : Game.Network.PacketBase
{
	public long m_lRoleID;
	
	public ReqRankingMatchArmyDeploy()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.RANKING_MATCH_ARMY_DEPLOY;
	}
	
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		
		// Sends only the chosen role's 64-bit ID.
		sfso.PutLong("roleID", m_lRoleID);
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}    
}

public class ReqRankingMatchRoleInfo : Game.Network.PacketBase
{
	public ReqRankingMatchRoleInfo()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.RANKING_MATH_ROLES;
	}
	
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}
}
#endregion
