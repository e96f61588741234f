/*
 * Loads every hero row and every hero threaten row into two dictionaries keyed by ID when the
 * instance is constructed. The lookups return null for an unknown ID. LoadText reads each text
 * asset as one flat list of fields and lets each row's ReadText move the shared index forward
 * until the list is used up.
 */
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class HeroTableManager : Singleton<HeroTableManager>
{
    private Dictionary<int, HeroTable> m_mapHeros = new Dictionary<int, HeroTable>();
    private Dictionary<int, HeroThreatenTable> m_mapHeroThreaten = new Dictionary<int, HeroThreatenTable>();

    public HeroTableManager()
    {
        LoadText();
    }

    public HeroTable GetHero(int id)
    {
        if (m_mapHeros.ContainsKey(id))
        {
            return m_mapHeros[id];
        }
        return null;
    }

    public HeroThreatenTable GetHeroThreaten(int id)
    {
        if (m_mapHeroThreaten.ContainsKey(id))
        {
            return m_mapHeroThreaten[id];
        }
        return null;
    }

    /// <summary>
    /// On a duplicate ID the first row read is kept and any later row with that ID is dropped
    /// without notice; AddHeroThreaten follows the same rule.
    /// </summary>
    private void AddHero(HeroTable table)
    {
        if (m_mapHeros.ContainsKey(table.ID))
        {
            return;
        }
        m_mapHeros.Add(table.ID, table);
    }

    private void AddHeroThreaten(HeroThreatenTable table)
    {
        if (m_mapHeroThreaten.ContainsKey(table.ID))
        {
            return;
        }
        m_mapHeroThreaten.Add(table.ID, table);
    }

    public void LoadText()
    {
        m_mapHeros.Clear();
        List<string> lstText = CFile.LoadUnityText("HeroTable");
        int index = 0;
        // The loop stops only once a row's ReadText has moved index to Count or beyond. A trailing
        // partial row throws inside ReadText instead of ending the loop.
        while (index < lstText.Count)
        {
            HeroTable table = new HeroTable();
            table.ReadText(lstText, ref index);
            AddHero(table);
        }

        lstText = CFile.LoadUnityText("HeroThreatenTable");
        index = 0;
        while (index < lstText.Count)
        {
            HeroThreatenTable table = new HeroThreatenTable();
            table.ReadText(lstText, ref index);
            AddHeroThreaten(table);
        }
    }


}
