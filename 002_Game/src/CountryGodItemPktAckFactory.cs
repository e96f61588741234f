/// <summary>
/// Builds a CountryGodItemPktAck. Each itemList entry writes its num, dropID and type at the same
/// index of three equal-length arrays.
/// </summary>
public class CountryGodItemPktAckFactory : Game.Network.PacketFactory
{
	public CountryGodItemPktAckFactory()
	{
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.COUNTRY_GOD_ITEMS;
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		CountryGodItemPktAck ack = new CountryGodItemPktAck();
		Sfs2X.Entities.Data.ISFSArray itemArray = data.GetSFSArray("itemList");
		// Without itemList, all three arrays stay null, but selectedItemID is still read.
		if (itemArray != null)
		{
			ack.m_lstItemNums = new int[itemArray.Count];
			ack.m_lstItems = new int[itemArray.Count];
			ack.m_lstItemTypes = new int[itemArray.Count];
			for (int i = 0; i < itemArray.Count; ++i)
			{
				Sfs2X.Entities.Data.ISFSObject item = itemArray.GetSFSObject(i);
				ack.m_lstItemNums[i] = item.GetInt("num");
				ack.m_lstItems[i] = item.GetInt("dropID");
				ack.m_lstItemTypes[i] = item.GetInt("type");
			}
		}
		ack.m_iSelectItem = data.GetInt("selectedItemID");
		return ack;
	}
}
