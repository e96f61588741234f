/*
 * Loads every tutorial row in file order when the singleton is created, and serves rows by GUI, by
 * guide ID, or all at once.
 */
using System;
using System.Collections.Generic;
using Game.Utili;
using Game.Base;

class GuideTableManager : Singleton<GuideTableManager>
{
    private List<GuideTable> m_lstGuideTable = new List<GuideTable>();

    public GuideTableManager()
    {
        LoadText();
    }

    /// <summary>
    /// Always returns a new list, which is empty when no row belongs to the GUI, so callers can
    /// iterate without a null check.
    /// </summary>
    public List<GuideTable> GetGuideTable_GUIID(int GUIID)
    {
        List<GuideTable> lstTable = new List<GuideTable>();
        for (int i = 0; i < m_lstGuideTable.Count; i++)
        {
            GuideTable tmp = m_lstGuideTable[i];
            if (GUIID == tmp.GuideGUIID)
                lstTable.Add(tmp);
        }

        return lstTable;
    }

    public List<GuideTable> GetAllGuideTable()
    {
        // Hands out the manager's own list, not a copy, so adding or removing through it changes
        // what every other lookup sees.
        return m_lstGuideTable;
    }

    /// <summary>
    /// 请求指定ID教程
    /// </summary>
    /// <param name="guideID">教程ID</param>
    public GuideTable GetGuideTable_GuideID(int guideID)
    {
        // The first row with the ID is returned, or null when none matches.
        foreach (GuideTable table in m_lstGuideTable)
        {
            if (table.ID == guideID)
                return table;
        }

        return null;
    }

    public void LoadText()
    {
        // Clearing before reading makes a second call replace the rows rather than append to them.
        m_lstGuideTable.Clear();

        List<string> lstTotal = CFile.LoadUnityText("GuideTable");
        int nIndex = 0;
        while (nIndex < lstTotal.Count)
        {
            GuideTable table = new GuideTable();
            table.ReadText(lstTotal, ref nIndex);
            m_lstGuideTable.Add(table);
        }
    }
}
