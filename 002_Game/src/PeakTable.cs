/*
 * Holds one peak-level record and fills it from a flat list of values: five integers, a
 * five-by-two drop grid, then an experience value, sixteen values in all. Its properties are
 * read-write, so callers can change a record after it is loaded.
 */
using System.Collections.Generic;
using UnityEngine;

public class PeakTable:BaseTable
{
    #region 基本数据
    int m_ilevel;
    int m_iNum;
    int m_iHonourLevel;
    int m_iAttDis;
    int m_iMonsterID;
    int[,] m_lstDrop;

    int m_iExp;
    public PeakTable()
    {
    }
    public int Ilevel
    {
        get { return m_ilevel; }
        set { m_ilevel = value; }
    }

    public int INum
    {
        get { return m_iNum; }
        set { m_iNum = value; }
    }

    public int IHonourLevel
    {
        get { return m_iHonourLevel; }
        set { m_iHonourLevel = value; }
    }

    public int IAttDis
    {
        get { return m_iAttDis; }
        set { m_iAttDis = value; }
    }

    public int IMonsterID
    {
        get { return m_iMonsterID; }
        set { m_iMonsterID = value; }
    }

    public int[,] LstDrop
    {
        get { return m_lstDrop; }
        set { m_lstDrop = value; }
    }

    public int IExp
    {
        get { return m_iExp; }
        set { m_iExp = value; }
    }
    #endregion


    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_ilevel = int.Parse(lstInfo[index++]);
        m_iNum = int.Parse(lstInfo[index++]);
        m_iHonourLevel = int.Parse(lstInfo[index++]);
        m_iAttDis = int.Parse(lstInfo[index++]);
        m_iMonsterID = int.Parse(lstInfo[index++]);

        // The grid is filled row by row, so values six to fifteen of a record land at [0,0],
        // [0,1], [1,0] and so on up to [4,1].
        m_lstDrop = new int[5, 2];

        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                m_lstDrop[i, j] = int.Parse(lstInfo[index++]);
            }
        }

        // Experience comes last, after the ten drop values.
        m_iExp = int.Parse(lstInfo[index++]);
    }
}
