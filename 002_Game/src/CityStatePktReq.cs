/*
 * Sends the literal command "120" rather than a PACKET_REQ member, with m_iCityID as an int under
 * "cityID".
 */
using Game.Network;
using Sfs2X.Requests;

public class CityStatePktReq : PacketBase
{
    public int m_iCityID;

    public CityStatePktReq()
    {
        m_strPacketCmd = "" + 120;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        sfsObject.PutInt("cityID", m_iCityID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
