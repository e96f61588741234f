/*
 * Sends COUNTRY_CITY_BATTLE_VALUE carrying a city id and a battle value, both as ints.
 */
using Game.Network;
using Sfs2X.Requests;
/// <summary>
/// 国家城战开始中战略布兵申请
/// </summary>
public class CountryCityOrderPktReq : PacketBase
{
    public int m_iCityID;

    public int m_iBattleValue;

    public CountryCityOrderPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.COUNTRY_CITY_BATTLE_VALUE;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutInt("cityID", m_iCityID);
        // m_iBattleValue is written under the key "serverValue", not under a key named after the
        // field.
        sfsObject.PutInt("serverValue", m_iBattleValue);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
