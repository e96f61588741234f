/*
 * Handles mission completion. It shows the reward window if the finished ID is one of that
 * window's mission IDs, removes the task, and then refreshes the task window, the mission badge
 * and the reminder. The badge value is the advance-task count read after RemoveTask, so it already
 * reflects the removal.
 */
using Game.Network;
using Game.Base;

//任务完成
public class MissionFnishHandle : HandleBase
{
	public MissionFnishHandle()
	{
		
	}
	
	public override string GetCmd()
	{ 
		return ((int)PACKET_ACK.MISSION_FINISHED).ToString();	   		
	}
	
	public override bool Excute(Dispatch dispatch, PacketBase packet)
	{
		GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
		MissionFnishedAck pktAck = (MissionFnishedAck)packet;
		TaskProperty taskProperty = Role.ROLE.GetTaskProperty();
		GUITaskRewardInfo taskReward = GameManager.GetInstance().GetGUIMgr().GetGUITaskRewardInfo();
		
		int[] missionIDs = taskReward.GetMissionIDs();
		// The loop stops at the first match, and if no ID matches, the reward window does not
		// open.
		for (int i = 0; i < missionIDs.Length; i++)
		{
			if (pktAck.m_nMissionID == missionIDs[i]) 
			{
				// IMissionID is set before Show, so the window opens for this mission.
				taskReward.IMissionID = pktAck.m_nMissionID;
				taskReward.Show();
				break;
			}
		}

		taskProperty.RemoveTask(pktAck.m_nMissionID);
		GUITask guiTask = GameManager.GetInstance().GetGUIMgr().GetGUIMission();
		if (guiTask.IsShow())
		{
			guiTask.Refresh();
		}
		//通知小红点
		int allExpedition = 
			Role.ROLE.GetTaskProperty().GetAllAdvanceTask().Count;
		Singleton<Notification>.GetInstance().
			SetNotification(NotiFictionType.NOTIFICATION_TYPE_MISSION, allExpedition);
		
		GameManager.GetInstance().GetGUIMgr().GetGUIMainMenu().RefreshNotification();

        GUIMissionRemind guiMissReminder = GameManager.GetInstance().GetGUIMgr().GetGUIMissionRemind();
        if (guiMissReminder.IsShow())
        {
            guiMissReminder.Refresh();
        }
		return true;

	}
}
