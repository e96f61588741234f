/*
 * Request for ABYSS_MONSTER_AUTO_BATTLE_ENTER, built the same way as the attack request:
 * m_iSceneID travels under "configID" with no other parameters.
 */
using Game.Base;
using Game.Network;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;


public class ReqAbyssAutoBattleEnter : PacketBase
{
    public int m_iSceneID;
    public ReqAbyssAutoBattleEnter()
    {
        m_strPacketCmd = ""+(ushort)PACKET_REQ.ABYSS_MONSTER_AUTO_BATTLE_ENTER;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        data.PutInt("configID", m_iSceneID);
        return new ExtensionRequest(m_strPacketCmd, data);

    }

}
