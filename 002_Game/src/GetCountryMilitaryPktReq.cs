/*
 * Sends GET_COUNTRY_MILITARY with an empty SFSObject. There are no fields to set, so every
 * instance builds the same request.
 */
using Game.Network;
using Sfs2X.Requests;

public class GetCountryMilitaryPktReq : PacketBase
{

    public GetCountryMilitaryPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.GET_COUNTRY_MILITARY;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
