/*
 * Sends GET_COUNTRY_ELECTION with an empty payload. There are no fields to fill, so the command
 * alone selects the request.
 */
using Game.Network;
using Sfs2X.Requests;

public class GetCountryElectionPktReq : PacketBase
{

    public GetCountryElectionPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.GET_COUNTRY_ELECTION;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
