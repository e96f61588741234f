/*
 * Sends BUILDING_LEVELUP_CANCEL with the fief id under "fieldID" and the building id under
 * "buildingID", both as longs. These keys match the level-up and speed-up requests, so the same id
 * pair works for all three.
 */
using Game.Network;
using Sfs2X.Requests;
/// <summary>
/// 请求升级取消
/// </summary>
public class ReqBuildingLevelUpCancel : PacketBase
{
    public long m_iFiefID;
    public long m_iBuildingID;

    public ReqBuildingLevelUpCancel()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.BUILDING_LEVELUP_CANCEL;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutLong("fieldID", m_iFiefID);
        sfsObject.PutLong("buildingID", m_iBuildingID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
