/*
 * Decodes the item level-up reply into a success flag, the item's ID and its level. The command
 * string "171" comes from a literal in both packet and factory.
 */
using Game.Network;
//物品升级回应
public class ItemLevelUpPktAck : PacketBase
{
	public bool m_bSuccess;
	public long	m_lItemID;
	public int	m_iLevel;
	public ItemLevelUpPktAck()
	{
		m_strPacketCmd = string.Empty + 171;
	}
}

//物品升级
public class ItemLevelUpPktAckFactory: PacketFactory
{

	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		ItemLevelUpPktAck packet = new ItemLevelUpPktAck();
		packet.m_bSuccess = data.GetBool("suc");
		packet.m_iLevel = data.GetInt("level");
		packet.m_lItemID = data.GetLong("itemID");
		return packet;
	}
	public override string GetPacketCmd ()
	{
		return string.Empty + 171;
	}
}
