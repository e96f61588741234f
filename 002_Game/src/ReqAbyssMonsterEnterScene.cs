/*
 * Sends ABYSS_MONSTER_ENTER_SCENE with m_iSceneID under "sceneID". The other abyss requests here
 * send the same field under "configID".
 */
using Game.Network;
using Sfs2X.Requests;

public class ReqAbyssMonsterEnterScene : PacketBase
{
    public int m_iSceneID;

    public ReqAbyssMonsterEnterScene()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.ABYSS_MONSTER_ENTER_SCENE;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        sfsObject.PutInt("sceneID", m_iSceneID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
