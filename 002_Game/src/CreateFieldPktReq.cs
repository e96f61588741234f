/*
 * Sends CREATE_FIELD with m_iCityID as an int under "cityID". The city id is an int here, while
 * field ids in the other requests travel as longs.
 */
using Game.Network;
using Sfs2X.Requests;

public class CreateFieldPktReq : PacketBase
{
    public int m_iCityID;

    public CreateFieldPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.CREATE_FIELD;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        sfsObject.PutInt("cityID", m_iCityID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
