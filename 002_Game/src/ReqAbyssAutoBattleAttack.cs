/*
 * Request for ABYSS_MONSTER_AUTO_BATTLE_ATTACK. m_iSceneID is sent under the key "configID", so
 * that is the name the server sees.
 */
using Game.Base;
using Game.Network;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;


public class ReqAbyssAutoBattleAttack : PacketBase
{
    public int m_iSceneID;
    public ReqAbyssAutoBattleAttack()
    {
        m_strPacketCmd = "" + (ushort)PACKET_REQ.ABYSS_MONSTER_AUTO_BATTLE_ATTACK;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject data = new SFSObject();
        data.PutInt("configID", m_iSceneID);
        return new ExtensionRequest(m_strPacketCmd, data);

    }
    
}
