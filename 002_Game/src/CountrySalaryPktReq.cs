/*
 * Sends COUNTRY_SALARY with an empty payload. No role, amount or other field is sent, so the
 * command string is all the request carries.
 */
using Game.Network;
using Sfs2X.Requests;
/// <summary>
/// 国家俸禄领取
/// </summary>
public class CountrySalaryPktReq : PacketBase
{
    public CountrySalaryPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.COUNTRY_SALARY;
    }
    /// <summary>
    /// 获得请求
    /// </summary>
    /// <returns></returns>
    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
