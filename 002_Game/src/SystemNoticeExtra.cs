/*
 * Defines the system announcement packet together with its factory and handler, all keyed on
 * SYSTEM_NOTICE. The factory reads the "notice" text and the integer "count" and logs the text.
 * The handler wraps both values in a red MSG, using the count as nShowNum, and passes it to the
 * system text view, which is then shown.
 */
using Game.Base;
using Game.Network;
using Sfs2X.Entities.Data;

/// <summary>
/// 系统公告
/// </summary>
public class SystemNotice : PacketBase
{
	public string m_cstrSys;
	public int m_cnCount;
	
	public SystemNotice()
	{
		m_strPacketCmd = ((int)PACKET_ACK.SYSTEM_NOTICE).ToString();
	}
}

#region 工厂
public class SystemNoticeFactory : PacketFactory
{
	public SystemNoticeFactory()
	{
		
	}
	
	public override string GetPacketCmd()
	{ 
		return ((int)PACKET_ACK.SYSTEM_NOTICE).ToString();	 		
	}
		
	public override PacketBase Create(SFSObject data)
	{
		SystemNotice pkt = new SystemNotice();
		pkt.m_cstrSys = data.GetUtfString("notice");
		pkt.m_cnCount = data.GetInt("count");
		
		GameLog.Log("notice.sys = "+pkt.m_cstrSys);
		
		return pkt;
	}	
}
#endregion
#region 处理器
public class SystemNoticeHandle : HandleBase
{
	public SystemNoticeHandle()
	{
		
	}
	
	public override string GetCmd()
	{ 
		return ((int)PACKET_ACK.SYSTEM_NOTICE).ToString();	   		
	}
	
	public override bool Excute(Dispatch dispatch,PacketBase packet)
    {
		SystemNotice extraInfo = (SystemNotice) packet;
		GUISystemText guiSysText =  GameManager.GetInstance().GetGUIMgr().GetGUISystemText();

        MSG sysShow = new MSG();
        sysShow.cColor = UnityEngine.Color.red;
        sysShow.strShowMsg = extraInfo.m_cstrSys;
        sysShow.nShowNum = extraInfo.m_cnCount;
		// Existing messages are cleared first, so the new announcement replaces earlier ones
		// instead of queuing behind them.
		guiSysText.ClearAllMsg();														 

        guiSysText.PushSysMsg(sysShow);
		guiSysText.Show();

		GameLog.Log("Excute  "+ sysShow.strShowMsg +" Count = "+sysShow.nShowNum);
        return true;
    }
}
#endregion
