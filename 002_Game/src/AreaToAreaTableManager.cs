/*
 * Groups the area-to-area rows by FromAreaID so that all links leaving one area can be fetched
 * together.
 */
using System.Collections.Generic;
using Game.Utili;
using Game.Base;

public class AreaToAreaTableManager : Singleton<AreaToAreaTableManager> 
{

	struct SAta
	{
		public List<AreaToAreaTable> m_lstAreaToAreas;
	}
	
	private Dictionary<int,SAta> m_mapAtas = new Dictionary<int, SAta>();   

	public AreaToAreaTableManager()
	{
		LoadText ();
	}

	public List<AreaToAreaTable> GetAta (int id)
	{
		if (m_mapAtas.ContainsKey (id)) 
		{
			// GetRange(0, Count) returns a new list, so a caller can add or remove entries without
			// changing the stored group. The row objects themselves are shared.
			return m_mapAtas [id].m_lstAreaToAreas.GetRange(0, m_mapAtas[id].m_lstAreaToAreas.Count);
		}
		
		return null;
	}
	
	public void LoadText()
	{
		List<string> result = CFile.LoadUnityText ("AreaToAreaTable");
		int i = 0;
		while (i < result.Count) 
		{
			AreaToAreaTable ata = new AreaToAreaTable();
			ata.ReadText(result, ref i);
			AddAta(ata);
		}
	}

	private void AddAta(AreaToAreaTable ata)
	{
		if (m_mapAtas.ContainsKey (ata.FromAreaID)) 
		{
			// The indexer returns a copy of the struct, but the copy holds the same List
			// reference, so this Add updates the stored group.
			m_mapAtas[ata.FromAreaID].m_lstAreaToAreas.Add(ata);
		} 
		else 
		{
			SAta s;
			s.m_lstAreaToAreas = new List<AreaToAreaTable>();
			s.m_lstAreaToAreas.Add(ata);

			m_mapAtas.Add (ata.FromAreaID, s);
		}
	}
}
