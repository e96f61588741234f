/*
 * Holds one building's client-side state: identity and location keys, a state code, timing values
 * and three appointed hero slots. Type and Level have no setters and change only when ItemID is
 * set, because that setter copies both from the build table entry for the id. The hero slots use 0
 * to mean empty, and the count and clear methods rely on that.
 */
using System;
using Game.Base;
using CodeTitans.JSon;

public class Building
{
	public const int BUILDING_STATE_NOMAL   	= 0;
	public const int BUILDING_STATE_BUILDING   	= 1;	//建造中
	public const int BUILDING_STATE_UPGRADEING	= 2;	//升级中
	
	/*-----建筑类型----*/
	public const int BUILDING_TYPE_WOOD			= 300;	//木材厂
	public const int BUILDING_TYPE_IRON			= 301;	//铁矿厂
	public const int BUILDING_TYPE_FOOD			= 302; 	//粮仓
	public const int BUILDING_TYPE_HOUSE		= 303; 	//民宅
	public const int BUILDING_TYPE_MAIN			= 304;  //主城
	public const int BUILDING_TYPE_BARRACK		= 305;	//兵营

	public const int TYPE_SOLDIER = 5;					//兵营特殊建筑

	private int m_iAreaID;
	private int m_iCityID;
	private long m_iID;
	private int m_iItemID;
	private int m_iType;
	private long m_iFieldID;
	private int m_iSoldierCapacity;
	private int m_iState;
	private long m_lNeedTime;
	private	long m_lStartTime;
	private long m_lCurPassTime;
	private int m_iLevel;		//等级
	
	private int m_iBuildingIndex = 1;					//建筑位置下标  1 开始

	/// <summary>
	/// Three fixed slots, each holding a hero ID or 0 for an empty slot.
	/// </summary>
	private long []m_lstAppointHeroID = new long[3];						//兵营设置的英雄
	
	public Building()
	{
	}

	/// <summary>
	/// Declared without override, so it hides object.ToString: only calls made through a
	/// Building-typed reference, such as the loop in Field.ToString, reach this text.
	/// </summary>
	public string ToString() {
		string str = "\nm_iBuildingIndex = " + m_iBuildingIndex
					+ "m_iFieldID = " + m_iFieldID 
					+ "\nm_iID = " + m_iID
					+ "\nm_iItemID = " + m_iItemID
					+ "\nm_iType = " + m_iType
					+ "\nm_iLevel = " + m_iLevel;
		return str;
	}

	public long[] LstAppointHeroID
	{
		get{return m_lstAppointHeroID;}
	}
	
	/// <summary>
	/// Only the upper bound is checked: an index of 3 or more is ignored silently, while a negative
	/// index throws from the array access.
	/// </summary>
	public void SetAppointHeroID(int index, long heroID)
	{
		if (index < m_lstAppointHeroID.Length)
		{
			m_lstAppointHeroID[index] = heroID;
		}
	}
	
	public long GetAppointHeroID(int index)
	{
		return m_lstAppointHeroID[index];
	}
	
	public void ClearAppointHeroID()
	{
		for (int i = 0; i < m_lstAppointHeroID.Length; i++)
		{
			m_lstAppointHeroID[i] = 0;
		}
	}
	
	/// <summary>
	/// Counts the slots that hold a non-zero ID; for {12, 0, 7} it returns 2.
	/// </summary>
	public int GetAppointHeroNum()
	{
		int num = 0;
		foreach (long heroID in m_lstAppointHeroID)
		{
			if (heroID != 0)
			{
				num++;
			}
		}
		return num;
	}

	public int Level
	{
		get{return m_iLevel;}
	}
	
	public int BuildingIndex
	{
		set{m_iBuildingIndex = value;}
		get{return m_iBuildingIndex;}
	}

	public long FieldID
	{
		set{m_iFieldID = value;}
		get{return m_iFieldID;}
	}

	//建筑ID
	public long ID
	{
		set{m_iID = value;}
		get{return m_iID;}
	}
	//地区ID
	public int AreaID
	{
		set{m_iAreaID = value;}
		get{return m_iAreaID;}
	}
	//城市ID
	public int CityID
	{
		set{m_iCityID = value;}
		get{return m_iCityID;}
	}
	//从建筑表中获取ID
	public int ItemID
	{
		// Setting the item id reloads Type and Level from the build table, so the building always
		// reports the type and level of its current table entry; the table needs an entry for the
		// id.
		set{m_iItemID = value;
			BuildTable table = BuildTableManager.GetInstance().GetBuild(m_iItemID);
			m_iType = table.Type;
			m_iLevel = table.Level;
			}
		get{return m_iItemID;}
	}
	//兵营容量
	public int SoldierCapacity
	{
		set{m_iSoldierCapacity = value;}
		get{return m_iSoldierCapacity;}
	}
	//建筑状态
	public int State
	{
		set{m_iState = value;}
		get{return m_iState;}
	}

	public int Type{
		get{return m_iType;}
	}

	public long LeftNeedTime
	{
		set{m_lNeedTime = value;}
		get{return m_lNeedTime;}
	}

	public long LStartTime
	{
		set{m_lStartTime = value;}
		get{return m_lStartTime;}
	}

	public long LCurPassTime
	{
		set{m_lCurPassTime = value;}
		get{return m_lCurPassTime;}
	}
}
