/*
 * Decodes the item level-extend reply into source and target item IDs, both longs. Packet and
 * factory use the literal 172 for the command string rather than a PACKET_ACK value.
 */
using Game.Network;
//物品升级回应
public class ItemLevelExtendPktAck : PacketBase
{
	public long m_lSrcItemID;
	public long m_lTarItemID;
	public ItemLevelExtendPktAck()
	{
		m_strPacketCmd = string.Empty + 172;
	}
}

//物品升级
public class ItemLevelExtendPktAckFactory: PacketFactory
{
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		ItemLevelExtendPktAck packet = new ItemLevelExtendPktAck();
		packet.m_lSrcItemID = data.GetLong("itemID");
		packet.m_lTarItemID = data.GetLong("targetItemID");
		return packet;
	}
	public override string GetPacketCmd ()
	{
		return string.Empty + 172;
	}
}
