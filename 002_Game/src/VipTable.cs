using System.Collections.Generic;
using Game.Base;
using Game.Utili;

/// <summary>
/// VIP
/// </summary>
public class VipTable : BaseTable
{
    /// <summary>
    /// 等级
    /// </summary>
    private int m_iLevel;

    /// <summary>
    /// 等级
    /// </summary>
    public int ILevel
    {
        get { return m_iLevel; }
        set { m_iLevel = value; }
    }

    /// <summary>
    /// 经验
    /// </summary>
    private int m_iExp;

    /// <summary>
    /// 经验
    /// </summary>
    public int IExp
    {
        get { return m_iExp; }
        set { m_iExp = value; }
    }

    /// <summary>
    /// 返还元宝/级
    /// </summary>
    private int m_iReturnGold;

    /// <summary>
    /// 返还元宝/级
    /// </summary>
    public int IReturnGold
    {
        get { return m_iReturnGold; }
        set { m_iReturnGold = value; }
    }

    /// <summary>
    /// 背包上限
    /// </summary>
    private int m_iItemLimitUp;

    /// <summary>
    /// 背包上限
    /// </summary>
    public int IItemLimitUp
    {
        get { return m_iItemLimitUp; }
        set { m_iItemLimitUp = value; }
    }

    /// <summary>
    /// 页面显示表达
    /// </summary>
    private string m_strDesc1;

    /// <summary>
    /// 页面显示表达
    /// </summary>
    public string StrDesc1
    {
        get { return m_strDesc1; }
        set { m_strDesc1 = value; }
    }

    /// <summary>
    /// 页面显示表达
    /// </summary>
    private string m_strDesc2;

    /// <summary>
    /// 页面显示表达
    /// </summary>
    public string StrDesc2
    {
        get { return m_strDesc2; }
        set { m_strDesc2 = value; }
    }

    /// <summary>
    /// 页面显示表达
    /// </summary>
    private string m_strDesc3;

    /// <summary>
    /// 页面显示表达
    /// </summary>
    public string StrDesc3
    {
        get { return m_strDesc3; }
        set { m_strDesc3 = value; }
    }
    
    /// <summary>
    /// 从Text中读取
    /// </summary>
    /// <param name="lstInfo"></param>
    /// <param name="index"></param>
    public override void ReadText(List<string> lstInfo, ref int index)
    {
        // Each record uses exactly seven consecutive entries: four integers, then three
        // description strings. int.Parse throws on a non-numeric entry, and a short final record
        // throws an out-of-range error.
        m_iLevel = int.Parse(lstInfo[index++].ToString());
        m_iExp = int.Parse(lstInfo[index++].ToString());
        m_iReturnGold = int.Parse(lstInfo[index++].ToString());
        m_iItemLimitUp = int.Parse(lstInfo[index++].ToString());
        // The three description strings are stored as read, with no parsing, so they may be empty.
        m_strDesc1 = lstInfo[index++];
        m_strDesc2 = lstInfo[index++];
        m_strDesc3 = lstInfo[index++];
    }
}
