/// <summary>
/// Factory that builds a ChatPackAck from a CHAT_INFO payload. It copies the sender and country
/// fields, and decodes the message text from a byte array.
/// </summary>
public class CreateChatPack : Game.Network.PacketFactory
{
	public CreateChatPack()
	{
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.CHAT_INFO;
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		ChatPackAck ack = new ChatPackAck();
		ack.m_iChatType = data.GetInt("chatType");
		ack.m_strRoleName = data.GetUtfString("roleName");
		ack.m_lRoleID = data.GetLong("roleID");
		// The text arrives as a byte array, and ReadUTF decodes it into the string stored in
		// m_strChatText.
		Sfs2X.Util.ByteArray message = data.GetByteArray("message");
		ack.m_strChatText = message.ReadUTF();
		ack.m_bIsCallBack = data.GetBool("callback");
		ack.m_iVIPLv = data.GetInt("vipLevel");
		ack.m_iCountryAdmin = data.GetInt("topCountryAdmin");
		ack.m_iCountryId = data.GetInt("countryID");
		return ack;
	}
}
