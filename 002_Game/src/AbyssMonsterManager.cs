/*
 * Loads three text tables into in-memory lists once, when the singleton is constructed, and
 * answers lookups by map ID or type ID through linear scans. Each lookup returns the first
 * matching row, so a later row with a duplicate ID is never returned, and it returns null when
 * nothing matches.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class AbyssMonsterManager:Singleton<AbyssMonsterManager>
{
	private List<AbyssMonsterSceneTable> m_lstAbyssMonsterScene = new List<AbyssMonsterSceneTable>();
	private List<AbyssMonsterTypeTable> m_lstAbyssMonsterType = new List<AbyssMonsterTypeTable>();
	private List<AbyssHelpTable> m_lstAbyssMonsterHelp = new List<AbyssHelpTable>();
	
	public AbyssMonsterManager()
	{
		LoadText();
	}
	
	public AbyssMonsterSceneTable GetAbyssMonsterSceneTable(int mapId)
	{
		foreach(AbyssMonsterSceneTable Table in m_lstAbyssMonsterScene)
		{
			if(Table.IMapID == mapId)
				return Table;
		}
		return null;
	}
	
	public AbyssMonsterTypeTable GetAbyssMonsterTypeTable(int typeID)
	{
		foreach(AbyssMonsterTypeTable Table in m_lstAbyssMonsterType)
		{
			if (Table.IType == typeID)
				return Table;
		}
		return null;
	}
	
	public AbyssHelpTable GetAbyssMonsterHelpTable(int mapid)
	{
		foreach (AbyssHelpTable Table in m_lstAbyssMonsterHelp)
		{
			if (Table.IMapID == mapid)
				return Table;
		}
		return null;
	}
	
	/// <summary>
	/// Each file comes back as one flat string list with rows stored back to back; each ReadText
	/// call advances index by that row's width until the list runs out. The lists are not cleared
	/// first, so calling this again appends a second copy of every row.
	/// </summary>
	public void LoadText()
	{
		List<string> tList = CFile.LoadUnityText("AbyssMonsterScene");
		int index = 0;
		while(index < tList.Count)
		{
			AbyssMonsterSceneTable item = new AbyssMonsterSceneTable();
			item.ReadText(tList, ref index);
			m_lstAbyssMonsterScene.Add(item);	
		}
		
		tList = CFile.LoadUnityText("AbyssMonsterType");
		index = 0;
		while (index < tList.Count)
		{
			AbyssMonsterTypeTable item = new AbyssMonsterTypeTable();
			item.ReadText(tList, ref index);
			m_lstAbyssMonsterType.Add(item);
		}
		
		tList = CFile.LoadUnityText("AbyssHelpTable");
		index = 0;
		while (index < tList.Count)
		{
			AbyssHelpTable item = new AbyssHelpTable();
			item.ReadText(tList, ref index);
			m_lstAbyssMonsterHelp.Add(item);
		}
	}
}
