/*
 * Sends ABYSS_MONSTER_ATT_BOSS with m_iSceneID as an int. The key is "configID", not "sceneID";
 * among these abyss requests, only the enter-scene one uses "sceneID".
 */
using Game.Network;
using Sfs2X.Requests;

public class ReqAbyssMonsterAttBoss : PacketBase
{
    public int m_iSceneID;

    public ReqAbyssMonsterAttBoss()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.ABYSS_MONSTER_ATT_BOSS;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        sfsObject.PutInt("configID", m_iSceneID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
