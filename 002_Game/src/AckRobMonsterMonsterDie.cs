/*
 * Carries the ID of one monster reported dead, read from the reply's "ID" key by its factory.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckRobMonsterMonsterDie : PacketBase
{
    public int monsterID;

    public AckRobMonsterMonsterDie()
    {
        m_strPacketCmd = "" + (ushort)PACKET_ACK.ROB_MONSTER_MONSTER_DIE;
    }
}
