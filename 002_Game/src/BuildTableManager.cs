/*
 * Loads the building table and the building position table when the singleton is created.
 * Buildings go into a dictionary keyed by ID, and positions go into a list in file order. LoadText
 * clears both first, so calling it again replaces the data instead of adding to it.
 */
using System.Collections.Generic;
using Game.Utili;
using Game.Base;

public class BuildTableManager : Singleton<BuildTableManager> 
{
	private Dictionary<int, BuildTable> m_mapBuilds = new Dictionary<int, BuildTable>();   
	private List<BuildPositionTable> m_lstBuildPositions = new List<BuildPositionTable>();   

	public BuildTableManager()
	{
		LoadText ();
	}

	public Dictionary<int, BuildTable> MapBuilds
	{
		get { return m_mapBuilds; }
	}

	public List<BuildPositionTable> LstBuildPositions
	{
		get { return m_lstBuildPositions; }
	}

	public BuildTable GetBuild (int id)
	{
		if (m_mapBuilds.ContainsKey (id)) 
		{
			return m_mapBuilds [id];
		}
		
		return null;
		
	}

	public BuildPositionTable GetBuildPosition (int index)
	{
		// A position is found by its index in the file, not by its ID. An index at or past Count
		// gives null.
		if (index < m_lstBuildPositions.Count) 
		{
			return m_lstBuildPositions [index];
		}

		return null;
	}

	private void AddBuildPosition(BuildPositionTable table)
	{
		m_lstBuildPositions.Add (table);
	}

	private void AddBuild(BuildTable table)
	{
		if (m_mapBuilds.ContainsKey (table.ID)) 
		{
			// A later row whose ID is already present is dropped.
			return;
		}
		
		m_mapBuilds.Add(table.ID, table);
	}

	public void LoadText()
	{
		m_mapBuilds.Clear ();
		m_lstBuildPositions.Clear ();

		List<string> result = CFile.LoadUnityText ("BuildTable");
		int i = 0;
		while (i < result.Count) 
		{
			BuildTable table = new BuildTable();
			table.ReadText(result, ref i);
			AddBuild(table);
		}

		result = CFile.LoadUnityText ("BuildPositionTable");
		i = 0;
		while (i < result.Count) 
		{
			BuildPositionTable table = new BuildPositionTable();
			table.ReadText(result, ref i);
			AddBuildPosition(table);
		}
	}
}
