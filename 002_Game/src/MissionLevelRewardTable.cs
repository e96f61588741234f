/*
 * Holds one mission reward row for a level range: experience, four resource amounts, two selection
 * values and five item rewards, parsed from a flat token list.
 */
using System.Collections.Generic;

public class MissionLevelRewardTable : BaseTable
{
    /// <summary>
    /// Sets the number of item/count pairs per row; changing it changes how many tokens ReadText
    /// consumes, so the data file must match.
    /// </summary>
    public const int REWARD_ITEM_NUM = 5;

    private int m_iDynamicTableID;
    private int m_iStartLevel;
    private int m_iEndLevel;
    private int m_iExperience;
    private int m_iWood;
    private int m_iIron;
    private int m_iFood;
    private int m_iMoney;
    private int m_iRandom;
    private int m_iSelectItemNum;
    /// <summary>
    /// Parallel arrays: LstRewardItem[i] is the item and LstRewardItemNum[i] is its count, and both
    /// are sized REWARD_ITEM_NUM.
    /// </summary>
    private int[] m_lstRewardItem;
    private int[] m_lstRewardItemNum;

    public MissionLevelRewardTable()
    {

    }

    public int DynamicTableID
    {
        get { return m_iDynamicTableID; }
    }
    public int StartLevel
    {
        get { return m_iStartLevel; }
    }
    public int EndLevel
    {
        get { return m_iEndLevel; }
    }
    public int Experience
    {
        get { return m_iExperience; }
    }
    public int Wood
    {
        get { return m_iWood; }
    }
    public int Iron
    {
        get { return m_iIron; }
    }
    public int Food
    {
        get { return m_iFood; }
    }
    public int Money
    {
        get { return m_iMoney; }
    }
    public int Random
    {
        get { return m_iRandom; }
    }
    public int SelectItemNum
    {
        get { return m_iSelectItemNum; }
    }
    public int[] LstRewardItem
    {
        get { return m_lstRewardItem; }
    }
    public int[] LstRewardItemNum
    {
        get { return m_lstRewardItemNum; }
    }

    /// <summary>
    /// Reads ten scalar integers, then five item/count pairs, twenty tokens in all.
    /// </summary>
    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iDynamicTableID = int.Parse(lstInfo[index++]);
        m_iStartLevel = int.Parse(lstInfo[index++]);
        m_iEndLevel = int.Parse(lstInfo[index++]);
        m_iExperience = int.Parse(lstInfo[index++]);
        m_iWood = int.Parse(lstInfo[index++]);
        m_iIron = int.Parse(lstInfo[index++]);
        m_iFood = int.Parse(lstInfo[index++]);
        m_iMoney = int.Parse(lstInfo[index++]);
        m_iRandom = int.Parse(lstInfo[index++]);
        m_iSelectItemNum = int.Parse(lstInfo[index++]);
        m_lstRewardItem = new int[REWARD_ITEM_NUM];
        m_lstRewardItemNum = new int[REWARD_ITEM_NUM];
        // Each pass takes the item token and then its count token, so the file lists item1,
        // count1, item2, count2, rather than all items followed by all counts.
        for (int i = 0; i < REWARD_ITEM_NUM; ++i)
        {
            m_lstRewardItem[i] = int.Parse(lstInfo[index++]);
            m_lstRewardItemNum[i] = int.Parse(lstInfo[index++]);
        }
    }
}
