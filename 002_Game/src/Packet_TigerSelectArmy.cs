/*
 * Parses the tiger army selection reply, reading the army type, army count and remaining count as
 * three integers. The select handler then either adds the count to the panel's soldiers or
 * replaces them.
 */
using Sfs2X.Entities.Data;
using Game.Network;

// 801
internal class TigerSelectArmyAck : PacketBase
{
    public int m_iArmyType;
    public int m_iArmyNum;
    public int m_iLeftNum;

    public TigerSelectArmyAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.TIGER_SELECT_ARMY;
    }
}

public class TigerSelectArmyAckFactory : PacketFactory
{
    public TigerSelectArmyAckFactory()
        : base()
    {

    }

    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.TIGER_SELECT_ARMY;
    }

    public override PacketBase Create(SFSObject data)
    {
        TigerSelectArmyAck pkt = new TigerSelectArmyAck();
        pkt.m_iArmyType = data.GetInt("armyType");
        pkt.m_iArmyNum = data.GetInt("armyNum");
        pkt.m_iLeftNum = data.GetInt("leftNum");
        return pkt;
    }
}
