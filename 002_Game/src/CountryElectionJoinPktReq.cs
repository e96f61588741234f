/*
 * Sends COUNTRY_ELECTION_JOIN with an empty SFSObject. Nothing is set on the instance, so the
 * command alone carries the request.
 */
using Game.Network;
using Sfs2X.Requests;

public class CountryElectionJoinPktReq : PacketBase
{
    public CountryElectionJoinPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.COUNTRY_ELECTION_JOIN;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
