/*
 * Sends SEARCH_HERO_GET_ARMYS with an empty payload. The class has no fields, so each call builds
 * the same request.
 */
using Game.Network;
using Sfs2X.Requests;
/// <summary>
/// 请求得到目前部队的信息
/// </summary>
public class ReqSearchHeroGetArmy : PacketBase
{
    public ReqSearchHeroGetArmy()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.SEARCH_HERO_GET_ARMYS;
    }
    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }    
}
