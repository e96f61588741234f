/*
 * Sends the literal command "206" with m_strName as a UTF string under "roleName". The lookup
 * therefore goes by role name, not by the long role id the other buddy requests send.
 */
using Game.Network;
using Sfs2X.Requests;
/// <summary>
/// Ask the server where this user is.
/// </summary>
public class SearchBuddyPktReq : PacketBase
{
    public string m_strName;
    public SearchBuddyPktReq()
    {
        m_strPacketCmd = "" + 206;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutUtfString("roleName", m_strName);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
