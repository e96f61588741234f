/*
 * Decodes the version-update reply: Create copies the "force" flag into m_bNeedUpdate, and the
 * "path" and "content" strings into the update address and the message text.
 */
using Game.Network;

public class AckVersionUpdate : PacketBase
{
	/// <summary>
	/// Starts false, and Create always overwrites it from "force".
	/// </summary>
	public bool	m_bNeedUpdate = false;
	public string m_strUpdateHttp;
	public string m_strText;
	public AckVersionUpdate()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.GAME_VERSION_UPDATE;
	}
}

public class AckVersionUpdateFactory: PacketFactory
{
	public AckVersionUpdateFactory()
	{
	}
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.GAME_VERSION_UPDATE;
	}
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		AckVersionUpdate pkt = new AckVersionUpdate();
		pkt.m_bNeedUpdate = data.GetBool("force");
		pkt.m_strUpdateHttp = data.GetUtfString("path");
		pkt.m_strText = data.GetUtfString("content");
		return pkt;
	}
}
