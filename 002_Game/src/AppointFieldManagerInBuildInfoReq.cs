/*
 * Packs a field id and a hero id, as longs under "fieldID" and "heroID", into a request with the
 * literal command "121". Both fields are read when GetRequire runs, so an unset one goes out as 0.
 */
using Game.Network;
using Sfs2X.Requests;

/// <summary>
/// 委任城战武将
/// </summary>
internal class AppointFieldManagerInBuildInfoReq : PacketBase
{
    public long m_lFieldID;
    public long m_lHeroID;
    public AppointFieldManagerInBuildInfoReq()
    {
        m_strPacketCmd = "" + 121;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutLong("fieldID", m_lFieldID);
        sfsObject.PutLong("heroID", m_lHeroID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
