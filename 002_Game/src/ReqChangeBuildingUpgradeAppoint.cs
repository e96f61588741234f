/*
 * Sends the literal command "124" with a field id, a building id and an array of hero ids. It uses
 * the same keys as the level-up request, which sends LEVELUP_BUILDING instead.
 */
using Game.Network;
using Sfs2X.Requests;
/// <summary>
/// 武将任务变更
/// </summary>
public class ReqChangeBuildingUpgradeAppoint : PacketBase
{
    public long m_iFieldID;
    public long m_iBuildingID;
    public long[] m_lstHeros;

    public ReqChangeBuildingUpgradeAppoint()
    {
        m_strPacketCmd = "" + 124;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutLong("fieldID", m_iFieldID);
        sfsObject.PutLong("buildingID", m_iBuildingID);
        sfsObject.PutLongArray("heroIds", m_lstHeros);

        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
