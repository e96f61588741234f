/*
 * Maps a battle value to an honour row by scanning the rows in load order, so the lookups rely on
 * the data listing rows by ascending BattleValue. GetCurHonourTable_Index picks the current row.
 * The Before and After methods return the row on either side of it, or null when it is the first
 * or last row.
 */
using System;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class HonourTableManager : Singleton<HonourTableManager>
{
    private List<HonourTable> m_lstHonourTable = new List<HonourTable>();

    public HonourTableManager()
    {
        LoadText();
    }



    /// <summary>
    /// With no rows loaded the index is -1 and the list indexer throws ArgumentOutOfRangeException.
    /// </summary>
    public HonourTable GetCurHonourTable(int battleValue)
    {
        return m_lstHonourTable[GetCurHonourTable_Index(battleValue)];
    }

    public HonourTable GetCurHonourTableBefore(int battleValue)
    {
        HonourTable honour = null;
        int index = GetCurHonourTable_Index(battleValue);
        if (index > 0)
        {
            honour = m_lstHonourTable[index - 1];
        }
        return honour;
    }

    public HonourTable GetCurHonourTableAfter(int battleValue)
    {
        HonourTable honour = null;
        int index = GetCurHonourTable_Index(battleValue);
        // When the current row is the last one it has no successor, so null is returned.
        if (index < (m_lstHonourTable.Count - 1))
        {
            ++index;
            honour = m_lstHonourTable[index];
        }
        return honour;
    }

    /// <summary>
    /// Returns the first row whose BattleValue is at least battleValue, and falls back to the last
    /// row when the value exceeds every bound. Example with bounds 100, 200, 300: 150 gives 1, 200
    /// gives 1, 999 gives 2.
    /// </summary>
    private int GetCurHonourTable_Index(int battleValue)
    {
        int count = m_lstHonourTable.Count;
        for (int i = 0; i < count; i++)
        {
            if (battleValue <= m_lstHonourTable[i].BattleValue)
            {
                return i;
            }
        }
        return count - 1;
    }

    /// <summary>
    /// Unlike the index lookup, this uses a strict &lt; and returns the row where it stops. With
    /// bounds 100, 200, 300, serverValue 150 gives the 200 row and 200 gives the 300 row. Any value
    /// of 300 or more gives the last row, and an empty list gives null.
    /// </summary>
    public HonourTable GetDownHonour(int serverValue)
    {
        int count = m_lstHonourTable.Count;
        HonourTable honour = null;
        for (int i = 0; i < count; i++)
        {
            honour = m_lstHonourTable[i];
            if (serverValue < m_lstHonourTable[i].BattleValue)
            {
                break;
            }
        }
        return honour;
    }

    private void AddHonour(HonourTable table)
    {
        m_lstHonourTable.Add(table);
    }

    public void LoadText()
    {
        m_lstHonourTable.Clear();
        List<string> lstText = CFile.LoadUnityText("HonourTable");
        int index = 0;
        while (index < lstText.Count)
        {
            HonourTable table = new HonourTable();
            table.ReadText(lstText, ref index);
            AddHonour(table);
        }
    }


}
