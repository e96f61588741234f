/*
 * Starts auto battle in an abyss scene. It sends the scene id under "configID", m_iSelectNum under
 * "num" and the resupply flag under "auto".
 */
using Game.Network;
using Sfs2X.Requests;

public class ReqAbyssMonsterStartAutoBattle : PacketBase
{
    public int m_iSceneID;
    public int m_iSelectNum;
    public bool m_bAutoSuppleArmy;//自动补兵补给被打死部队，否则不补兵

    public ReqAbyssMonsterStartAutoBattle()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.ABYSS_MONSTER_START_AUTO_BATTLE;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        sfsObject.PutInt("configID", m_iSceneID);
        sfsObject.PutInt("num", m_iSelectNum);
        // The flag is sent as a bool, so a fresh instance sends false.
        sfsObject.PutBool("auto", m_bAutoSuppleArmy);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
