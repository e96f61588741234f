/*
 * Handles the content of one opened mail. It fills in the stored Mail's body, state and sender
 * role ID, lowers the email badge by one, and redraws both the reading view and the inbox.
 */
using Game.Network;
using Game.Base;
using Game.Utili;

//读取邮件
public class MailReadHandle : HandleBase
{
	public MailReadHandle()
	{
		
	}
	
	public override string GetCmd()
	{ 
		return ((int)PACKET_ACK.MAIL_READ).ToString();	   		
	}
	
	public override bool Excute(Dispatch dispatch, PacketBase packet)
	{
		GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
		MailReadAck pktAck = (MailReadAck)packet;
		string strMessage = pktAck.m_strMessage;
		int mState = pktAck.m_nState;

		Mail mail = Role.ROLE.GetMailProperty().GetHaveMailByID(pktAck.m_nMailID);
		mail.SetContent(strMessage);
		mail.SetMailState(mState);
        mail.SendRoleID = pktAck.m_lSendRoleID;
	
		int read = Singleton<Notification>.GetInstance().
			GetNotification(NotiFictionType.NOTIFICATION_TYPE_EMAIL);
		// The decrement is clamped at zero: a count of 3 becomes 2, but 0 stays 0 instead of going
		// to -1.
		read--;
		if (read < 0)
		{
			read = 0;
		}		
		Singleton<Notification>.GetInstance().
			SetNotification(NotiFictionType.NOTIFICATION_TYPE_EMAIL, read);
		
		GameManager.GetInstance().GetGUIMgr().GetGUIMainMenu().RefreshNotification();
		
		GameManager.GetInstance().GetGUIMgr().GetGUIMail().m_cGUIRead.Refresh(mail);
		GameManager.GetInstance().GetGUIMgr().GetGUIMail().RefreshReceive();
		return true;
	}
}
