/*
 * Sends ABYSS_MONSTER_AUTO_BATTLE_CANCEL with only the scene id, as an int under "configID". This
 * is the same key the start-auto-battle request uses for that id.
 */
using Game.Network;
using Sfs2X.Requests;

public class ReqAbyssMonsterAutoBattleCancel : PacketBase
{
    public int m_iSceneID;

    public ReqAbyssMonsterAutoBattleCancel()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.ABYSS_MONSTER_AUTO_BATTLE_CANCEL;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();

        sfsObject.PutInt("configID", m_iSceneID);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
