/*
 * Sends the literal command "203" with m_i_roleID as a long under "roleID". It pairs with the
 * add-buddy request, which sends "200" with the same key.
 */
using Game.Network;
using Sfs2X.Requests;
/// <summary>
/// Remove my friends list role.
/// </summary>
public class RemoveBuddyPktReq : PacketBase
{
    public long m_i_roleID;
    public RemoveBuddyPktReq()
    {
        m_strPacketCmd = "" + 203;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutLong("roleID", m_i_roleID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
