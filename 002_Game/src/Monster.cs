/*
 * Plain data holder for one monster on a field: its ID, field, battle and refresh table IDs, slot
 * type, position table ID and state, all set from outside.
 */
using System;
using Game.Utili;

public class Monster
{
	private long m_iID;
	private int m_iStrength;
	private int m_iTableID;							//战斗表ID
	private int m_iRefreshID;						//刷新表ID
	private int m_iType;                            /*
													刷新表的坑位类型
													1：野怪
													2：紫将
													3：甘将
													4：女将
													5：管理员
													6：元帅
													*/
	private long m_iFieldID;
	/// <summary>
	/// State starts at 1 and PositionTableID at -1 until a setter assigns them.
	/// </summary>
	private int m_iState = 1;
	//基础选择表ID 对应:CsvPlayerPositiontable.cvs  Positiontable
	private int m_iPositionTableID = -1;
	
	public Monster()
	{

	}

	public int Type
	{
		set{m_iType = value;}
		get{return m_iType;}
	}

	public int RefreshID{
		set{m_iRefreshID = value;}
		get{return m_iRefreshID;}
	}

	public long FieldID{
		set{m_iFieldID = value;}
		get{return m_iFieldID;}
	}

	public int TableID{
		set{m_iTableID = value;}
		get{return m_iTableID;}
	}


	public long ID{
		set{m_iID = value;}
		get{return m_iID;}
	}

	public int PositionTableID
	{
		get{return m_iPositionTableID;}
		set{m_iPositionTableID = value;}
	}

	public int State
	{
		set{m_iState = value;}
		get{return m_iState;}
	}
}
