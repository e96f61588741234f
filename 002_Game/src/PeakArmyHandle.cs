/*
 * Builds the peak-mode requests for entering, leaving, auto play, reading a table, joining its
 * queue and deploying armies. Each constructor sets its PACKET_REQ command as text, and GetRequire
 * packs the public fields into a new SFSObject. The info, join-queue and deploy requests share one
 * level and index pair, sent under the same levelID and tableID keys.
 */
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;

#region 发送请求
/// <summary>
/// This is separate from ReqPeakExit: it sends PEAK_ARMY_EXIT, also with no parameters.
/// </summary>
public class ReqPeakArmyExit : Game.Network.PacketBase
{
    public ReqPeakArmyExit()
	{
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.PEAK_ARMY_EXIT;
	}

	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, sfso);
	}  
}


/// <summary>
/// Sends the auto-play command with an empty parameter object.
/// </summary>
public class ReqPeakAuto : Game.Network.PacketBase
{
    public ReqPeakAuto()
	{
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.PEAK_AUTO;
	}

	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, sfso);
	} 
}

class ReqPeakBattleDeploy : Game.Network.PacketBase
{
    public int m_iLevel;
    public int m_iIndex;
    /// <summary>
    /// The constructor does not allocate this array, so the caller sets the army IDs before
    /// GetRequire.
    /// </summary>
    public long[] m_lstDeployArmys;
    public ReqPeakBattleDeploy()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.PEAK_BATTLE_DEPLOY;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        sfso.PutInt("levelID", m_iLevel);
        // m_iIndex is sent under the key tableID, next to the level as levelID.
        sfso.PutInt("tableID", m_iIndex);
        sfso.PutLongArray("armyIDs", m_lstDeployArmys);

        return new ExtensionRequest(m_strPacketCmd, sfso);
    }   
}

class ReqPeakEnter : Game.Network.PacketBase
{
	public ReqPeakEnter()
	{
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.PEAK_ENTER;
	}

	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, sfso);
	}
}

class ReqPeakExit : Game.Network.PacketBase
{
	public ReqPeakExit()
	{
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.PEAK_EXIT;
	}

	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

/// <summary>
/// Uses the same levelID and tableID keys as the deploy and join-queue requests, under
/// PEAK_GET_INFO.
/// </summary>
class ReqPeakInfo : Game.Network.PacketBase
{
    public int m_iLevel;
    public int m_iIndex;
    public ReqPeakInfo()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.PEAK_GET_INFO;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        sfso.PutInt("levelID", m_iLevel);
        sfso.PutInt("tableID", m_iIndex);
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }    
}

class ReqPeakJoinQueue : Game.Network.PacketBase
{
    public int m_iLevel;
    public int m_iIndex;
    public ReqPeakJoinQueue()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.PEAK_JOIN_QUEUE;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        sfso.PutInt("levelID", m_iLevel);
        sfso.PutInt("tableID", m_iIndex);
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }    
}
#endregion
