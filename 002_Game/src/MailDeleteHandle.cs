/*
 * Handles a mail deletion confirmation. It hides any loading indicator, closes the mail reading
 * view, removes the mail with the packet's ID from the role's mail store, and then redraws the
 * inbox list. The store is changed before RefreshReceive, so the redrawn list no longer contains
 * the deleted mail.
 */
using Game.Network;
using Game.Base;

//删除邮件
public class MailDeleteHandle : HandleBase
{
	public MailDeleteHandle()
	{
		
	}
	
	public override string GetCmd()
	{ 
		return ((int)PACKET_ACK.MAIL_DELETE).ToString();	   		
	}
	
	public override bool Excute(Dispatch dispatch, PacketBase packet)
	{
		GUILoading loading = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
		if(loading.IsShow())
		{
			loading.Hiden();
		}

		MailDeleteAck pktAck = (MailDeleteAck)packet;
		long mailID = pktAck.m_nMailID;
		GUIMail gui = GameManager.GetInstance().GetGUIMgr().GetGUIMail();
		gui.m_cGUIRead.Hiden();
		Role.ROLE.GetMailProperty().DeleteByID(mailID);
		GameManager.GetInstance().GetGUIMgr().GetGUIMail().RefreshReceive();
		return true;
	}
}
