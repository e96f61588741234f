/*
 * Replaces the role's entire mail list with the one in the server reply. It then clears the email
 * badge, refreshes the notification and main menu views if they are open, and redraws the inbox.
 * Each entry is copied into a new Mail object, and its UNIX timestamp is converted to a display
 * date string.
 */
using Game.Network;
using Game.Base;
using Game.Utili;
using System;
using System.Collections.Generic;

//请求邮件列表
public class MailHandle : HandleBase
{
	public MailHandle()
	{
		
	}

	public override string GetCmd()
	{ 
		return ((int)PACKET_ACK.MAIL_GET).ToString();	   		
	}
	
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
		GUILoading loading = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
		if(loading.IsShow())
		{
			loading.Hiden();
		}

        MailAck ackMail = (MailAck)packet;
		List<MailAck.MailSt> ackMails = ackMail.m_listMails;
		
		//清空
		Role.ROLE.GetMailProperty().GetMailList().Clear();
        
		// The list is cleared first, so mails the server no longer returns disappear. An empty
		// reply leaves an empty inbox.
		for (int i = 0; i < ackMails.Count; i++)
		{
			MailAck.MailSt st = ackMails[i];

			Mail mail = new Mail();
			mail.SetMailID(st.m_nMailID);
			mail.SetMailState(st.m_nState);
			mail.SetMailTitle(st.m_strTitle);
            mail.SetMailFromName(st.m_strName);
            mail.SetMailType(st.m_iType);

			string str = GameGUIUtility.UNIXTimeToDateString(st.m_lTime);
			mail.SetMailTime(str);

			Role.ROLE.GetMailProperty().AddMail(mail);
		}

		Singleton<Notification>.GetInstance().SetNotification(NotiFictionType.NOTIFICATION_TYPE_EMAIL,0);
		GUINotification guiNotificate = GameManager.GetInstance().GetGUIMgr().GetNotification();
		if (guiNotificate.IsShow())
		{
		    guiNotificate.Refresh();

		}
		GUIMainMenu guiMainMenu = GameManager.GetInstance().GetGUIMgr().GetGUIMainMenu();
		if (guiMainMenu.IsShow())
		{
			guiMainMenu.RefreshNotification();
		}
		GameManager.GetInstance().GetGUIMgr().GetGUIMail().RefreshReceive();
        return true;
    }
}
