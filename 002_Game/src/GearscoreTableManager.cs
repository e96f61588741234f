/*
 * Loads all gear-score rows into a list when the singleton is constructed and finds a row by its
 * level.
 */
using System;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

class GearscoreTableManager : Singleton<GearscoreTableManager>
{
    private List<GearscoreTable> m_lstTable = new List<GearscoreTable>();
    /// <summary>
    /// Exposes the internal list itself, so any change a caller makes affects later lookups.
    /// </summary>
    public List<GearscoreTable> LstTable { get { return m_lstTable; } }

    public GearscoreTableManager()
    {
        LoadText();
    }

    public GearscoreTable GetTable(int weaponLv)
    {
        GearscoreTable tmpTable = null;
        // A linear scan that returns the first row whose level matches, or null when none does.
        foreach (GearscoreTable table in m_lstTable)
        {
            if (weaponLv == table.ILevel)
            {
                tmpTable = table;
                break;
            }
        }

        return tmpTable;
    }

    public void LoadText()
    {
        List<string> lstTotal = CFile.LoadUnityText("GearscoreTable");
        int nIndex = 0;
        while (nIndex < lstTotal.Count)
        {
            GearscoreTable table = new GearscoreTable();
            table.ReadText(lstTotal, ref nIndex);
            // Rows are added straight to the list with no duplicate check.
            m_lstTable.Add(table);
        }
    }
}
