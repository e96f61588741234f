/*
 * Sends ABYSS_MONSTER_DEPLOY_BOSS with the same keys as the army deploy request, "armyIDs" and
 * "configID", and the same value types. Only the command string differs between the two.
 */
using Game.Network;
using Sfs2X.Requests;

public class ReqAbyssMonsterDeployBoss : PacketBase
{
    public int m_iSceneID;
    public long[] m_lstDeployArmys;

    public ReqAbyssMonsterDeployBoss()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.ABYSS_MONSTER_DEPLOY_BOSS;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        sfsObject.PutLongArray("armyIDs", m_lstDeployArmys);
        sfsObject.PutInt("configID", m_iSceneID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
