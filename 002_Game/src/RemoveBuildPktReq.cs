/*
 * Sends REMOVE_BUILDING with the field id under "fieldID" and the building id under "buildingID",
 * both as longs. DeleteBuildPktReq produces the same request and differs only in its field names.
 */
using Game.Network;
using Sfs2X.Requests;

/// <summary>
/// 移除建筑物
/// </summary>
public class RemoveBuildPktReq : PacketBase
{
    public long m_iFieldID;
    public long m_iBuildingID;

    public RemoveBuildPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.REMOVE_BUILDING;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutLong("fieldID", m_iFieldID);
        sfsObject.PutLong("buildingID", m_iBuildingID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
