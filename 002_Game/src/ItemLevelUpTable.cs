/*
 * Holds one item level-up row: six integer fields, then MAX_NEEDITEM required-item pairs (item ID,
 * then count), then MAX_FAILRATIO fail ratios. ReadText reads 6 + 2 × 2 + 3 = 13 fields in that
 * order and moves the shared index past them.
 */
using System.Collections.Generic;

public class ItemLevelUpTable : BaseTable
{
	private int m_iLevel;
	private int m_iSuccessRatio;
	private int m_iSTRUpRatio;
	private int m_iINTUpRatio;
    private int m_iDamageUpRatio;	
    private int m_iHpUpRatio;
	
	
	/// <summary>
	/// MAX_NEEDITEM and MAX_FAILRATIO set both the array lengths and how many fields ReadText
	/// reads. Changing either one shifts every later column.
	/// </summary>
	private const int MAX_NEEDITEM = 2;
	private int[] m_vecNeedItem;
	private int[] m_vecNeedItemNum;
	
	
	private const int MAX_FAILRATIO = 3;
	private int[] m_vecFailRatio;

    public ItemLevelUpTable()
    {

    }

	public int Level {get{return m_iLevel;}}
	public int SuccessRatio {get{return m_iSuccessRatio;}}
	public int STRUpRatio{get{return m_iSTRUpRatio;}}
	public int INTUpRatio{get{return m_iINTUpRatio;}}
	public int DamageUpRatio{get{return m_iDamageUpRatio;}}
	public int HpUpRatio{get{return	m_iHpUpRatio;}}
	public int[] NeedItem{get{return m_vecNeedItem;}}
	public int[] NeedItemNum{get{return m_vecNeedItemNum;}}
	public int[] FailRatio{get{return m_vecFailRatio;}}

	
	public override void ReadText(List<string> lstInfo, ref int index)
	{
		m_iLevel = int.Parse(lstInfo[index++]);
		m_iSuccessRatio = int.Parse(lstInfo[index++]);
		m_iSTRUpRatio = int.Parse(lstInfo[index++]);
		m_iINTUpRatio = int.Parse(lstInfo[index++]);
		m_iDamageUpRatio = int.Parse(lstInfo[index++]);
		m_iHpUpRatio = int.Parse(lstInfo[index++]);
		m_vecNeedItem = new int[MAX_NEEDITEM];
		m_vecNeedItemNum = new int[MAX_NEEDITEM];
		// Each needed item is followed by its count in the data, so entry i of m_vecNeedItem and
		// entry i of m_vecNeedItemNum belong together.
		for(int i = 0; i < MAX_NEEDITEM; i++)	
		{
			m_vecNeedItem[i] = int.Parse(lstInfo[index++]);
			m_vecNeedItemNum[i] = int.Parse(lstInfo[index++]);
		}
		// The fail ratio array is allocated only after the needed items are read. On a fresh
		// instance, a parse failure above therefore leaves it null.
		m_vecFailRatio = new int[MAX_FAILRATIO];
		for(int i = 0; i < MAX_FAILRATIO; i++)	
		{
			m_vecFailRatio[i] = int.Parse(lstInfo[index++]);
		}
	}
}
