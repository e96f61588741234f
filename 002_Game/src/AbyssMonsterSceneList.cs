/// <summary>
/// Lists abyss maps with their completion state. The factory reads count and maxCount as plain
/// values, then adds one AbyssDat for each entry of the payload's abyssList.
/// </summary>
public class AbyssMonsterSceneList : Game.Network.PacketBase
{
	public int m_iMaxCount;

	public int m_iCount;

	/// <summary>
	/// Created empty with the packet, so Create only has to append to it.
	/// </summary>
	public System.Collections.Generic.List<AbyssDat> m_stDats = new System.Collections.Generic.List<AbyssDat>();

	public AbyssMonsterSceneList()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.ABYSS_MONSTER_SCENE_LIST;
	}
}

public class AbyssMonsterSceneListFactory : Game.Network.PacketFactory
{
	public AbyssMonsterSceneListFactory()
	{
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.ABYSS_MONSTER_SCENE_LIST;
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		AbyssMonsterSceneList ack = new AbyssMonsterSceneList();
		Sfs2X.Entities.Data.ISFSArray abyssArray = data.GetSFSArray("abyssList");
		// count and maxCount come straight from the payload. They are not derived from or checked
		// against the length of abyssList.
		ack.m_iCount = data.GetInt("count");
		ack.m_iMaxCount = data.GetInt("maxCount");
		// Each entry becomes one AbyssDat, added in array order; "configID" supplies its mapID.
		for (int i = 0; i < abyssArray.Count; ++i)
		{
			Sfs2X.Entities.Data.ISFSObject item = abyssArray.GetSFSObject(i);
			AbyssDat abyss = new AbyssDat();
			abyss.isComplete = item.GetBool("complete");
			abyss.isPerfect = item.GetBool("perfect");
			abyss.mapID = item.GetInt("configID");
			ack.m_stDats.Add(abyss);
		}
		return ack;
	}
}
