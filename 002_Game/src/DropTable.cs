/*
 * Holds one drop-table row. ReadText parses it from a flat list of text fields and moves the
 * caller's index past every field it consumes.
 */
using System.Collections.Generic;

/// <summary>
/// 掉落表 */DropTable.text
/// </summary>
public class DropTable : BaseTable
{
	/// <summary>
	/// Every row has exactly this many item slots, and each parsed array is sized to it.
	/// </summary>
	const int DROP_ITEM_COUNT = 20;

	private int m_iID;
	public int ID
	{
		get{ return m_iID; }
		set{ m_iID = value; }
	}

	private string m_strName;
	private int m_iDropProbability;
	private int m_iDropCount;
    private int[] m_lstType;
    public int[] m_lstItemID;
    public int[] m_lstItemMinCount;
    public int[] m_lstItemMaxCount;
    private int[] m_lstItemRate;
    private int[] m_lstQuality;

    public DropTable()
	{
	}

    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_lstType = new int[DROP_ITEM_COUNT];
        m_lstItemID = new int[DROP_ITEM_COUNT];
        m_lstItemMinCount = new int[DROP_ITEM_COUNT];
        m_lstItemMaxCount = new int[DROP_ITEM_COUNT];
        m_lstItemRate = new int[DROP_ITEM_COUNT];
        m_lstQuality = new int[DROP_ITEM_COUNT];

        m_iID = int.Parse(lstInfo[index++]);
		m_strName = lstInfo[index++];
        m_iDropProbability = int.Parse(lstInfo[index++]);
        m_iDropCount = int.Parse(lstInfo[index++]);

        for (int i = 0; i < DROP_ITEM_COUNT; ++i)
        {
            m_lstType[i] = int.Parse(lstInfo[index++]);
            m_lstItemID[i] = int.Parse(lstInfo[index++]);
            m_lstItemMinCount[i] = int.Parse(lstInfo[index++]);
            m_lstItemMaxCount[i] = int.Parse(lstInfo[index++]);

            // Only slots 3 to 19 have rate and quality columns, so slots 0 to 2 read four fields
            // each and keep 0 in those two arrays. A full row is therefore 4 + 3×4 + 17×6 = 118
            // fields, and if the text doesn't match this layout, every following row is misread.
            if(i > 2)
            {
                m_lstItemRate[i] = int.Parse(lstInfo[index++]);
                m_lstQuality[i] = int.Parse(lstInfo[index++]);
            }
        }
    }
}
