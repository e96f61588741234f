/*
 * Request to claim an active quest reward. It sends m_iID under "id" and m_iIndex under "index"
 * with the REQ_ACTIVE_QUEST_REWARD command string.
 */
using Game.Base;
using Game.Network;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;


public class ActiveQuestRewardPktReq : PacketBase
{
    public int m_iID;
    public int m_iIndex;
    public ActiveQuestRewardPktReq()
    {
        m_strPacketCmd = "" + (ushort)PACKET_REQ.REQ_ACTIVE_QUEST_REWARD;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        data.PutInt("id", m_iID);
        data.PutInt("index", m_iIndex);
        return new ExtensionRequest(m_strPacketCmd, data);

    }

    /// <summary>
    /// Log text holds the command number and both sent values, so a logged request can be matched
    /// to its parameters.
    /// </summary>
    public override string ToString()
    {
        return "[" + (ushort)PACKET_REQ.REQ_ACTIVE_QUEST_REWARD + "]获取活动奖励: m_iID = " + m_iID + " m_iIndex = " + m_iIndex;
    }
}
