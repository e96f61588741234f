/*
 * Carries the activity's remaining time and state code, filled by its factory from the
 * activeLeftTime and activeState keys.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckRobMonsterGetState : PacketBase
{
    public long m_lRobMonsterLeftTime;

    public int m_iRobMonsterState;

    public AckRobMonsterGetState()
    {
        m_strPacketCmd = "" + (ushort)PACKET_ACK.ROB_MONSTER_GET_STATE;
    }
}
