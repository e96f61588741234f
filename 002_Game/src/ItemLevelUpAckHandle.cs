/*
 * Handles an item enhancement result. The level-up window runs its success or failure path and
 * reselects the item named in the packet. In auto mode the AutoLevelUping flag is cleared. The
 * visible loading indicator is hidden last. The handler answers to the literal command key "171".
 */
using Game.Network;
using Game.Base;

//装备强化
public class ItemLevelUpAckHandle : HandleBase
{
	public ItemLevelUpAckHandle()
	{
		
	}
	
	public override string GetCmd()
	{ 
		return 171.ToString();	   		
	}
	
	public override bool Excute(Dispatch dispatch, PacketBase packet)
	{
		ItemLevelUpPktAck pktAck = (ItemLevelUpPktAck)packet;

		GUIItemLevelUp levelUp = GameManager.GetInstance().GetGUIMgr().GetGUIItemLevelUp();

		if(pktAck.m_bSuccess)
		{ 
			levelUp.OnLevelUpSuccess();
		}
		else
		{ 
			levelUp.OnLevelUpFailed();
		}
		
		levelUp.UpdateSelectItem(pktAck.m_lItemID);

        if (levelUp.Auto)
        {
            levelUp.AutoLevelUping = false;
        }
		
		GUILoading guiLoading = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
		
		if(guiLoading.IsShow())
		{
			guiLoading.Hiden();
		}
		return true;
	}
}
