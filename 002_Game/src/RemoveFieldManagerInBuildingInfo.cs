/*
 * Sends the literal command "122" with only the field id, as a long under "fieldID". Unlike the
 * appoint request ("121"), it sends no hero id.
 */
using Game.Network;
using Sfs2X.Requests;

/// <summary>
/// 城战撤除武将
/// </summary>
public class RemoveFieldManagerInBuildingInfo : PacketBase
{
    public long m_lFieldID;
    public RemoveFieldManagerInBuildingInfo()
    {
        m_strPacketCmd = "" + 122;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutLong("fieldID", m_lFieldID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
