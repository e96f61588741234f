/*
 * Holds one honour row of three fields in order: an integer battle value that the manager compares
 * against, a military title string, and an integer salary. ReadText moves the shared index forward
 * by three.
 */
using System.Collections.Generic;

public class HonourTable : BaseTable
{
    private int m_nBattleValue;

    private string m_strMilitary;
    private int m_iSalary;

    public HonourTable()
    {
    }

    public int BattleValue
    {
        get { return m_nBattleValue; }
        set { m_nBattleValue = value; }
    }

    public string Military
    {
        get{return m_strMilitary;}
        set{m_strMilitary = value;}
    }

    public int ISalary
    {
        get { return m_iSalary; }
        set { m_iSalary = value; }
    }

    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_nBattleValue = int.Parse(lstInfo[index++]);
        m_strMilitary = lstInfo[index++];
        m_iSalary = int.Parse(lstInfo[index++]);
    }
}
