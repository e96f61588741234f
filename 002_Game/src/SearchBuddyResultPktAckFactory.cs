/// <summary>
/// Builds a SearchBuddyResultPktAck. If searchResult is present, it creates the list and adds one
/// BuddyRole per entry, using the same five keys as the buddy property lists.
/// </summary>
public class SearchBuddyResultPktAckFactory : Game.Network.PacketFactory
{
	public SearchBuddyResultPktAckFactory()
	{
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.SEARCH_BUDDY_RESULT;
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		SearchBuddyResultPktAck ack = new SearchBuddyResultPktAck();
		Sfs2X.Entities.Data.ISFSArray resultArray = data.GetSFSArray("searchResult");
		// Without searchResult, m_lstBuddy stays null. With an empty array, it is a new empty
		// list.
		if (resultArray != null)
		{
			// Size() gives the number of entries to read.
			int i = resultArray.Size();
			ack.m_lstBuddy = new System.Collections.Generic.List<BuddyRole>();
			for (int j = 0; j < i; ++j)
			{
				Sfs2X.Entities.Data.ISFSObject item = resultArray.GetSFSObject(j);
				BuddyRole role = new BuddyRole();
				role.Id = item.GetLong("roleID");
				role.Name = item.GetUtfString("roleName");
				role.Sex = item.GetInt("roleSex");
				role.Level = item.GetInt("level");
				role.BattleValue = item.GetInt("serviceValue");
				ack.m_lstBuddy.Add(role);
			}
		}
		return ack;
	}
}
