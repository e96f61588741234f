/*
 * Holds one training cost row read as six consecutive integer fields: a train type, a value, then
 * four resource amounts. ReadText moves the shared index forward by exactly six. Every property is
 * read-only, so rows keep their loaded values.
 */
using System.Collections.Generic;

public class HeroTrainResourcesTable : BaseTable
{
    private int m_iTrainType;
    private int m_iValue;
    private int m_iWood;
    private int m_iIron;
    private int m_iFood;
    private int m_iMoney;
    public HeroTrainResourcesTable()
    {
    }

    public int ITrainType
    {
        get { return m_iTrainType; }
    }

    public int IValue
    {
        get { return m_iValue; }
    }

    public int IWood
    {
        get { return m_iWood; }
    }

    public int IIron
    {
        get { return m_iIron; }
    }

    public int IFood
    {
        get { return m_iFood; }
    }

    public int IMoney
    {
        get { return m_iMoney; }
    }


    /// <summary>
    /// A non-integer field throws FormatException, and reading past the end of lstInfo throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iTrainType = int.Parse(lstInfo[index++]);
        m_iValue = int.Parse(lstInfo[index++]);
        m_iWood = int.Parse(lstInfo[index++]);
        m_iIron = int.Parse(lstInfo[index++]);
        m_iFood = int.Parse(lstInfo[index++]);
        m_iMoney = int.Parse(lstInfo[index++]);
    }
}
