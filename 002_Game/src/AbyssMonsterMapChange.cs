/// <summary>
/// Defines the acknowledgement for an abyss monster map change and its factory. Create copies the
/// error flag, position and item ID from the payload into a packet whose command string matches
/// GetPacketCmd.
/// </summary>
public class AbyssMonsterMapChange : Game.Network.PacketBase
{
	public int m_iMapPos;

	public int m_iItemID;

	public bool m_bError;

	public AbyssMonsterMapChange()
	{
		// The command is the enum's integer value written as decimal text. GetPacketCmd builds the
		// same text, so the packet and its factory agree.
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.ABYSS_MONSTER_MAP_CHANGE;
	}
}
public class AbyssMonsterMapChangeFactory : Game.Network.PacketFactory
{
	public AbyssMonsterMapChangeFactory()
	{
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.ABYSS_MONSTER_MAP_CHANGE;
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		return new AbyssMonsterMapChange
		{
			m_bError = data.GetBool("error"),
			m_iMapPos = data.GetInt("pos"),
			m_iItemID = data.GetInt("itemID")
		};
	}
}
