/*
 * Loads the buff rows into a list when the singleton is created, and answers lookups by ID.
 */
using System.Collections.Generic;
using Game.Utili;
using Game.Base;

public class BuffTableManager : Singleton<BuffTableManager> 
{
	private List<BuffTable> m_lstBuff = new List<BuffTable>();

	public BuffTableManager()
	{
		LoadText ();
	}

	public List<BuffTable> LstBuff
	{
		get { return m_lstBuff; }
	}

	private void AddBuff(BuffTable table)
	{
		m_lstBuff.Add (table);
	}

	/// <summary>
	/// Scans in file order and returns the first row with the ID, so a later row with the same ID
	/// is never returned. A missing ID gives null.
	/// </summary>
	public BuffTable GetBuff(int id)
	{
		foreach (BuffTable table in m_lstBuff) 
		{
			if (table.IID == id) 
			{
				return table;
			}
		}
		return null;
	}

	public void LoadText()
	{
		m_lstBuff.Clear ();

		List<string> result = CFile.LoadUnityText ("BUFFTable");
		int i = 0;
		while (i < result.Count) 
		{ 
			BuffTable table = new BuffTable();
			table.ReadText(result, ref i);
			AddBuff(table);
		}
	}
}
