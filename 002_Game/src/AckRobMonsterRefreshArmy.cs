/*
 * Holds refreshed armies in a five-slot array whose slot order follows the armyIDs list, as filled
 * by its factory.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckRobMonsterRefreshArmy : PacketBase
{

    public DeployPlayerArmyInfo[] m_lstPlayerArmys;

    public AckRobMonsterRefreshArmy()
    {
        m_strPacketCmd = "" + (ushort)PACKET_ACK.ROB_MONSTER_REFRESH_ARMY;
    }
}
