/*
 * Sends free text under the "bug" key of the SEND_BUG_REQ command; m_strContent must be set before
 * GetRequire is called.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;


public class BugSendReq : PacketBase
{
    public string m_strContent;

    public BugSendReq()
    {
        m_strPacketCmd = "" + (ushort)PACKET_REQ.SEND_BUG_REQ;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        data.PutUtfString("bug", m_strContent);
        return new ExtensionRequest(m_strPacketCmd, data);
    }
}
