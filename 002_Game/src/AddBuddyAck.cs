/*
 * Builds an AddBuddyPktAck from an add-buddy reply. The factory copies the role's ID, name, sex,
 * level and a value into a new BuddyRole, attaches it to the packet, and stores the reply's type
 * code.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Game.Network;

public class AddBuddyPktAck : PacketBase
{
    public BuddyRole m_cBuddyRole;
    public int m_iType;

    public AddBuddyPktAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.ADD_BUDDY;
    }
};

public class AddBuddyPktAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.ADD_BUDDY;
    }

    public override PacketBase Create(SFSObject data)
    {
        AddBuddyPktAck packet = new AddBuddyPktAck();
        BuddyRole player = new BuddyRole();
        player.Id = data.GetLong("roleID");
        player.Name = data.GetUtfString("roleName");
        player.Sex = data.GetInt("roleSex");
        player.Level = data.GetInt("level");
        // BattleValue is filled from the "serviceValue" key, not from a key of the same name.
        player.BattleValue = data.GetInt("serviceValue");
        packet.m_cBuddyRole = player;

        packet.m_iType = data.GetInt("type");

        return packet;
    }
};
