/*
 * Reads the legion table into a list on construction and looks rows up by level.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Utili;

public class LegionTableManager : Game.Base.Singleton<LegionTableManager>
{
    List<LegionTable> m_lstLegions = new List<LegionTable>();
    public LegionTableManager()
    {
        LoadText();
    }
    public List<LegionTable> GetAllTable()
    {
        // Copies the list so callers can change it without affecting the stored rows; the row
        // objects themselves are shared.
        return m_lstLegions.GetRange(0, m_lstLegions.Count);
    }
    /// <summary>
    /// A linear scan returns the first row whose Level matches, or null if no row has that level.
    /// </summary>
    public LegionTable GetTableByLevel(int level)
    {
        foreach (var item in m_lstLegions)
        {
            if (item.Level == level)
            {
                return item;
            }
        }
        return null;
    }

    public void LoadText()
    {
        List<string> lstInfo = CFile.LoadUnityText("LegionTable");
        int i = 0;
        while (i < lstInfo.Count)
        {
            LegionTable entity = new LegionTable();
            entity.ReadText(lstInfo, ref i);
            m_lstLegions.Add(entity);
        }
    }
}
