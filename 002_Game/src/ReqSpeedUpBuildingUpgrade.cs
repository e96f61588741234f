/*
 * Sends the literal command "125" with the field id under "fieldID" and the building id under
 * "buildingID", both as longs, which name the building whose upgrade is sped up.
 */
using Game.Network;
using Sfs2X.Requests;
/// <summary>
/// 建筑物加速
/// </summary>
public class ReqSpeedUpBuildingUpgrade : PacketBase
{
    public long m_iFieldID;
    public long m_iBuildingID;

    public ReqSpeedUpBuildingUpgrade()
    {
        m_strPacketCmd = "" + 125;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutLong("fieldID", m_iFieldID);
        sfsObject.PutLong("buildingID", m_iBuildingID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
