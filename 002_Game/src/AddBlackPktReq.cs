/*
 * Builds an extension request with the literal command string "201" and a payload holding only
 * m_i_roleID as a long under "roleID". GetRequire reads the field when it runs, so set it first.
 */
using Game.Network;
using Sfs2X.Requests;
/// <summary>
/// add the role to my blacklist.
/// </summary>
public class AddBlackPktReq : PacketBase
{
    public long m_i_roleID;
    public AddBlackPktReq()
    {
        m_strPacketCmd = "" + 201;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutLong("roleID", m_i_roleID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
