/*
 * Puts the id of the city to attack as an int under "cityID" in a GET_CITY_BATTLE request. Set
 * m_iCityID before calling GetRequire, which reads it at call time.
 */
using Game.Network;
using Sfs2X.Requests;
using Sfs2X.Util;

/// <summary>
/// 征伐
/// </summary>
internal class CityBattleReq : PacketBase
{
    /// <summary>
    /// 要征伐城池的id
    /// </summary>
    public int m_iCityID;
    public CityBattleReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.GET_CITY_BATTLE;
    }
    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutInt("cityID", m_iCityID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
