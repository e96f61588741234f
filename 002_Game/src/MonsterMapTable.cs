/*
 * Holds one monster siege map layout: an ID, a type ID, two surface strings and a 7 × 7 grid with
 * three integers per cell.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 怪物攻城图形数据表 第一周
/// MonsterMap.txt
/// </summary>
public class MonsterMapTable : BaseTable
{
    public const int MONSTER_NORMAL = 1;
    public const int MONSTER_HARD = 2;
    public const int UNROAD = 3;
    private int m_iID;
    private string[] m_vecSurface;
    private int m_iTypeID;
    private int[,,] m_vecMap;

    public MonsterMapTable()
    {
    }

    public int ID
    {
        get { return m_iID; }
    }
    public string[] Surface
    {
        get { return m_vecSurface; }
    }
    public int TypeID
    {
        get { return m_iTypeID; }
    }
    public int[,,] Map
    {
        get { return m_vecMap; }
    }

    /// <summary>
    /// Consumes 2 + 2 + 7 × 7 × 3 = 151 tokens per record.
    /// </summary>
    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iID = int.Parse(lstInfo[index++]);
        m_iTypeID = int.Parse(lstInfo[index++]);

        m_vecSurface = new string[2];
        for (int i = 0; i < 2; ++i)
        {
            m_vecSurface[i] = lstInfo[index++];
        }
        m_vecMap = new int[7, 7, 3];
        // The outer loop is the first grid index and the inner loop the second, so the file lists
        // cells row by row with each cell's three values together. Map[i, j, k] gives value k of
        // cell (i, j).
        for (int i = 0; i < 7; ++i)
        {
            for (int j = 0; j < 7; ++j)
            {
                m_vecMap[i, j, 0] = int.Parse(lstInfo[index++]);
                m_vecMap[i, j, 1] = int.Parse(lstInfo[index++]);
                m_vecMap[i, j, 2] = int.Parse(lstInfo[index++]);
            }
        }
    }
}
