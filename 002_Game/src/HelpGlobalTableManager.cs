/*
 * Reads all help rows into a list when the singleton is constructed and gives callers a copy of
 * that list.
 */
using System;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class HelpGlobalTableManager : Singleton<HelpGlobalTableManager>
{
    List<HelpGlobalTable> m_lstHelpInfo = new List<HelpGlobalTable>();

    public HelpGlobalTableManager()
    {
        LoadText();
    }

    public List<HelpGlobalTable> GetAllTable()
    {
        // GetRange over the full count returns a new shallow list. Callers can add or remove
        // entries without touching the stored list, but the row objects themselves are shared.
        return m_lstHelpInfo.GetRange(0, m_lstHelpInfo.Count);
    }

    public void LoadText()
    {
        List<string> lstTotal = CFile.LoadUnityText("HelpGlobalTable");
        int nIndex = 0;
        while (nIndex < lstTotal.Count)
        {
            HelpGlobalTable table = new HelpGlobalTable();
            table.ReadText(lstTotal, ref nIndex);
            m_lstHelpInfo.Add(table);
        }
    }
}
