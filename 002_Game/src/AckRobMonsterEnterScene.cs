/*
 * Holds the scene ID and deployed armies from an enter-scene reply; m_lstArmy stays null unless
 * its factory finds an armyList.
 */
using System.Collections.Generic;
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckRobMonsterEnterScene : PacketBase
{

    public int m_iSceneID;

    public List<DeployPlayerArmyInfo> m_lstArmy;

    public AckRobMonsterEnterScene()
    {
        m_strPacketCmd = "" + (ushort)PACKET_ACK.ROB_MONSTER_ENTER_SCENE;
    }
}
