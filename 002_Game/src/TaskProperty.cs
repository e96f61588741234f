using System;
using System.Collections.Generic;

/// <summary>
/// 任务属性
/// </summary>
public class TaskProperty : Property
{
    //推进任务
    private const int LST_ADVANCE = 0;
    //达成任务
    private const int LST_COMPLETE_ABILITY = 1;
    //完成任务
    private const int LST_COMPLETE = 2;
    //最大任务类型
    private const int LST_MAX = 3;
    //存储所有任务列表
    private List<Task>[] m_lstTasks;

    /// <summary>
    /// One list per task state, indexed by LST_ADVANCE, LST_COMPLETE_ABILITY and LST_COMPLETE; the
    /// lists are created here, so init() has nothing to set up.
    /// </summary>
    public TaskProperty(Role role) : base(role)
	{
        m_lstTasks = new List<Task>[3];
        for (int i = 0; i < 3; i++)
        {
            m_lstTasks[i] = new List<Task>();
        }
	}
    
	/// <summary>
	/// init
	/// </summary>
	public void init()
	{
    }

    /// <summary>
    /// 清除所有任务
    /// </summary>
    public void ClearAllTask()
    {
        for (int i = 0; i < 3; i++)
        {
            m_lstTasks[i].Clear();
        }
    }

    /// <summary>
    /// 根据id获取推进任务
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Task GetAdvanceTask(int id)
    {
        return GetTask(id, LST_ADVANCE);
    }

    /// <summary>
    /// 根据id获取达成任务
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Task GetCompleteAbilityTask(int id)
    {
        return GetTask(id, LST_COMPLETE_ABILITY);
    }

    /// <summary>
    /// 根据id获取完成任务
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Task GetCompleteTask(int id)
    {
        return GetTask(id, LST_COMPLETE);
    }

    /// <summary>
    /// 根据id和type获取任务
    /// </summary>
    /// <param name="id"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    private Task GetTask(int id, int type)
    {
        // Only the upper bound is checked; the private callers only pass the three constants.
        if (type >= LST_MAX)
        {
            return null;
        }
        foreach (Task task in m_lstTasks[type])
        {
            if (task.TableID == id)
            {
                return task;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取全部推进任务
    /// </summary>
    /// <returns></returns>
    public List<Task> GetAllAdvanceTask()
    {
        return GetAllTask(LST_ADVANCE);
    }

    /// <summary>
    /// 获取全部达成任务
    /// </summary>
    /// <returns></returns>
    public List<Task> GetAllCompleteAbilityTask()
    {
        return GetAllTask(LST_COMPLETE_ABILITY);
    }

    /// <summary>
    /// 获取全部完成任务
    /// </summary>
    /// <returns></returns>
    public List<Task> GetAllCompleteTask()
    {
        return GetAllTask(LST_COMPLETE);
    }

    /// <summary>
    /// 根据type获取全部任务
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private List<Task> GetAllTask(int type)
    {
        if (type >= LST_MAX)
        {
            return null;
        }
        // A copy, so callers may change it without changing the stored tasks.
        return m_lstTasks[type].GetRange(0, m_lstTasks[type].Count);
    }

    /// <summary>
    /// 添加推进任务
    /// </summary>
    /// <param name="task"></param>
    public void AddAdvanceTask(Task task)
    {
        AddTask(task, LST_ADVANCE);
    }


    /// <summary>
    /// 设置推进任务进度
    /// </summary>
    /// <param name="task"></param>
    public void SetAdvanceTask(Task task)
    {
        // Replaces the stored task with the same TableID. When none exists, nothing is added.
        for (int i=0; i<m_lstTasks[LST_ADVANCE].Count; i++)
        {
            if (m_lstTasks[LST_ADVANCE][i].TableID == task.TableID)
            {
                m_lstTasks[LST_ADVANCE][i] = task;
                break;
            }
        }
    }


    /// <summary>
    /// 添加达成任务
    /// </summary>
    /// <param name="task"></param>
    public void AddCompleteAbilityTask(Task task)
    {
        AddTask(task, LST_COMPLETE_ABILITY);
    }

    /// <summary>
    /// 添加完成任务
    /// </summary>
    /// <param name="task"></param>
    public void AddCompleteTask(Task task)
    {
        AddTask(task, LST_COMPLETE);
    }

    /// <summary>
    /// 添加任务
    /// </summary>
    /// <param name="task"></param>
    /// <param name="type"></param>
    private void AddTask(Task task, int type)
    {
        if (type >= LST_MAX)
        {
            return;
        }
        // TableID is unique within one list: adding a duplicate keeps the existing task and drops
        // the new one.
        Task t = GetTask(task.TableID, type);
        if (t == null)
        {
            m_lstTasks[type].Add(task);
        }
    }

    /// <summary>
    /// 根据id移除任务
    /// </summary>
    /// <param name="id"></param>
    public void RemoveTask(int id)
    {
        // The same TableID may sit in more than one state list, so all three are searched.
        RemoveTask(id, LST_ADVANCE);
        RemoveTask(id, LST_COMPLETE_ABILITY);
        RemoveTask(id, LST_COMPLETE);
    }

    /// <summary>
    /// 根据id移除推进任务
    /// </summary>
    /// <param name="id"></param>
    public void RemoveAdvanceTask(int id)
    {
        RemoveTask(id, LST_ADVANCE);
    }

    /// <summary>
    /// 根据id移除能力任务
    /// </summary>
    /// <param name="id"></param>
    public void RemoveCompleteAbilityTask(int id)
    {
        RemoveTask(id, LST_COMPLETE_ABILITY);
    }

    /// <summary>
    /// 根据id移除完成任务
    /// </summary>
    /// <param name="id"></param>
    public void RemoveCompleteTask(int id)
    {
        RemoveTask(id, LST_COMPLETE);
    }

    /// <summary>
    /// 根据id和type移除任务
    /// </summary>
    /// <param name="id"></param>
    /// <param name="type"></param>
    private void RemoveTask(int id, int type)
    {
        if (type >= LST_MAX)
        {
            return;
        }
        foreach (Task task in m_lstTasks[type])
        {
            if (task.TableID == id)
            {
                // Returning right after Remove keeps the foreach from continuing over a changed
                // list.
                m_lstTasks[type].Remove(task);
                return;
            }
        }
    }
}
