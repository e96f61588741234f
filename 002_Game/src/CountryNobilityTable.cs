/*
 * Holds one nobility record. ReadText consumes three consecutive entries (build value, name,
 * salary) and advances the shared index past them. Public setters let callers change the values
 * after loading.
 */
using System.Collections.Generic;

public class CountryNobilityTable : BaseTable
{
	int m_iBuildValue;
    public int BuildValue
    {
        get { return m_iBuildValue; }
        set { m_iBuildValue = value; }
    }
	
	string m_strNobilityName;
    public string NobilityName
    {
        get { return m_strNobilityName; }
        set { m_strNobilityName = value; }
    }
	
	int m_iSalary;
    public int Salary
    {
        get { return m_iSalary; }
        set { m_iSalary = value; }
    }

    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iBuildValue = int.Parse(lstInfo[index++]);
        m_strNobilityName = lstInfo[index++];
        m_iSalary = int.Parse(lstInfo[index++]);
    }
}
