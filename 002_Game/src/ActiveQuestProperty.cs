using System.Collections.Generic;

/// <summary>
/// 活动任务属性
/// </summary>
public class ActiveQuestProperty : Property
{
    /// <summary>
    /// 活动任务列表
    /// </summary>
    private List<ActiveQuest> m_lstQuest = new List<ActiveQuest>();

    public ActiveQuestProperty(Role role)
        : base(role)
    {

    }

    public void Init()
    {
        m_lstQuest.Clear();
    }

    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        m_lstQuest.Clear();
    }
    
    /// <summary>
    /// 获取所有的活动任务
    /// </summary>
    /// <returns></returns>
    public List<ActiveQuest> GetAll()
    {
        // The caller gets a copy of the list, so adding or removing through the result does not
        // change the stored quests. The quest objects themselves are still shared.
        return new List<ActiveQuest>(m_lstQuest);
    }

    /// <summary>
    /// 获取活动任务
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public ActiveQuest GetActiveQuest(int id)
    {
        foreach (var temp in m_lstQuest)
        {
            // The first quest with a matching ID is returned. AddActiveQuest does not reject
            // duplicate IDs.
            if (temp.m_iID == id)
            {
                return temp;
            }
        }

        return null;
    }

    /// <summary>
    /// 增加活动任务
    /// </summary>
    /// <param name="quest"></param>
    public void AddActiveQuest(ActiveQuest quest)
    {
        // Duplicate IDs are allowed here. DeleteActiveQuest removes only the first match.
        m_lstQuest.Add(quest);
    }

    /// <summary>
    /// 删除活动任务
    /// </summary>
    /// <param name="id"></param>
    public void DeleteActiveQuest(int id)
    {
        for (int i = 0; i < m_lstQuest.Count; i++)
        {
            if (m_lstQuest[i].m_iID == id)
            {
                m_lstQuest.RemoveAt(i);
                return;
            }
        }       
    }
}
