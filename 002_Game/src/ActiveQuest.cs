/*
 * Plain holder for one active quest entry: ID, recommend flag, rank, texts, reward items with
 * their counts, completion flags and quest descriptions.
 */
using UnityEngine;

public class ActiveQuest
{
    public int m_iID;
    public bool m_bRecommend;
    public int m_iRank;
    public string m_strTittle;
    public string m_strTimeDes;
    public string m_strRewardDes;
    public string m_strTipDes;
	public int[] m_vecRewardItem;
	public int[] m_vecRewardItemNum;
	public bool[] m_vecComplete;
	public string[] m_vecQuestDes;
}
