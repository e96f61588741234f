/*
 * Sends an attack on one monster: the scene id under "configID", the monster index under "pos" and
 * the step under "step", all as ints.
 */
using Game.Network;
using Sfs2X.Requests;

public class ReqAbyssMonsterAttMonster : PacketBase
{
    public int m_iMonsterIndex;
    public int m_iSceneID;
    public int m_iStep;		//新阶段进攻一次Boss10攻击点,非boss取掷色子结果为攻击点

    public ReqAbyssMonsterAttMonster()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.ABYSS_MONSTER_ATT_MONSTER;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        sfsObject.PutInt("configID", m_iSceneID);
        sfsObject.PutInt("pos", m_iMonsterIndex);
        // The step is passed on as set; this class does not compute it.
        sfsObject.PutInt("step", m_iStep);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
