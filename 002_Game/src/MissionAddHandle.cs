/*
 * Handles a new mission from the server. It creates a Task from the mission ID, adds it to the
 * advance-task list, and sets the mission badge to the size of that list. An open mission reminder
 * is allowed to auto-close, refreshed, and shown again. Finally, each guide table entry whose
 * condition mission matches the new ID is checked, and StartGuide runs for every entry that
 * passes.
 */
using Game.Network;
using Game.Base;
using System.Collections.Generic;
using UnityEngine;

//新增任务
class MissionAddHandle:HandleBase{
	public MissionAddHandle(){
		
	}
	public override string GetCmd(){
		return ((int)PACKET_ACK.MISSION_ADD).ToString();	
	}
	public override bool Excute(Game.Network.Dispatch dispatch, Game.Network.PacketBase packet){
		MissionAddPktAck pktAck = (MissionAddPktAck)packet;
		TaskProperty taskProperty = Role.ROLE.GetTaskProperty();
		//先读任务表取得任务
		Task task = new Task(pktAck.m_iMissionID);
		taskProperty.AddAdvanceTask(task);
		//通知小红点
		int allExpedition = 
			Role.ROLE.GetTaskProperty().GetAllAdvanceTask().Count;
		Singleton<Notification>.GetInstance().
			SetNotification(NotiFictionType.NOTIFICATION_TYPE_MISSION, allExpedition);
		
		GameManager.GetInstance().GetGUIMgr().GetGUIMainMenu().RefreshNotification();
		
		GUIMissionRemind guiMissReminder = GameManager.GetInstance().GetGUIMgr().GetGUIMissionRemind();
		if (guiMissReminder.IsShow())
		{
			guiMissReminder.BCanAutoClose = true;
			guiMissReminder.Refresh();
			guiMissReminder.ShowMissionRemind();
		}
		//引导事件    
		List<GuideTable> listT = Singleton<GuideTableManager>.GetInstance().GetAllGuideTable();
		
		foreach(GuideTable obj in listT)
		{
			// More than one guide entry can match the same mission, so StartGuide may be called
			// several times for one packet.
			if(obj.IConditionMissionID != pktAck.m_iMissionID)
			{
				continue;
			}
			
			bool isShowGuide = Singleton<GUIGuideManager>.GetInstance().CheckShowGuide_GID(obj.GuideGUIID);                               
			if(isShowGuide)
			{
				Debug.Log("任务触发引导 XXXXXXXXXXXX");
				Singleton<GUIGuideManager>.GetInstance().StartGuide();
			}
		}
		return true;
		
	}
}
