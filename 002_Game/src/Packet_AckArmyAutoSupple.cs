/*
 * Builds the army auto-supply reply. The factory reads the army ID array and the soldier count
 * array from the payload into the packet.
 */
using Sfs2X.Entities.Data;
using Game.Network;

// 120
public class AckArmyAutoSupple : PacketBase
{
    public long[] m_lstArmyIDs;
    public int[] m_lstSoldierNums;

    public AckArmyAutoSupple()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.ARMY_AUTO_SUPPLE;
    }
}

public class AckArmyAutoSuppleFactory : PacketFactory
{
    public AckArmyAutoSuppleFactory()
        : base()
    {

    }

    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.ARMY_AUTO_SUPPLE;
    }

    public override PacketBase Create(SFSObject data)
    {
        AckArmyAutoSupple pkt = new AckArmyAutoSupple();
        // The two arrays are read separately; nothing here checks that their lengths match.
        pkt.m_lstArmyIDs = data.GetLongArray("armyIDs");
        // The key "armyNums" fills the soldier count field.
        pkt.m_lstSoldierNums = data.GetIntArray("armyNums");
        return pkt;
    }
}
