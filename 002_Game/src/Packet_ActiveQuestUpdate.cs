/*
 * Parses an active quest update: one quest ID from "id" and that quest's completion flags from
 * "comp", stored in a packet carrying the update command key.
 */
using Sfs2X.Entities.Data;
using Game.Network;

// 641
public class ActiveQuestUpdatePktAck : PacketBase
{
    public int m_iActiveQuestID;
    public bool[] m_vecComplete;

    public ActiveQuestUpdatePktAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.ACK_ACTIVE_QUEST_UPDATE;
    }
}
public class ActiveQuestUpdatePktAckFactory : PacketFactory
{
    public ActiveQuestUpdatePktAckFactory()
        : base()
    {

    }

    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.ACK_ACTIVE_QUEST_UPDATE;
    }

    public override PacketBase Create(SFSObject data)
    {
        ActiveQuestUpdatePktAck pkt = new ActiveQuestUpdatePktAck();
        pkt.m_iActiveQuestID = data.GetInt("id");
        // The key here is "comp", not the "comps" used in the quest list.
        pkt.m_vecComplete = data.GetBoolArray("comp");
        return pkt;
    }
}
