/*
 * Sends COUNTRY_CITY_FIELD with only the city id, as an int under "cityID". GetRequire builds a
 * new payload on each call, so a later change to m_iCityID applies to the next call.
 */
using Game.Network;
using Sfs2X.Requests;
/// <summary>
/// 国家城战开始中排兵布阵请求
/// </summary>
public class CountryCityFieldPktReq : PacketBase
{
    public int m_iCityID;

    public CountryCityFieldPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.COUNTRY_CITY_FIELD;
    }
    /// <summary>
    /// 排兵布阵请求
    /// </summary>
    /// <returns></returns>
    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutInt("cityID", m_iCityID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
