/*
 * Handles command 223 by applying one mission's progress to the role's task lists and refreshing
 * the reminder and mission panels that are shown.
 */
using Game.Base;
using Game.Network;

public class MissionUpdateHandle : HandleBase
{
    public MissionUpdateHandle()
    {
    }

    public override string GetCmd()
    {
        return "" + ((223));
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        MissionUpdateAck missionUpdateAck = (MissionUpdateAck)packet;
        TaskProperty taskProperty = (Role.ROLE.GetTaskProperty());
        Task task = new Task(missionUpdateAck.m_cMission.m_iID);
        task.LstCurSubComplete = missionUpdateAck.m_cMission.m_lstSubComplete;
        // A completed mission is removed from the advance list and added as completed; otherwise
        // SetAdvanceTask takes the task with its new sub-completion list.
        if (missionUpdateAck.m_cMission.m_bComplete)
        {
            taskProperty.RemoveAdvanceTask(missionUpdateAck.m_cMission.m_iID);
            taskProperty.AddCompleteAbilityTask(task);
        }
        else
        {
            taskProperty.SetAdvanceTask(task);
        }
        GUIMissionRemind remind = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMissionRemind();
        if (remind.IsShow())
        {
            remind.Refresh();
            // For the reminder, Refresh runs before ShowMissionRemind.
            remind.ShowMissionRemind();
        }
        GUITask task1 = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMission();
        if (task1.IsShow())
        {
            task1.Refresh();
        }
        return true;
    }
}
