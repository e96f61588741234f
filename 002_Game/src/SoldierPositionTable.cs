/*
 * Reads one formation record from a flat token list and moves the shared index past it, so a
 * caller can read record after record in a loop.
 */
using System.Collections.Generic;
/// <summary>
/// 部队位置表
/// </summary>
public class SoldierPositionTable : BaseTable 
{
    private int m_iID;
    private int m_iCount;
    private float[,] m_lstPoss;
   
    public SoldierPositionTable() { }
    public int ID { get { return m_iID; } }
    public int Count { get { return m_iCount; } }
    public float[,] Poss { get { return m_lstPoss; } }
    public override void ReadText(List<string> lstInfo, ref int index)
    {
        int i;
        this.m_iID = int.Parse(lstInfo[index++]);
        this.m_iCount = int.Parse(lstInfo[index++]);
        // A count of 3 uses six more tokens and fills rows 0 to 2 with two floats each; column 0
        // gets the first float of each pair.
        this.m_lstPoss = new float[m_iCount ,2];
        for (i = 0; i < m_iCount; i++)
        {
            this.m_lstPoss[i, 0] = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);
            this.m_lstPoss[i, 1] = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
