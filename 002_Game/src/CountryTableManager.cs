/*
 * Loads the CountryTable text into a dictionary keyed by ID when the singleton is constructed, and
 * answers lookups by ID with null for unknown IDs. CountryTable.ReadText parses the rows one after
 * another by moving a shared index through the field list.
 */
using System;
using System.Collections.Generic;
using Game.Base;
using CodeTitans.JSon;
using Game.Utili;


/// <summary>
/// 地图配置管理
/// </summary>
public class CountryTableManager : Singleton<CountryTableManager>
{
    Dictionary<int, CountryTable> m_mapCountrys = new Dictionary<int, CountryTable>();

    public CountryTableManager()
    {
        LoadText();
    }

    public CountryTable GetCountry(int id)
    {
        if (m_mapCountrys.ContainsKey(id))
            return m_mapCountrys[id];

        return null;
    }

    void AddCountry(CountryTable table)
    {
        // The first row read with a given ID wins, and later rows with the same ID are dropped
        // without error.
        if (m_mapCountrys.ContainsKey(table.ID))
            return;
        
        m_mapCountrys.Add(table.ID, table);
    }

    public void LoadText()
    {
        // Clearing first means a repeated call replaces the data rather than mixing old and new
        // rows.
        m_mapCountrys.Clear();
        List<string> lstTotal = CFile.LoadUnityText("CountryTable");
        int nIndex = 0;
        while (nIndex < lstTotal.Count)
        {
            CountryTable table = new CountryTable();
            table.ReadText(lstTotal, ref nIndex);
            AddCountry(table);
        }
    }
}
