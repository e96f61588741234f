/*
 * Sends LEVELUP_BUILDING with the field id, the building id and an array of hero ids under
 * "heroIds", so the heroes are named in the same request as the level-up.
 */
using Game.Network;
using Sfs2X.Requests;
/// <summary>
/// 标志建筑升级
/// </summary>
public class UpLevelBuildPktReq : PacketBase
{
    public long m_iFieldID;
    public long m_iBuildingID;
    public long[] m_lstHeros;

    public UpLevelBuildPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.LEVELUP_BUILDING;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutLong("fieldID", m_iFieldID);
        sfsObject.PutLong("buildingID", m_iBuildingID);
        // The appoint change request uses these same three keys but sends the literal "124"
        // instead.
        sfsObject.PutLongArray("heroIds", m_lstHeros);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
