/*
 * Builds a dictionary of DropTable rows keyed by ID when the singleton is constructed, and returns
 * a row by ID or null when the ID is absent.
 */
using System;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

/// <summary>
/// 掉落表配置管理
/// </summary>
public class DropTableManager : Singleton<DropTableManager>
{
	Dictionary<int, DropTable> m_mapDrops = new Dictionary<int, DropTable>();

	public DropTableManager()
	{
		LoadText();
	}

    public DropTable GetDrop(int id)
	{
        if (m_mapDrops.ContainsKey(id))
            return m_mapDrops[id];
		return null;
	}

    private void AddDrop(DropTable table)
	{
        // When IDs are duplicated, the first row read is kept.
        if (m_mapDrops.ContainsKey(table.ID))
            return;
        m_mapDrops.Add(table.ID, table);
	}

	public void LoadText()
	{
        List<string> lstTotal = CFile.LoadUnityText("DropTable");
        int nIndex = 0;
        // Each ReadText call consumes exactly one row, so the loop ends when the index reaches the
        // end of the list. A truncated last row makes the list indexer throw partway through.
        while (nIndex < lstTotal.Count)
        {
            DropTable table = new DropTable();
            table.ReadText(lstTotal, ref nIndex);
            AddDrop(table);
        }
	}
}
