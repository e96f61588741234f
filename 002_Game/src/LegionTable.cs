/*
 * Holds one legion level row: level, exploit, maximum members and buff ID, read as four
 * consecutive integer tokens.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Base;
using Game.Utili;

public class LegionTable : BaseTable
{
    int m_iLevel;
    int m_iExploit;
    int m_iMaxPerson;
    int m_iBuffID;

    public LegionTable()
    {

    }
    public int Level
    {
        get { return m_iLevel; }
    }
    public int Exploit
    {
        get { return m_iExploit; }
    }
    public int MaxPerson
    {
        get { return m_iMaxPerson; }
    }
    public int BuffID
    {
        get { return m_iBuffID; }
    }
    /// <summary>
    /// Advances index by four; a non-integer token throws FormatException.
    /// </summary>
    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iLevel = int.Parse(lstInfo[index++]);
        m_iExploit = int.Parse(lstInfo[index++]);
        m_iMaxPerson = int.Parse(lstInfo[index++]);
        m_iBuffID = int.Parse(lstInfo[index++]);
    }
}
