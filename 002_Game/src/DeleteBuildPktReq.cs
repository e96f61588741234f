/*
 * Sends REMOVE_BUILDING with the fief id under "fieldID" and the building id under "buildingID",
 * both as longs. RemoveBuildPktReq builds the same command and payload.
 */
using Game.Network;
using Sfs2X.Requests;

/// <summary>
/// 删除建筑物
/// </summary>
public class DeleteBuildPktReq : PacketBase
{
    public long m_iFiefID;
    public long m_iBuildID;

    public DeleteBuildPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.REMOVE_BUILDING;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutLong("fieldID", m_iFiefID);
        sfsObject.PutLong("buildingID", m_iBuildID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
