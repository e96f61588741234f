/*
 * Sends GET_CITY with m_iCityID under "cityID". The city state and city battle requests use the
 * same key, so only the command tells them apart.
 */
using Game.Network;
using Sfs2X.Requests;

public class CityInfoPktReq : PacketBase
{
    public int m_iCityID;

    public CityInfoPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.GET_CITY;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        sfsObject.PutInt("cityID", m_iCityID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
