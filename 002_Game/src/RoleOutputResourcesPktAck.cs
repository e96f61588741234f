/*
 * Holds the same four outputs that RoleBasePropertyPktAck carries (wood, iron, food and money), in
 * a packet of their own.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class RoleOutputResourcesPktAck : PacketBase
{
    public int m_iOutputWood;

    public int m_iOutputIron;

    public int m_iOutputFood;

    public int m_iOutputMoney;

    public RoleOutputResourcesPktAck()
    {
        m_strPacketCmd = "" + (ushort)PACKET_ACK.ROLE_OUTPUT_RESOURCES;
    }
}
