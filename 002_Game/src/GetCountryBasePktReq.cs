/*
 * Sends GET_COUNTRY_BASE with an empty payload. The class has no fields, so every call builds an
 * identical request.
 */
using Game.Network;
using Sfs2X.Requests;

public class GetCountryBasePktReq : PacketBase
{

    public GetCountryBasePktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.GET_COUNTRY_BASE;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
