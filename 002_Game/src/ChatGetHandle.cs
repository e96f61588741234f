/*
 * Handles an incoming chat reply. It copies the packet fields into a ChatDat, stores it in the
 * ChatManager singleton, and then refreshes the mini chat and the full chat windows, each only if
 * it is visible.
 */
using System;
using Game.Network;
using Game.Base;
using Game.Utili;

/// <summary>
/// 聊天信息回复
/// </summary>
public class ChatGetHandle : HandleBase
{
    public ChatGetHandle()
        : base()
    {
    }

    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.CHAT_INFO;
    }

    public override bool Excute(Dispatch dispatch, Game.Network.PacketBase packet)
    {
        ChatPackAck chatpkt = (ChatPackAck)packet;

        ChatDat chatdat = new ChatDat();
        chatdat.RoleName = chatpkt.m_strRoleName;
        chatdat.RoleID = chatpkt.m_lRoleID;
        chatdat.Text = chatpkt.m_strChatText;
        chatdat.Type = chatpkt.m_iChatType;
        chatdat.BIsCallBack = chatpkt.m_bIsCallBack;
        chatdat.IVIPLv = chatpkt.m_iVIPLv;
        chatdat.ICountryAdmin = chatpkt.m_iCountryAdmin;
        chatdat.ICountryID = chatpkt.m_iCountryId;
        // The message is stored before any refresh, so a window that refreshes already includes
        // it.
        Singleton<ChatManager>.GetInstance().AddChat(chatdat);

        GUIMinChat minchatgui = GameManager.GetInstance().GetGUIMgr().GetGUIMinChat();
        // A hidden mini chat is not refreshed here.
        if (minchatgui.IsShow()) { minchatgui.Refresh(); }

        // 如果聊天界面开着，直接显示新消息
        GUIChat chatgui = GameManager.GetInstance().GetGUIMgr().getGUIChat();
        if (chatgui.IsShow())
        {
            chatgui.Refresh();
        }

        return true;
    }
}
