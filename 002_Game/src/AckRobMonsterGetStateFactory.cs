/*
 * Maps the get-state reply to AckRobMonsterGetState, reading activeLeftTime as a long and
 * activeState as an int. GetPacketCmd returns the ROB_MONSTER_GET_STATE value as a decimal string.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckRobMonsterGetStateFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.ROB_MONSTER_GET_STATE;
    }

    public override PacketBase Create(SFSObject data)
    {
        return new AckRobMonsterGetState()
        {
            m_lRobMonsterLeftTime = data.GetLong("activeLeftTime"),
            m_iRobMonsterState = data.GetInt("activeState")
        };
    }
}
