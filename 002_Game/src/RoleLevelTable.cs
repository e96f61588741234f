/*
 * Holds one level and its experience, read as two values. Experience is parsed as a long, so it
 * can exceed the int range.
 */
using Game.Utili;
using System.Collections.Generic;

public class RoleLevelTable : BaseTable
{
    #region 基本属性
    int m_iLevel;
    long m_iExperience;
    #endregion

    #region 外部属性
    public int Level
    {
        get { return m_iLevel; }
    }

    public long Experience
    {
        get { return m_iExperience; }
    }
    #endregion

    public override void ReadText(List<string> lstInfo, ref int index) 
    {
        m_iLevel = int.Parse(lstInfo[index++]);
        m_iExperience = long.Parse(lstInfo[index++]);
    }
}
