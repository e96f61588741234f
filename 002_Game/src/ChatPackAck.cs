/// <summary>
/// Holds one chat message and its sender's details, filled in by CreateChatPack from a CHAT_INFO
/// payload.
/// </summary>
public class ChatPackAck : Game.Network.PacketBase
{
	public string m_strChatText;

	public int m_iChatType;

	public string m_strRoleName;

	public long m_lRoleID;

	public bool m_bIsCallBack;

	public int m_iVIPLv;

	public int m_iCountryAdmin;

	public int m_iCountryId;

	public ChatPackAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.CHAT_INFO;
	}
}
