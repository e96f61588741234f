/*
 * Reads a square table of type-against-type multipliers: a size N, then N×N floats row by row,
 * stored with 1-based indexes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 士兵类型克制表
/// </summary>
public class SoldierTypeRatioTable : BaseTable
{
    public SoldierTypeRatioTable() { }

    private int m_iNum;
    private float[,] m_iType;

    public int Num { get { return m_iNum; } }
    public float[,] Type { get { return m_iType; } }

    /// <summary>
    /// 读取表格中一条数据
    /// </summary>
    /// <param name="lstInfo"></param>
    /// <param name="index"></param>
    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iNum = int.Parse(lstInfo[index++]);
        // The extra row and column keep index 0 unused, so type IDs index the array directly. With
        // N=2, four tokens fill [1,1], [1,2], [2,1] and [2,2].
        m_iType = new float[m_iNum + 1, m_iNum + 1];
        for (int i = 1; i < m_iNum+1; i++)
        {
            for (int j = 1; j < m_iNum + 1; j++)
            {
                m_iType[i, j] = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);
            }
        }

    }

}
