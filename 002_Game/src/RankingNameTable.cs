/*
 * Holds one ranking-name record, read as six consecutive values from a shared list: an ID, an
 * inclusive ranking range and three text values. RankingTableManager picks the record whose range
 * contains a given ranking.
 */
using System.Collections.Generic;

public class RankingNameTable : BaseTable
{
    #region  基本属性
    int m_iID;
    int m_iMinRanking;
    int m_iMaxRanking;
    string m_strRankingName;
    string m_strRankingIcon;
    string m_strRankingStageLevel;
    #endregion

    #region 外部属性
    public int ID
    {
        get { return m_iID; }
    }

    public int MinRanking
    {
        get { return m_iMinRanking; }
    }

    public int MaxRanking
    {
        get { return m_iMaxRanking; }
    }

    public string RankingName
    {
        get { return m_strRankingName; }
    }

    public string RankingIcon
    {
        get { return m_strRankingIcon; }
    }

    public string RankingStageLevel
    {
        get { return m_strRankingStageLevel; }
    }
    #endregion

    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iID = int.Parse(lstInfo[index++]);
        m_iMinRanking = int.Parse(lstInfo[index++]);
        m_iMaxRanking = int.Parse(lstInfo[index++]);
        // The three text columns are kept exactly as given, with no parsing, so an empty value
        // stays an empty string.
        m_strRankingName = lstInfo[index++];
        m_strRankingIcon = lstInfo[index++];
        m_strRankingStageLevel = lstInfo[index++];
    }
}
