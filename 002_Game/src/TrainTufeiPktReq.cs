/*
 * Builds a training request for one hero. The command comes from the PACKET_REQ enum, cast to int
 * and turned into a string, and m_lHeroID is sent as a long under "heroID".
 */
using Sfs2X.Entities.Data;

public class TrainTufeiPktReq : Game.Network.PacketBase
{
    // 角色的ID
    public long m_lHeroID;

    public TrainTufeiPktReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.TRAIN_TUFEI_HERO_REQ;
    }

    override public Sfs2X.Requests.ExtensionRequest GetRequire()
    {
        SFSObject obj = new SFSObject();
        obj.PutLong("heroID", m_lHeroID);
        Sfs2X.Requests.ExtensionRequest request = new Sfs2X.Requests.ExtensionRequest(m_strPacketCmd, obj);
        return request;
    }
}
