/*
 * Sends the literal command "204" with m_i_roleID as a long under "roleID". This is the same
 * payload shape as the add-to-blacklist request, which uses "201".
 */
using Game.Network;
using Sfs2X.Requests;
/// <summary>
/// Remove my blacklist role.
/// </summary>
public class RemoveBlackPktReq : PacketBase
{
    public long m_i_roleID;

    public RemoveBlackPktReq()
    {
        m_strPacketCmd = "" + 204;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutLong("roleID", m_i_roleID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
