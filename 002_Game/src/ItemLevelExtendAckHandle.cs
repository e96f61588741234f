/*
 * Handles the reply to moving an enhancement level from a source item to a target item. The extend
 * window updates both items, a confirmation message is shown, and any visible loading indicator is
 * hidden. The handler answers to the literal command key "172".
 */
using Game.Network;
using Game.Base;

//强化装备转移
public class ItemLevelExtendAckHandle : HandleBase
{
	public ItemLevelExtendAckHandle()
	{
		
	}
	
	public override string GetCmd()
	{
		return 172.ToString();	   		
	}	  
	
	public override bool Excute(Dispatch dispatch, PacketBase packet)
	{
		ItemLevelExtendPktAck pktAck = (ItemLevelExtendPktAck)packet;
		
		GUIItemExtend itemExtend = GameManager.GetInstance().GetGUIMgr().GetGUIItemExtend();
		
		itemExtend.UpdateItem(pktAck.m_lSrcItemID,pktAck.m_lTarItemID);

		GameManager.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes("您的装备强化等级已成功转移");

		GUILoading guiLoading = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
		if(guiLoading.IsShow())
		{
			guiLoading.Hiden();
		}
		return true;

	}

}
