/*
 * One gear-score row: a level followed by 21 integers, read as 22 consecutive fields.
 */
using System.Collections.Generic;

public class GearscoreTable : BaseTable
{
    /// <summary>
    /// Each row holds one value for each index 0 to 20 of IStartLv.
    /// </summary>
    const int MAX_START_LEVEL = 21;

    private int m_iLevel;
    public int ILevel
    {
        get { return m_iLevel; }
        set { m_iLevel = value; }
    }

    private int[] m_iStartLv;
    public int[] IStartLv
    {
        get { return m_iStartLv; }
    }

    public GearscoreTable()
    {
    }

    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iLevel = int.Parse(lstInfo[index++]);

        m_iStartLv = new int[MAX_START_LEVEL];
        for (int i = 0; i < MAX_START_LEVEL; ++i)
        {
            m_iStartLv[i] = int.Parse(lstInfo[index++]);
        }
    }
}
