/*
 * Handles command 221 by rebuilding the role's task lists from the packet, updating the mission
 * notification count, and refreshing the main menu and, if it is shown, the mission reminder.
 */
using Game.Base;
using Game.Network;

public class MissionListHandle : HandleBase
{
    public MissionListHandle()
    {
    }

    public override string GetCmd()
    {
        return "" + ((221));
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        MissionListPktAck missionListPktAck = (MissionListPktAck)packet;
        TaskProperty taskProperty = (Role.ROLE.GetTaskProperty());
        // All tasks are cleared first, so tasks missing from the packet are dropped; an empty
        // packet list adds nothing after the clear.
        taskProperty.ClearAllTask();
        foreach (MissionListPktAck.MissionAcceptSt missionAccept in missionListPktAck.m_lstMissionAccept)
        {
            Task task = new Task(missionAccept.m_iID);
            task.LstCurSubComplete = missionAccept.m_lstSubComplete;

            if (missionAccept.m_bComplete)
            {
                taskProperty.AddCompleteAbilityTask(task);
            }
            else
            {
                taskProperty.AddAdvanceTask(task);
            }
        }

        // The badge count is the size of GetAllAdvanceTask, taken after the rebuild.
        int count = Role.ROLE.GetTaskProperty().GetAllAdvanceTask().Count;
        Singleton<Notification>.GetInstance().SetNotification(NotiFictionType.NOTIFICATION_TYPE_MISSION, count);
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMainMenu().RefreshNotification();

        GUIMissionRemind remind = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMissionRemind();
        if (remind.IsShow())
        {
            remind.Refresh();
        }
        return true;
    }
}
