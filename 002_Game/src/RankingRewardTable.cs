/*
 * Holds the reward for one ranking range, read as ten consecutive values: three item IDs with
 * their counts, plus two float rates. RankingTableManager returns the record whose range covers a
 * ranking.
 */
using System.Collections.Generic;
using System.Globalization;

public class RankingRewardTable : BaseTable
{
    #region 基本属性
    /// <summary>
    /// Sets the length of both reward arrays at three entries, so changing it changes how many
    /// values each record consumes.
    /// </summary>
    const int MAX_REWARD_ITEM_NUM = 3;
    int m_iMinRanking;
    int m_iMaxRanking;
    int[] m_iRewardItems;       // 固定奖励物品ID
    int[] m_iRewardNums;        // 固定奖励物品数量
    float m_fLevelRate;         // 奖励修正 - 等级差
    float m_fExpRate;           // 奖励修正 - 贡献等级
    #endregion

    #region 外部属性
    public int MinRanking
    {
        get { return m_iMinRanking; }
    }
    public int MaxRanking
    {
        get { return m_iMaxRanking; }
    }
    public int[] RewardItems
    {
        get { return m_iRewardItems; }
    }
    public int[] RewardNums
    {
        get { return m_iRewardNums; }
    }
    public float LevelRate
    {
        get { return m_fLevelRate; }
    }
    public float ExpRate
    {
        get { return m_fExpRate; }
    }
    #endregion

    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iMinRanking = int.Parse(lstInfo[index++]);
        m_iMaxRanking = int.Parse(lstInfo[index++]);
        m_iRewardItems = new int[MAX_REWARD_ITEM_NUM];
        m_iRewardNums = new int[MAX_REWARD_ITEM_NUM];
        // Item IDs and counts are interleaved in the source as item, count, item, count, item,
        // count, so RewardItems[i] pairs with RewardNums[i].
        for (int i = 0; i < MAX_REWARD_ITEM_NUM; i ++)
        {
            m_iRewardItems[i] = int.Parse(lstInfo[index++]);
            m_iRewardNums[i] = int.Parse(lstInfo[index++]);
        }
        // float.Parse uses the invariant culture, so the decimal separator does not depend on the locale.
        m_fLevelRate = float.Parse(lstInfo[index++], CultureInfo.InvariantCulture);
        m_fExpRate = float.Parse(lstInfo[index++], CultureInfo.InvariantCulture);
    }
}
