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
		return 281.ToString();	   		
	}
	
	/// <summary>
	/// Accepts the notice and does nothing with it.
	/// </summary>
	public override bool Excute(Dispatch dispatch, PacketBase packet)
	{
		return true;
	}
}
