/*
 * Loads the quest table into a dictionary keyed by task ID and the mission level-reward table into
 * a list, both in the constructor. GetTask logs an error and returns null for unknown IDs.
 * GetMissionLevelRewardTable scans the list for the first entry whose table ID matches and whose
 * inclusive level range contains the level.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Base;
using Game.Utili;

/// <summary>
/// 任务管理器
/// </summary>
public class TaskTableManager : Singleton<TaskTableManager>
{
    /// <summary>
    /// 地图任务
    /// </summary>
    private Dictionary<int, TaskTable> m_mapTasks = new Dictionary<int, TaskTable>();

    /// <summary>
    /// 主题任务奖励
    /// </summary>
    private List<MissionLevelRewardTable> m_lstMissionLevelRewards = new List<MissionLevelRewardTable>();

    /// <summary>
    /// 构造函数
    /// </summary>
    public TaskTableManager() 
    {
        LoadText();

    }
    /// <summary>
    /// 增加一个任务
    /// </summary>
    /// <param name="table"></param>
    private void AddTask(TaskTable table)
    {
        // When IDs repeat, the first record read is kept.
        if (m_mapTasks.ContainsKey(table.ID))
        {
            return;
        }
        m_mapTasks.Add(table.ID, table);
    }

    /// <summary>
    /// 获取一个任务
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public TaskTable GetTask(int id)
    {
        if (m_mapTasks.ContainsKey(id))
        {
            return m_mapTasks[id];
        }
        Debug.LogError("TaskTable not find task : " + id);
        return null;
    }
    /// <summary>
    /// 获取任务等级奖励
    /// </summary>
    /// <param name="missionTableID"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public MissionLevelRewardTable GetMissionLevelRewardTable(int missionTableID,int level)
    {
        foreach (MissionLevelRewardTable table in m_lstMissionLevelRewards)
        {
            // Both bounds are inclusive and the first match in file order wins. For example, with
            // ranges 1–10 and 10–20 under the same ID, level 10 returns the first entry.
            if (missionTableID == table.DynamicTableID && level >= table.StartLevel && level <= table.EndLevel)
            {
                return table;
            }
        }
        return null;
    }

    /// <summary>
    /// 读取任务表格
    /// </summary>
    public void LoadText()
    {
        // Neither collection is cleared before loading, so a second call to LoadText appends the
        // rewards again, while tasks with known IDs are skipped.
        List<string> lstInfo = CFile.LoadUnityText(TABLE_DEFINE.QUEST_TABLE_PATH);
        int index = 0;
        while (index < lstInfo.Count)
        {
            TaskTable table = new TaskTable();
            table.ReadText(lstInfo, ref index);
            AddTask(table);
        }
        lstInfo = CFile.LoadUnityText(TABLE_DEFINE.MISSION_LEVEL_REWARD_PATH);
        index = 0;
        while (index < lstInfo.Count)
        {
            MissionLevelRewardTable table = new MissionLevelRewardTable();
            table.ReadText(lstInfo, ref index);
            m_lstMissionLevelRewards.Add(table);
        }
    }
}
