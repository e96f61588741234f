/*
 * Describes one abyss map row: scalar settings followed by a grid of per-cell monster and drop
 * data. ReadText reads eleven scalars in a fixed order, then uses width and height to size five
 * parallel arrays and fills them cell by cell. Those five values for a cell sit next to each other
 * in the string list, rather than each array being stored as one block.
 */
using UnityEngine;
using System.Collections.Generic;

public class AbyssMonsterSceneTable:BaseTable
{
	private int m_iMapID;
	private string m_strMapName;
	private int m_iEntryPosIndex;
	private int m_iProfectStep;
	private int m_iMonsterGroupID;
	private int m_iBossDrop;
	private int m_iMonsterNum;
	private string m_strMapTileImg1;
	private string m_strMapTileImg2;
	private int m_iMapWidth;
	private int m_iMapHeight;
	/// <summary>
	/// These five arrays are parallel and indexed by cell number from 0 to width × height − 1;
	/// entry i of each array belongs to the same cell.
	/// </summary>
	private int[] m_lstMonsterType;
	private int[] m_lstMonsterGroupID;
	private int[] m_lstMonsterGroupDrop;
	private int[] m_lstMonsterDropItemID;
	private int[] m_lstMonsterDropItemNum;
	
	public AbyssMonsterSceneTable()
	{
	}
	
	public int IMapID
	{
		get{ return m_iMapID;}
		set{ m_iMapID = value;}
	}
	
	public string StrMapName
	{
		get{ return m_strMapName;}
		set{ m_strMapName = value;}
	}
	
	public int IEntryPosIndex
	{
		get{ return m_iEntryPosIndex;}
		set{ m_iEntryPosIndex = value;}
	}
	
	public int IProfectStep
	{
		get{ return m_iProfectStep;}
		set{ m_iProfectStep = value;}
	}
	
	public int IMonsterGroupID
	{
		get{ return m_iMonsterGroupID;}
		set{ m_iMonsterGroupID = value;}
	}
	
	public int IBossDrop
	{
		get{ return m_iBossDrop;}
		set{ m_iBossDrop = value;}
	}
	
	public int IMonsterNum
	{
		get{ return m_iMonsterNum;}
		set{ m_iMonsterNum = value;}
	}
	
	public string StrMapTileImg1
	{
		get { return m_strMapTileImg1;}
		set { m_strMapTileImg1 = value;}
	}
	
	public string StrMapTileImg2
	{
		get { return m_strMapTileImg2;}
		set { m_strMapTileImg2 = value;}
	}
	
	public int IMapWidth
	{
		get{ return m_iMapWidth;}
		set{ m_iMapWidth = value;}
	}
	
	public int IMapHeight
	{
		get{ return m_iMapHeight;}
		set{ m_iMapHeight = value;}
	}
	
	public int[] LstMonsterType
	{
		get { return m_lstMonsterType;}
		set { m_lstMonsterType = value;}
	}
	
	public int[] LstMonsterGroupID
	{
		get { return m_lstMonsterGroupID;}
		set { m_lstMonsterGroupID = value;}
	}
	
	public int [] LstMonsterGroupDrop
	{
		get { return m_lstMonsterGroupDrop;}
		set { m_lstMonsterGroupDrop = value;}
	}
	
	public int [] LstMonsterDropItemID
	{
		get {return m_lstMonsterDropItemID;}
		set {m_lstMonsterDropItemID = value;}	
	}
	
	public int[] LstMonsterDropItemNum 
	{
		get {return m_lstMonsterDropItemNum;}
		set {m_lstMonsterDropItemNum = value;}	
	}
	
	/// <summary>
	/// A row takes 11 + 5 × width × height entries; for example, a 3 × 2 map uses 11 + 30 = 41
	/// entries, and index ends just after them.
	/// </summary>
	public override void ReadText (List<string> lstInfo, ref int index)
	{
		m_iMapID = int.Parse(lstInfo[index++]);
		m_strMapName = lstInfo[index++];
		m_iEntryPosIndex = int.Parse(lstInfo[index++]);
		m_iProfectStep = int.Parse(lstInfo[index++]);
		m_iMonsterGroupID = int.Parse(lstInfo[index++]);
		m_iBossDrop = int.Parse(lstInfo[index++]);
		m_iMonsterNum = int.Parse(lstInfo[index++]);
		m_strMapTileImg1 = lstInfo[index++];
		m_strMapTileImg2 = lstInfo[index++];
		m_iMapWidth = int.Parse(lstInfo[index++]);
		m_iMapHeight = int.Parse(lstInfo[index++]);
		
		// The arrays are reallocated on every read, so they hold only the latest grid; a width or
		// height of zero gives empty arrays and reads no cell entries.
		m_lstMonsterType = new int[m_iMapWidth * m_iMapHeight];
		m_lstMonsterGroupID = new int[m_iMapWidth * m_iMapHeight];
		m_lstMonsterGroupDrop = new int[m_iMapWidth * m_iMapHeight];
		m_lstMonsterDropItemID = new int[m_iMapWidth * m_iMapHeight];
		m_lstMonsterDropItemNum = new int[m_iMapWidth * m_iMapHeight];
		
		// For each cell the values are read as type, group ID, group drop, drop item ID and drop
		// item count, then the next cell follows.
		for(int i = 0; i < m_iMapWidth * m_iMapHeight; ++i)
		{
			m_lstMonsterType[i] = int.Parse(lstInfo[index++]);
			m_lstMonsterGroupID[i] = int.Parse(lstInfo[index++]);
			m_lstMonsterGroupDrop[i] = int.Parse(lstInfo[index++]);
			m_lstMonsterDropItemID[i] = int.Parse(lstInfo[index++]);
			m_lstMonsterDropItemNum[i] = int.Parse(lstInfo[index++]);
		}
	}
}
