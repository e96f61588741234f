/*
 * Reads a remove-buddy reply into a RemoveBuddyPktAck. It holds the long role ID of the removed
 * entry and an int type code, copied straight from "roleID" and "type".
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Game.Network;

public class RemoveBuddyPktAck : PacketBase
{
    public long m_iRoleID;
    public int m_iType;

    public RemoveBuddyPktAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.REMOVE_BUDDY;
    }
};

public class RemoveBuddyPktAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.REMOVE_BUDDY;
    }

    public override PacketBase Create(SFSObject data)
    {
        RemoveBuddyPktAck packet = new RemoveBuddyPktAck();
        packet.m_iRoleID = data.GetLong("roleID");
        packet.m_iType = data.GetInt("type");

        return packet;
    }
};
