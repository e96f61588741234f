/*
 * Asks for a slice of the country event log. m_iEventIndex goes under "index" and m_iEventNum
 * under "num", both as ints.
 */
using Game.Network;
using Sfs2X.Requests;
/// <summary>
/// 请求国家事件
/// </summary>
public class GetCountryEventLogPktReq : PacketBase
{

    public int m_iEventIndex;
    public int m_iEventNum;
    /// <summary>
    /// 默认构造
    /// </summary>
    public GetCountryEventLogPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.GET_COUNTRY_EVENT_LOG;
    }
    /// <summary>
    /// 得到国家事件
    /// </summary>
    /// <returns></returns>
    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        // Both ints are sent exactly as set, so a fresh instance sends index 0 and num 0.
        sfsObject.PutInt("index", m_iEventIndex);
        sfsObject.PutInt("num", m_iEventNum);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
