/*
 * Loads all PeakTable records into a list when the singleton is built, and looks one up by its
 * level value.
 */
using System;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

class PeakTableManager:Singleton<PeakTableManager>
{
    List<PeakTable> m_lstPeakTables = new List<PeakTable>();
    public PeakTableManager()
    {
        LoadText();
    }
    public PeakTable GetCurPeakTable(int level)
    {
        // Linear scan in load order. The first record with a matching level wins, and null means
        // no record has that level.
        foreach (PeakTable p in m_lstPeakTables )
        {
            if (p.Ilevel == level)
            {
                return p;
            }
        }
        return null;
    }

    public void LoadText()
    {
        m_lstPeakTables.Clear();

        List<string> strLine = CFile.LoadUnityText("PeakTable");
        int index  =  0;

        while (index < strLine.Count)
        {
            PeakTable p = new PeakTable();
            p.ReadText(strLine, ref index);

            m_lstPeakTables.Add(p);
        }
    }
}
