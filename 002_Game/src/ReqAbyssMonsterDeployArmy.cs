/*
 * Sends ABYSS_MONSTER_DEPLOY_ARMY with an array of army ids as longs under "armyIDs" and the scene
 * id under "configID". The array goes out in the order the caller filled it.
 */
using Game.Network;
using Sfs2X.Requests;

public class ReqAbyssMonsterDeployArmy : PacketBase
{
    public long[] m_lstArmys;
    public int m_iSceneID;

    public ReqAbyssMonsterDeployArmy()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.ABYSS_MONSTER_DEPLOY_ARMY;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        sfsObject.PutLongArray("armyIDs", m_lstArmys);
        sfsObject.PutInt("configID", m_iSceneID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
