/*
 * Claims the MAIL_HAVE_NEW command and returns true at once, taking no further action.
 */
using Game.Network;
using Game.Base;

//新邮件通知
public class MailNewHandle : HandleBase
{
	public MailNewHandle()
	{
		
	}
	
	public override string GetCmd()
	{ 
		return ((int)PACKET_ACK.MAIL_HAVE_NEW).ToString();	   		
	}
	
	public override bool Excute(Dispatch dispatch, PacketBase packet)
	{
		return true;
	}
}
