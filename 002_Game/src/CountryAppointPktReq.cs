/*
 * Sends COUNTRY_APPOINT with an int type and a role name. The name goes as a UTF string under
 * "roleName", so the target is picked by name, not by id.
 */
using Game.Network;
using Sfs2X.Requests;

public class CountryAppointPktReq : PacketBase
{
    public int m_iType;
    public string m_strName;

    public CountryAppointPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.COUNTRY_APPOINT;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutInt("type", m_iType);
        sfsObject.PutUtfString("roleName", m_strName);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
