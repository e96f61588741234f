/*
 * Sends GET_AREA_CITY, cast to its integer value and turned into a string, with m_iAreaID as an
 * int under "areaID".
 */
using Game.Network;
using Sfs2X.Requests;

public class AreaCityPktReq : PacketBase
{
    public int m_iAreaID;

    public AreaCityPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.GET_AREA_CITY;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        sfsObject.PutInt("areaID", m_iAreaID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
