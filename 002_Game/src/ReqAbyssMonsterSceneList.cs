/*
 * Sends ABYSS_MONSTER_SCENE_LIST with an empty payload. The class holds no fields, so nothing has
 * to be set before calling GetRequire.
 */
using Game.Network;
using Sfs2X.Requests;

public class ReqAbyssMonsterSceneList : PacketBase
{
    public ReqAbyssMonsterSceneList()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.ABYSS_MONSTER_SCENE_LIST;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
