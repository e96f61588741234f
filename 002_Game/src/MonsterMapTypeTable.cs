/*
 * Holds one monster map type row: an ID, a value, a level range, three cost/recovery pairs, a
 * maximum point value, a name, a title, a description and a pass reward.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 怪物攻城地图类型表 第一周（mapTypeSingleRateData）
/// MonsterMapType.txt
/// </summary>

public class MonsterMapTypeTable : BaseTable
{
    private int m_iID;
    private int m_iValue;
    private int m_iMinLevel;
    private int m_iMaxLevel;
    /// <summary>
    /// Parallel arrays of length three: LstRateCost[i] pairs with LstSoldierRecovery[i].
    /// </summary>
    private int[] m_lstRateCost;
    private float[] m_lstSoldierRecovery;
    private int m_iMaxPoint;
    private string m_strName;
    private string m_strTittle;
    private string m_strDes;
    private int m_iPassReward;

    public MonsterMapTypeTable()
    {
    }
    public int ID
    {
        get { return m_iID; }
    }
    public int Value
    {
        get { return m_iValue; }
    }
    public int MinLevel
    {
        get { return m_iMinLevel; }
    }
    public int MaxLevel
    {
        get { return m_iMaxLevel; }
    }
    public int[] LstRateCost
    {
        get { return m_lstRateCost; }
    }
    public float[] LstSoldierRecovery
    {
        get { return m_lstSoldierRecovery; }
    }
    public int IMaxPoint
    {
        get { return m_iMaxPoint; }
    }
    public string Name
    {
        get { return m_strName; }
    }
    public string Tittle
    {
        get { return m_strTittle; }
    }
    public string Des
    {
        get { return m_strDes; }
    }
    public int IPassReward
    {
        get { return m_iPassReward; }
    }
    /// <summary>
    /// Reads four integers, three cost/recovery pairs, one integer, three strings and a final
    /// integer, fifteen tokens per record.
    /// </summary>
    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iID = int.Parse(lstInfo[index++]);
        m_iValue = int.Parse(lstInfo[index++]);
        m_iMinLevel = int.Parse(lstInfo[index++]);
        m_iMaxLevel = int.Parse(lstInfo[index++]);

        m_lstRateCost = new int[3];
        m_lstSoldierRecovery = new float[3];
        // The bound comes from m_lstRateCost.Length, which equals the recovery array's length, so
        // both arrays fill in step; each pass reads an integer cost and then a float recovery.
        for (int i = 0; i < m_lstRateCost.Length; ++i)
        {
            m_lstRateCost[i] = int.Parse(lstInfo[index++]);
            // float.Parse uses the invariant culture, so the decimal separator in the file is a dot
            // on every device.
            m_lstSoldierRecovery[i] = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);
        }
        m_iMaxPoint = int.Parse(lstInfo[index++]);
        // Name, title and description are stored exactly as read, and only the token after them is
        // parsed as an integer.
        m_strName = lstInfo[index++];
        m_strTittle = lstInfo[index++];
        m_strDes = lstInfo[index++];
        m_iPassReward = int.Parse(lstInfo[index++]);
    }
}
