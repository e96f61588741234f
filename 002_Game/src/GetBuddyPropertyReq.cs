/*
 * Sends the literal command "202" with an empty payload. No fields are set, so each instance
 * builds the same request.
 */
using Game.Network;
using Sfs2X.Requests;
/// <summary>
/// 客户端请求列表
/// </summary>
public class GetBuddyPropertyReq : PacketBase
{

    public GetBuddyPropertyReq()
    {
        m_strPacketCmd = "" + 202;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
