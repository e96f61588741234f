/*
 * Sends REMOVE_FIELD with m_iCityID as an int under "cityID", which is the same command and
 * payload that RemoveFiefPktReq builds.
 */
using Game.Network;
using Sfs2X.Requests;

public class DeleteFiefPktReq : PacketBase
{
    public int m_iCityID;

    public DeleteFiefPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.REMOVE_FIELD;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        sfsObject.PutInt("cityID", m_iCityID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
