/*
 * Sends REMOVE_FIELD with m_iCityID as an int under "cityID", the same request DeleteFiefPktReq
 * builds, so the fief is picked by city rather than by a field id.
 */
using Game.Network;
using Sfs2X.Requests;

public class RemoveFiefPktReq : PacketBase
{
    public int m_iCityID;

    public RemoveFiefPktReq()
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
