/*
 * Holds one monster siege position: an ID and X and Y integers.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 怪物攻城位置表 第一周
/// MonsterPosition.txt
/// </summary>
public class MonsterPositionTable : BaseTable
{

    private int m_iID;
    private int m_iX;
    private int m_iY;


    public MonsterPositionTable()
    {

    }

    public int ID { get { return m_iID; } }

    public int X { get { return m_iX; } }

    public int Y { get { return m_iY; } }

    /// <summary>
    /// Reads three integer tokens in ID, X, Y order and advances index by three.
    /// </summary>
    public override void ReadText(List<string> lstInfo, ref int index)
    {

        m_iID = int.Parse(lstInfo[index++]);
        m_iX = int.Parse(lstInfo[index++]);
        m_iY = int.Parse(lstInfo[index++]);
    }
}
