/*
 * Builds the monster-mode requests for entering by type, listing and adding armies, fighting,
 * resetting and asking for the last time. Each class stores its PACKET_REQ command as text and
 * packs its public fields into a new SFSObject on every GetRequire call. The classes have no
 * access modifier, so they are internal to the assembly.
 */
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;

#region 发送请求

class MonsterAddAllArmyReq : Game.Network.PacketBase
{
	public long[] m_vecArmyID;
	
	public MonsterAddAllArmyReq()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.MONSTER_ADD_ALLARMY;
	}
	
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		// The constructor does not allocate m_vecArmyID, so the caller assigns it before
		// GetRequire.
		sfso.PutLongArray("armyIDs", m_vecArmyID);
		return new ExtensionRequest(m_strPacketCmd, sfso);

	}
}

class MonsterArmyPktReq : Game.Network.PacketBase
{
	public MonsterArmyPktReq()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.MONSTER_ARMY_LIST;
	}
	
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}
}

class MonsterEnterPktReq : Game.Network.PacketBase
{
	public int m_iID;
	
	public MonsterEnterPktReq()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.MONSTER_ENTER;
	}
	
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		// m_iID is sent under the key typeID.
		sfso.PutInt("typeID", m_iID);
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}
}

class MonsterFightExPktReq : Game.Network.PacketBase
{
	public long m_lID;
	public int m_iPos;
	public long[] m_vecArmyID;
	public int[] m_vecArmyNum;
	
	public MonsterFightExPktReq()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.MONSTER_FIGHT_EX;
	}
	
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		sfso.PutLong("ID", m_lID);
		sfso.PutInt("position", m_iPos);
		sfso.PutLongArray("armyIDs", m_vecArmyID);
		// IDs and counts go out as two separate arrays. Any pairing of an ID with a count by
		// position is kept by the caller.
		sfso.PutIntArray("armyNums", m_vecArmyNum);
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}
}

class MonsterLastTimeReq : Game.Network.PacketBase
{
	public MonsterLastTimeReq()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.MONSTER_LAST_TIME;
	}
	
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}
}

class MonsterResetPktReq : Game.Network.PacketBase
{
	public long m_lID;
	public int m_iReset;
	
	public MonsterResetPktReq()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.MONSTER_RESET;
	}
	
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		sfso.PutLong("ID", m_lID);
		// m_iReset is sent as resetTimes, next to the 64-bit ID.
		sfso.PutInt("resetTimes", m_iReset);
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}
}
#endregion
