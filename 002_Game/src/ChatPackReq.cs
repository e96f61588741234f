/*
 * Builds the chat request. The chat type and the target name go as plain values, while the text is
 * written into a byte array first.
 */
using Game.Network;
using Sfs2X.Requests;
using Sfs2X.Util;


/// <summary>
/// 聊天信息请求
/// </summary>
public class ChatPackReq : PacketBase
{
    /// <summary>
    /// 聊天类型
    /// </summary>
    public int m_iChatType;

    /// <summary>
    /// 聊天名称
    /// </summary>
    public string m_strTargetName;
  
    /// <summary>
    /// 聊天内容
    /// </summary>
    public string m_strText;
    
    public ChatPackReq()
    {
        m_strPacketCmd = "" + (int)PACKET_REQ.CHAT;
    }

    public override ExtensionRequest GetRequire()
    {
        Sfs2X.Entities.Data.SFSObject sfsObject = new Sfs2X.Entities.Data.SFSObject();
        string name = Role.ROLE.GetBaseProperty().RoleName;
        sfsObject.PutInt("chatType", m_iChatType);
        // The text is written with WriteUTF and sent as bytes under "message", not as a UTF
        // string, so the receiver has to read it from a byte array.
        ByteArray msgBuff = new ByteArray();
        msgBuff.WriteUTF(m_strText);
        sfsObject.PutByteArray("message", msgBuff);
        sfsObject.PutUtfString("toRoleName", m_strTargetName);
        return new ExtensionRequest(m_strPacketCmd, sfsObject);
    }
}
