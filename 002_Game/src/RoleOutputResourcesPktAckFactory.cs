/*
 * Creates a RoleOutputResourcesPktAck from the outputWood, outputIron, outputFood and outputMoney
 * ints, the same keys the role property factory reads.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class RoleOutputResourcesPktAckFactory : PacketFactory
{
    public override PacketBase Create(SFSObject data)
    {
        return new RoleOutputResourcesPktAck
        {
            m_iOutputWood = data.GetInt("outputWood"),
            m_iOutputIron = data.GetInt("outputIron"),
            m_iOutputFood = data.GetInt("outputFood"),
            m_iOutputMoney = data.GetInt("outputMoney")
        };
    }

    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.ROLE_OUTPUT_RESOURCES;
    }
}
