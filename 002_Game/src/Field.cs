/*
 * Holds one field's buildings and monsters in two lists, with lookups by ID, and by position index
 * for buildings, done as linear scans. Adds refuse a duplicate ID, SetBuilding replaces a building
 * by removing it first, and the getters return copied lists so callers can iterate while the field
 * changes.
 */
using System;
using System.Collections.Generic;
using Game.Base;

public class Field
{
	private long m_iId;
	private int m_iCityID;
	private string m_strName;
	private long m_iHeroID;			//经理
	
	private List<Building> m_lstBuilding;
	private List<Monster> m_lstMonster;
		
	public Field()
	{
		m_lstBuilding = new List<Building>();
		m_lstMonster = new List<Monster>();
	}

	public string ToString() {
		string str = string.Empty;
		foreach (Building building in m_lstBuilding)
		{
			str = str + building.ToString();
		}
		return str;
	}
	public bool AddBuilding(Building b)
	{
		Building building = GetBuilding(b.ID);
		if (null == building)
		{
			m_lstBuilding.Add(b);
			return true;
		}
		return false;
	}
	
	public bool SetBuilding(Building b)
	{
		// RemoveBuilding first clears any building with the same ID, so AddBuilding succeeds here;
		// the method returns true either way.
		RemoveBuilding(b.ID);
		AddBuilding(b);
		return true;
	}
	
	public List<Building> GetAllBuilding()
	{
		// GetRange copies the list but not the buildings, so edits to a returned Building still
		// change the one held by the field.
		return m_lstBuilding.GetRange(0, m_lstBuilding.Count);
	}
	
	public bool AddMonster(Monster m)
	{
		Monster monster = GetMonster(m.ID);
		if (null == monster)
		{
			m_lstMonster.Add(m);
			return true;
		}
		return false;
	}
	
	public List<Monster> GetAllMonster()
	{
		return m_lstMonster.GetRange(0, m_lstMonster.Count);
	}
	
	public void RemoveBuilding(long id)
	{
		foreach (Building building in m_lstBuilding)
		{
			if (building.ID == id)
			{
				// Returning right after Remove is required: continuing a foreach over a list that
				// has just changed would throw on the next step.
				m_lstBuilding.Remove(building);
				return;
			}
		}
	}

	public void RemoveAllBuilding()
	{
		m_lstBuilding.Clear();
	}
	
	public void RemoveMonster(int id)
	{
		Monster monster = GetMonster(id);
		if (null != monster)
		{
			m_lstMonster.Remove(monster);
		}
	}
	
	public void RemoveAllMonster()
	{
		m_lstMonster.Clear();
	}
	
	public Building GetBuilding(long id)
	{
		foreach (Building building in m_lstBuilding)
		{
			if (building.ID == id)
			{
				return building;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Matches BuildingIndex, which counts from 1; the first building with that index is returned,
	/// and null means there is none.
	/// </summary>
	public Building GetBuilding_Index(int index)
	{
		foreach (Building building in m_lstBuilding)
		{
			if (building.BuildingIndex == index)
			{
				return building;
			}
		}
		return null;
	}
	
	public Monster GetMonster(long id)
	{
		foreach (Monster monster in m_lstMonster)
		{
			if (monster.ID == id)
			{
				return monster;
			}
		}
		return null;
	}
	
	public int CityID
	{
		set{m_iCityID = value;}
		get{return m_iCityID;}
	}
	
	public long ID
	{
		set{m_iId = value;}
		get{return m_iId;}
	}
	
	public string Name
	{
		set{m_strName = value;}
		get{return m_strName;}
	}
	
	public long ManagerHeroID
	{
		set{m_iHeroID = value;}
		get{return m_iHeroID;}
	}
}
