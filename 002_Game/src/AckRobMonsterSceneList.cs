/*
 * Holds the scenes from a scene-list reply, one RobMonsterScene per sceneList row in server order.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckRobMonsterSceneList : PacketBase
{
    public RobMonsterScene[] m_lstScene;

    public AckRobMonsterSceneList()
    {
        m_strPacketCmd = "" + (ushort)PACKET_ACK.ROB_MONSTER_SCENE_LIST;
    }
}
