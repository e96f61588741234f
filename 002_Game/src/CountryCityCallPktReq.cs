/*
 * Sends COUNTRY_CITY_CALL with two ints: the city id under "cityID" and m_iCallIndex under
 * "index". Note that the payload key is "index", not the field's name.
 */
using Game.Network;
using Sfs2X.Requests;

public class CountryCityCallPktReq : PacketBase
{
    public int m_iCityID;
    public int m_iCallIndex;

    public CountryCityCallPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.COUNTRY_CITY_CALL;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutInt("cityID", m_iCityID);
        sfsObject.PutInt("index", m_iCallIndex);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
