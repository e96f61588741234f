/*
 * Defines the system dialog notice packet, its factory and its handler, all keyed on
 * SYSTEM_DLG_NOTICE. The factory reads the "notice" string into m_cstrSys and logs it. The handler
 * puts that text into the system notice box and shows the box. Unlike the version-update handler,
 * it does not touch the loading indicator.
 */
using Game.Base;
using Game.Network;
using Sfs2X.Entities.Data;

public class SystemDlgNotice : PacketBase
{
	public string m_cstrSys;
	
	public SystemDlgNotice()
	{
		m_strPacketCmd= ((int)PACKET_ACK.SYSTEM_DLG_NOTICE).ToString();
	}
}
#region 工厂
public class SystemDlgNoticeFactory : PacketFactory
{
	public SystemDlgNoticeFactory()
	{
		
	}
	
	public override string GetPacketCmd()
	{ 
		return ((int)PACKET_ACK.SYSTEM_DLG_NOTICE).ToString();	 		
	}
		
	public override PacketBase Create(SFSObject data)
	{
		SystemDlgNotice pkt = new SystemDlgNotice();
		pkt.m_cstrSys = data.GetUtfString("notice");
		
		GameLog.Log("notice.sys = "+pkt.m_cstrSys);
		
		return pkt;
	}	
}
#endregion
#region 处理器
public class SystemDlgNoticeHandle : HandleBase
{
	public SystemDlgNoticeHandle()
	{
		
	}
	
	public override string GetCmd()
	{ 
		return ((int)PACKET_ACK.SYSTEM_DLG_NOTICE).ToString();	   		
	}
	
	public override bool Excute(Dispatch dispatch,PacketBase packet)
    {
		SystemDlgNotice extraInfo = (SystemDlgNotice) packet;
		GUIBoxSysNotice kGBSNotice = GameManager.GetInstance().GetGUIMgr().GetGUIBoxSysNotice();
		
		string strShow = extraInfo.m_cstrSys;
		
		kGBSNotice.ShowText = strShow;
		kGBSNotice.Show();

        return true;
    }
}
#endregion
