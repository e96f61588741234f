/*
 * Creates a RoleResourcesPktAck from the resource reply, reading the four stocks as longs and the
 * rest as ints or arrays.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class RoleResourcesPktAckFactory : PacketFactory
{   
    public override PacketBase Create(SFSObject data)
    {
        // fieldNum feeds m_iFiledNum. buffList and buffTime arrive as separate arrays, with no
        // length check between them.
        return new RoleResourcesPktAck()
        {   
            m_i_wood = data.GetLong("woodNum"),
            m_i_iron = data.GetLong("ironNum"),
            m_i_food = data.GetLong("foodNum"),
            m_i_money = data.GetLong("moneyNum"),
            m_i_gold = data.GetInt("gold"),
            m_iBuildValue = data.GetInt("buildingValue"),
            m_iFiledNum = data.GetInt("fieldNum"),
            m_iLevel = data.GetInt("level"),
            m_lstBuffIDs = data.GetIntArray("buffList"),
            m_lstBuffTimes = data.GetLongArray("buffTime")
        };
    }

    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.ROLE_RESOURCE;
    }
}
