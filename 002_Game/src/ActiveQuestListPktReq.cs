/*
 * Request for the active quest list. It sends an empty parameter object, so the command string
 * alone identifies the request.
 */
using Game.Base;
using Game.Network;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;


public class ActiveQuestListPktReq : PacketBase
{
    public ActiveQuestListPktReq()
    {
        m_strPacketCmd = "" + (ushort)PACKET_REQ.REQ_ACTIVE_QUEST_LIST;
    }

    public override ExtensionRequest GetRequire() 
    {
        SFSObject data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, data);
        
    }

    /// <summary>
    /// Log text: the command number in brackets followed by a fixed label.
    /// </summary>
    public override string ToString()
    {
        return "[" + (ushort)PACKET_REQ.REQ_ACTIVE_QUEST_LIST + "]获取活动列表:";
    }
}
