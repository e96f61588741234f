/*
 * Holds one row of the legion skill table, filled by ReadText from a flat token list.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Base;
using Game.Utili;

public class LegionSkillTabel : BaseTable
{
    string m_strDes;
    string m_strIconName;
    int m_nParameter;
    int m_nFormula;
    int m_nAttribute;
    /// <summary>
    /// NextID links a row to the next row of the same skill;
    /// LegionSkillTabelManager.GetTablesByLevel uses it to drop a row once the row it points to is
    /// also unlocked.
    /// </summary>
    int m_nNextID;
    int m_nLastID;
    /// <summary>
    /// Required level: GetTablesByLevel skips rows whose value exceeds the level passed in.
    /// </summary>
    int m_nNeenLv;
    string m_strSkillName;
    int m_nSkillLevel;
    int m_nID;

    public LegionSkillTabel()
    {

    }
    public string Des
    {
        get { return m_strDes; }
    }
    public string IconName
    {
        get { return m_strIconName; }
    }
    public int Parameter
    {
        get { return m_nParameter; }
    }
    public int Formula
    {
        get { return m_nFormula; }
    }
    public int Attribute
    {
        get { return m_nAttribute; }
    }
    public int NextID
    {
        get { return m_nNextID; }
    }
    public int LastID
    {
        get { return m_nLastID; }
    }
    public int NeenLv
    {
        get { return m_nNeenLv; }
    }
    public string SkillName
    {
        get { return m_strSkillName; }
    }
    public int Level
    {
        get { return m_nSkillLevel; }
    }
    public int ID
    {
        get { return m_nID; }
    }
    /// <summary>
    /// Consumes exactly eleven tokens in this order: ID, name, skill level, required level,
    /// previous ID, next ID, attribute, formula, parameter, icon name and description. It leaves
    /// index on the first token of the next record. A non-numeric token in a numeric slot makes
    /// int.Parse throw FormatException.
    /// </summary>
    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_nID = int.Parse(lstInfo[index++]);
        m_strSkillName = lstInfo[index++];
        m_nSkillLevel = int.Parse(lstInfo[index++]);
        m_nNeenLv = int.Parse(lstInfo[index++]);
        m_nLastID = int.Parse(lstInfo[index++]);
        m_nNextID = int.Parse(lstInfo[index++]);
        m_nAttribute = int.Parse(lstInfo[index++]);
        m_nFormula = int.Parse(lstInfo[index++]);
        m_nParameter = int.Parse(lstInfo[index++]);
        m_strIconName = lstInfo[index++];
        m_strDes = lstInfo[index++];
    }
}
