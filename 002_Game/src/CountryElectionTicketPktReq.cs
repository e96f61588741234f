/*
 * Sends COUNTRY_ELECTION_TICKET with one role id as a long under "roleID". Here the role is picked
 * by id, unlike the appoint request, which sends a name.
 */
using Game.Network;
using Sfs2X.Requests;

public class CountryElectionTicketPktReq : PacketBase
{
    public long m_lRoleID;

    public CountryElectionTicketPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.COUNTRY_ELECTION_TICKET;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        sfsObject.PutLong("roleID", m_lRoleID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
