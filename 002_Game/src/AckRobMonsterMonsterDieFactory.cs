/*
 * Creates an AckRobMonsterMonsterDie whose monsterID comes from the reply's "ID" key. GetPacketCmd
 * returns the same command string that packet's constructor stores.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckRobMonsterMonsterDieFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.ROB_MONSTER_MONSTER_DIE;
    }

    public override PacketBase Create(SFSObject data)
    {
        return new AckRobMonsterMonsterDie()
        {
            monsterID = data.GetInt("ID")
        };
    }
}
