/*
 * Reads the dismiss-army reply. The factory stores the long "armyID" of the disbanded army in a
 * DismissArmyPktAck tagged DISMISS_ARMY, the same command its factory reports.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Game.Network;

public class DismissArmyPktAck : PacketBase
{
    public long m_iArmyId;
    public DismissArmyPktAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.DISMISS_ARMY;
    }
};

public class DismissArmyPktAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.DISMISS_ARMY;
    }

    public override PacketBase Create(SFSObject data)
    {
        DismissArmyPktAck packet = new DismissArmyPktAck();
        packet.m_iArmyId = data.GetLong("armyID");

        return packet;
    }
};
