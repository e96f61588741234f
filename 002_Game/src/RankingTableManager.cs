/*
 * Loads ranking-name and ranking-reward records from two separate texts when the singleton is
 * built. It maps a ranking number to the record whose inclusive range contains it. Both lookups
 * use the same scan rule.
 */
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class RankingTableManager : Singleton<RankingTableManager>
{
    #region 基本属性
    // 军衔名次列表
    List<RankingNameTable> m_lstRankingName = new List<RankingNameTable>();
    // 军衔排名奖励列表
    List<RankingRewardTable> m_lstRankingReward = new List<RankingRewardTable>();
    #endregion

    #region 构造函数
    public RankingTableManager()
    {
        LoadText();
    }
    #endregion

    #region 外部接口
    /// <summary>
    /// 根据当前名次号获得军衔名次信息
    /// </summary>
    /// <param name="curRanking">当前名次号</param>
    /// <returns></returns>
    public RankingNameTable GetRankingName(int curRanking)
    {
        foreach (RankingNameTable item in m_lstRankingName)
        {
            // Both bounds are inclusive. With ranges 1 to 10 and 11 to 20, ranking 10 returns the
            // first record and 11 returns the second. If ranges overlap, the record loaded earlier
            // wins, and a ranking outside every range gives null.
            if (curRanking <= item.MaxRanking && curRanking >= item.MinRanking)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据当前名次号获得军衔奖励信息
    /// </summary>
    /// <param name="curRanking">当前名次号</param>
    /// <returns></returns>
    public RankingRewardTable GetRankingRewardTable(int curRanking)
    {
        foreach (RankingRewardTable item in m_lstRankingReward)
        {
            if (curRanking <= item.MaxRanking && curRanking >= item.MinRanking)
            {
                return item;
            }
        }
        return null;
    }
    #endregion

    #region 内部接口
    // 加载数据
    public void LoadText()
    {
        // 加载名次信息
        List<string> lines = CFile.LoadUnityText("RankingNameTable");
        // The lists are not cleared here. A further call adds the new records after those already
        // loaded, and the earlier records keep winning lookups.
        int index = 0;
        while (index < lines.Count)
        {
            RankingNameTable item = new RankingNameTable();
            item.ReadText(lines, ref index);
            m_lstRankingName.Add(item);
        }

        // 加载奖励信息
        lines = CFile.LoadUnityText("RankingRewardTable");
        index = 0;
        while (index < lines.Count)
        {
            RankingRewardTable item = new RankingRewardTable();
            item.ReadText(lines, ref index);
            m_lstRankingReward.Add(item);
        }
    }
    #endregion
}
