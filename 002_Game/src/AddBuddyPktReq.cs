/*
 * Sends the literal command "200" with m_i_roleID as a long under "roleID". The payload has the
 * same shape as the add-to-blacklist request; only the command string differs.
 */
using Game.Network;
using Sfs2X.Requests;
/// <summary>
/// from my masterroom invite friend.
/// </summary>
public class AddBuddyPktReq : PacketBase
{
    public long m_i_roleID;
    public AddBuddyPktReq()
    {
        m_strPacketCmd = "" + 200;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutLong("roleID", m_i_roleID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
