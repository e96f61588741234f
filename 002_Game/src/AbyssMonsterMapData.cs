/// <summary>
/// Defines the abyss monster map data acknowledgement and its factory. Create copies the payload's
/// configID into m_iMapID and its count into m_iMonsterLeft.
/// </summary>
public class AbyssMonsterMapData : Game.Network.PacketBase
{
	public int m_iMapID;

	public int m_iMonsterLeft;

	public AbyssMonsterMapData()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.ABYSS_MONSTER_MAP_DATA;
	}
}

public class AbyssMonsterMapDataFactory : Game.Network.PacketFactory
{
	public AbyssMonsterMapDataFactory()
	{
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.ABYSS_MONSTER_MAP_DATA;
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		// Keys and field names differ here: "configID" fills the map ID, and "count" fills the
		// monsters left.
		return new AbyssMonsterMapData
		{
			m_iMapID = data.GetInt("configID"),
			m_iMonsterLeft = data.GetInt("count")
		};
	}
}
