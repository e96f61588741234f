/// <summary>
/// Builds a RoleBuddyPropertyPktAck by reading up to three arrays. For each one that is present, it
/// converts every entry into a BuddyRole with the same five fields and appends it to the matching
/// list: buddyList, privateList and blackList in that order.
/// </summary>
public class RoleBuddyPropertyPktAckFactory : Game.Network.PacketFactory
{
	public RoleBuddyPropertyPktAckFactory()
	{
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		RoleBuddyPropertyPktAck ack = new RoleBuddyPropertyPktAck();
		Sfs2X.Entities.Data.ISFSArray buddyArray = data.GetSFSArray("buddyList");
		Sfs2X.Entities.Data.ISFSArray privateArray = data.GetSFSArray("privateList");
		Sfs2X.Entities.Data.ISFSArray blackArray = data.GetSFSArray("blackList");
		// Each array is checked on its own, so a missing list leaves only its own target empty.
		if (buddyArray != null)
		{
			// The SFS array is enumerated through IEnumerable, and each element is treated as an
			// ISFSObject.
			foreach (Sfs2X.Entities.Data.ISFSObject item in (System.Collections.IEnumerable)buddyArray)
			{
				BuddyRole role = new BuddyRole();
				role.Id = item.GetLong("roleID");
				role.Name = item.GetUtfString("roleName");
				role.Sex = item.GetInt("roleSex");
				role.Level = item.GetInt("level");
				// "serviceValue" is stored as BattleValue; the three lists use the same five-key
				// mapping.
				role.BattleValue = item.GetInt("serviceValue");
				ack.m_Lstuddy.Add(role);
			}
		}
		if (privateArray != null)
		{
			foreach (Sfs2X.Entities.Data.ISFSObject item in (System.Collections.IEnumerable)privateArray)
			{
				BuddyRole role = new BuddyRole();
				role.Id = item.GetLong("roleID");
				role.Name = item.GetUtfString("roleName");
				role.Sex = item.GetInt("roleSex");
				role.Level = item.GetInt("level");
				role.BattleValue = item.GetInt("serviceValue");
				ack.m_LprivateList.Add(role);
			}
		}
		if (blackArray != null)
		{
			foreach (Sfs2X.Entities.Data.ISFSObject item in (System.Collections.IEnumerable)blackArray)
			{
				BuddyRole role = new BuddyRole();
				role.Id = item.GetLong("roleID");
				role.Name = item.GetUtfString("roleName");
				role.Sex = item.GetInt("roleSex");
				role.Level = item.GetInt("level");
				role.BattleValue = item.GetInt("serviceValue");
				ack.m_Lstlack.Add(role);
			}
		}
		return ack;
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.ROLE_BUDDY_PROPERTY;
	}
}
