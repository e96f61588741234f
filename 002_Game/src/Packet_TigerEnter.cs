/*
 * Parses the reply sent on entering the tiger screen: the position and item ID arrays plus the
 * remaining and total counts. The enter handler copies these to the tiger panels.
 */
using Sfs2X.Entities.Data;
using Game.Network;

// 800
internal class TigerEnterAck : PacketBase
{
    public int[] m_lstPos;
    public int[] m_lstItemIDs;
    public int m_iLeftNum;
    public int m_iTotalNum;

    public TigerEnterAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.TIGER_ENTER;
    }
}

public class TigerEnterAckFactory : PacketFactory
{
    public TigerEnterAckFactory()
        : base()
    {

    }

    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.TIGER_ENTER;
    }

    public override PacketBase Create(SFSObject data)
    {
        TigerEnterAck pkt = new TigerEnterAck();
        // Positions are read from the key "type", not "pos".
        pkt.m_lstPos = data.GetIntArray("type");
        pkt.m_lstItemIDs = data.GetIntArray("itemID");
        pkt.m_iLeftNum = data.GetInt("leftNum");
        pkt.m_iTotalNum = data.GetInt("totalNum");
        return pkt;
    }
}
