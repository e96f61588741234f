/*
 * Parses the active quest list reply. The top-level fields are arrays read straight from the
 * payload. The "quest" array holds one nested object per entry, and each becomes a Quest with its
 * own description, reward item, reward count and completion arrays. Nothing here compares any
 * array lengths.
 */
using Sfs2X.Entities.Data;
using Game.Network;

// 640
public class ActiveQuestListPktAck : PacketBase
{
    /// <summary>
    /// Holds one entry's details, stored as arrays read from a nested payload object.
    /// </summary>
    public class Quest
    {
        public string[] m_vecQuestDes;
        public int[] m_vecRewardItem;
        public int[] m_vecRewardItemNum;
        public bool[] m_vecComplete;
    }

    public int[] m_vecID;
    public bool[] m_vecRecommend;
    public int[] m_vecRank;
    public string[] m_vecTittle;
    public string[] m_vecTimeDes;
    public string[] m_vecRewardDes;
    public string[] m_vecTipDes;
    public Quest[] m_vecQuest;
    
    public ActiveQuestListPktAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.ACK_ACTIVE_QUEST_LIST;
    }
}
public class ActiveQuestListPktAckFactory : PacketFactory
{
    public ActiveQuestListPktAckFactory()
        : base()
    {

    }

    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.ACK_ACTIVE_QUEST_LIST;
    }

    public override PacketBase Create(SFSObject data)
    {
        ActiveQuestListPktAck pkt = new ActiveQuestListPktAck();
        pkt.m_vecID = data.GetIntArray("ids");
        pkt.m_vecRecommend = data.GetBoolArray("recommends");
        pkt.m_vecRank = data.GetIntArray("ranks");
        pkt.m_vecTittle = data.GetUtfStringArray("tittles");
        pkt.m_vecTimeDes = data.GetUtfStringArray("timeDess");
        pkt.m_vecRewardDes = data.GetUtfStringArray("rewardDess");
        pkt.m_vecTipDes = data.GetUtfStringArray("tipDess");

        ISFSArray vecQuest = data.GetSFSArray("quest");
        // The Quest array is sized from the nested array; for example, 3 nested objects give 3
        // Quests at indices 0 to 2.
        pkt.m_vecQuest = new ActiveQuestListPktAck.Quest[vecQuest.Size()];

        for (int i = 0; i < vecQuest.Size(); ++i)
        {
            ISFSObject it = vecQuest.GetSFSObject(i);
            ActiveQuestListPktAck.Quest quest = new ActiveQuestListPktAck.Quest();
            // The key "comps" fills the completion flags.
            quest.m_vecComplete = it.GetBoolArray("comps");
            quest.m_vecQuestDes = it.GetUtfStringArray("questDess");
            quest.m_vecRewardItem = it.GetIntArray("rewardItems");
            quest.m_vecRewardItemNum = it.GetIntArray("rewardItemNums");
            pkt.m_vecQuest[i] = quest;
        }
        return pkt;
    }
}
