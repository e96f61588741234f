/*
 * Parses the tiger start reply: the win flag, the stop position, the array of positions passed
 * through, a win count, and the won item IDs with their counts.
 */
using Sfs2X.Entities.Data;
using Game.Network;

// 803
internal class TigerStartAck : PacketBase
{
    public bool m_bWin;
    public int m_iPos;
    public int[] m_iPoss;
    public int m_iWinNum;
    public int[] m_iWinItemID;
    public int[] m_iWinItemNum;

    public TigerStartAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.TIGER_START;
    }
}

public class TigerStartAckFactory : PacketFactory
{
    public TigerStartAckFactory()
        : base()
    {

    }

    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.TIGER_START;
    }

    public override PacketBase Create(SFSObject data)
    {
        TigerStartAck pkt = new TigerStartAck();
        pkt.m_bWin = data.GetBool("win");
        pkt.m_iPos = data.GetInt("pos");
        pkt.m_iPoss = data.GetIntArray("poss");
        pkt.m_iWinNum = data.GetInt("winNum");
        // Item IDs and counts are separate arrays, and the start handler indexes both using the ID
        // array's length.
        pkt.m_iWinItemID = data.GetIntArray("itemID");
        pkt.m_iWinItemNum = data.GetIntArray("itemNum");
        return pkt;
    }
}
