/*
 * Loads the VIP rows from the VipTable text asset when the singleton is built and finds the row
 * that a given amount of VIP experience reaches.
 */
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

class VipTableManager : Singleton<VipTableManager>
{
    /// <summary>
    /// VIP列表
    /// </summary>
    private List<VipTable> m_lstVipTable = new List<VipTable>();

    /// <summary>
    /// VIP列表
    /// </summary>
    public List<VipTable> LstVipTable
    {
        get { return m_lstVipTable; }
    }
    
	public VipTableManager()	
	{
        LoadText();
	}

    /// <summary>
    /// 根据经验取得VIP表格
    /// </summary>
    /// <param name="exp"></param>
    /// <returns></returns>
    public VipTable GetCurVipTable(int exp)
    {
        VipTable vipTable = null;

        // The rows have to be in ascending IExp order: the scan keeps the last row reached and
        // stops at the first higher threshold. With thresholds 0, 100 and 500, exp 250 gives the
        // 100 row; exp below the first threshold gives null.
        foreach (var temp in m_lstVipTable)
        {
            if (exp >= temp.IExp)
            {
                vipTable = temp;
            }

            else
            {
                return vipTable;
            }
        }

        return vipTable;
    }

    /// <summary>
    /// 从Text中读取信息
    /// </summary>
    public void LoadText()
    {
        List<string> rLines = CFile.LoadUnityText("VipTable");

        // i is advanced only by ReadText, seven fields per row, so the loop ends once the fields
        // are used up.
        for (int i = 0; i < rLines.Count; )
        {
            VipTable table = new VipTable();
            table.ReadText(rLines, ref i);
            m_lstVipTable.Add(table);
        }
    }
}
