/*
 * Loads every area row once, when the singleton is built, into a dictionary keyed by area ID. The
 * constructor then publishes the row count to GAME_DEFINE.MAX_AREA_NUM.
 */
using System.Collections.Generic;
using Game.Utili;
using Game.Base;

public class AreaTableManager : Singleton<AreaTableManager> 
{
	private Dictionary<int, AreaTable> m_mapAreas = new Dictionary<int, AreaTable>();   

	public AreaTableManager()
	{
		LoadText ();
		GAME_DEFINE.MAX_AREA_NUM = m_mapAreas.Count;
	}

	public Dictionary<int, AreaTable> MapAreas
	{
		get { return m_mapAreas; }
	}

	public AreaTable GetArea (int id)
	{
		if (m_mapAreas.ContainsKey (id)) 
		{
			return m_mapAreas [id];
		}
		
		// An unknown ID gives null rather than throwing.
		return null;
	}

	private void AddArea(AreaTable area)
	{
		if (m_mapAreas.ContainsKey (area.ID)) 
		{
			// A duplicate ID is ignored, so the first row wins.
			return;
		}
		
		m_mapAreas.Add(area.ID, area);
	}

	public void LoadText()
	{
		m_mapAreas.Clear ();

		List<string> result = CFile.LoadUnityText ("AreaTable");
		int i = 0;
		while (i < result.Count) 
		{
			AreaTable area = new AreaTable();
			area.ReadText(result, ref i);
			AddArea(area);
		}
	}
}
