/*
 * Decodes the reply to changing the legion notice. Create stores the "notice" string unchanged in
 * m_strLefionNotice. The packet's command and the factory's GetPacketCmd come from the same enum
 * value.
 */
using Game.Network;

//修改联盟公告
public class ChangeLegionNoticePktAck : PacketBase
{
	public string m_strLefionNotice;
	public ChangeLegionNoticePktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.LEGION_NOTICE;
	}
}

public class ChangeLegionNoticePktAckFactory: PacketFactory
{
	public ChangeLegionNoticePktAckFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.LEGION_NOTICE;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		ChangeLegionNoticePktAck pkt = new ChangeLegionNoticePktAck();
		pkt.m_strLefionNotice = data.GetUtfString("notice");
		return pkt;
	}
}
