/*
 * Builds an AckRobMonsterRefreshMonster from a refresh reply. It reads leftRefreshTime and endTime
 * as longs and copies each monsterList row's ID and typeID into a RobMonster in server order.
 */
using System.Collections.Generic;
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckRobMonsterRefreshMonsterFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.ROB_MONSTER_REFRESH_MONSTER;
    }

    public override PacketBase Create(SFSObject data)
    {
        AckRobMonsterRefreshMonster ack = new AckRobMonsterRefreshMonster();

        ack.m_lLeftTime = data.GetLong("leftRefreshTime");
        ack.m_lEndTime = data.GetLong("endTime");
        // The list is created before the null check, so a reply without monsterList yields an
        // empty list, never null.
        ack.m_lstMonster = new List<RobMonster>();

        ISFSArray pS = data.GetSFSArray("monsterList");

        if (pS != null)
        {
            for (int i = 0; i < pS.Count; i++)
            {
                ISFSObject pData = pS.GetSFSObject(i);
                RobMonster scene;

                scene = new RobMonster();

                scene.ID = pData.GetInt("ID");
                scene.MonsterTypeID = pData.GetInt("typeID");

                ack.m_lstMonster.Add(scene);

            }
        }
        return ack;

    }
}
