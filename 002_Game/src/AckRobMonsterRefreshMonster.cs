/*
 * Result of a monster refresh: time left until the next refresh, the end time, and the new monster
 * list, which its factory always sets to a non-null list.
 */
using System.Collections.Generic;
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckRobMonsterRefreshMonster : PacketBase
{

    public long m_lLeftTime;

    public long m_lEndTime;

    public List<RobMonster> m_lstMonster;

    public AckRobMonsterRefreshMonster()
    {
        m_strPacketCmd = "" + (ushort)PACKET_ACK.ROB_MONSTER_REFRESH_MONSTER;
    }
}
