/*
 * Loads five monster siege tables on construction and serves lookups by ID. LoadText reads each
 * table's tokens in turn, and each record's ReadText advances the shared index until the list is
 * used up. Groups and refresh rows go into dictionaries that keep the first row per ID. Positions
 * and map types go into lists scanned linearly, and maps go into a dictionary filled with Add.
 * Only the map type list and the map dictionary are cleared before filling; the other three
 * collections keep whatever they already hold.
 */
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class MonsterTableManager : Singleton<MonsterTableManager>
{
    private Dictionary<int, MonsterGroupTable> m_mapMonsterGroups = new Dictionary<int, MonsterGroupTable>();
    private Dictionary<int, MonsterRefreshTable> m_mapMonsterRefresh = new Dictionary<int, MonsterRefreshTable>();
    private List<MonsterPositionTable> m_lstMonsterPosition = new List<MonsterPositionTable>();
    private List<MonsterMapTypeTable> m_lstMonsterMapType = new List<MonsterMapTypeTable>();
    private Dictionary<int, MonsterMapTable> m_mapMonsterMap = new Dictionary<int, MonsterMapTable>();
    public MonsterTableManager()
    {
        LoadText();
    }

    private void AddMonsterGroup(MonsterGroupTable table)
    {
        if (m_mapMonsterGroups.ContainsKey(table.ID))
            return;
        m_mapMonsterGroups.Add(table.ID, table);
    }

    private void AddMonsterRefresh(MonsterRefreshTable table)
    {
        if (!m_mapMonsterRefresh.ContainsKey(table.ID))
        {
            m_mapMonsterRefresh.Add(table.ID, table);
        }
    }

    public MonsterRefreshTable GetMonsterRefresh(int id)
    {
        if (m_mapMonsterRefresh.ContainsKey(id))
        {
            return m_mapMonsterRefresh[id];
        }
        return null;
    }

    /// <summary>
    /// The parameter is compared against each row's ID, not used as a list position, and the first
    /// match is returned, or null if none match.
    /// </summary>
    public MonsterPositionTable GetMonsterPosition(int index)
    {
        foreach (var item in m_lstMonsterPosition)
        {
            if (item.ID == index)
            {
                return item;
            }
        }
        return null;
    }
    /// <summary>
    /// Writes a log line with the missing ID before returning null.
    /// </summary>
    public MonsterGroupTable GetMonsterGroup(int id)
    {
        if (m_mapMonsterGroups.ContainsKey(id))
        {
            return m_mapMonsterGroups[id];
        }
        GameLog.Log("GetMonsterGroup :  not found " + id);
        return null;
    }

    /// <summary>
    /// Returns the stored list itself, so a caller that adds or removes entries changes what
    /// GetMonsterType finds.
    /// </summary>
    public List<MonsterMapTypeTable> GetAllMonsterMapType()
    {
        return m_lstMonsterMapType;
    }
    /// <summary>
    /// Returns the first row with a matching ID; on a miss it writes a Unity debug message and
    /// returns null.
    /// </summary>
    public MonsterMapTypeTable GetMonsterType(int id)
    {
        foreach (var item in m_lstMonsterMapType)
        {
            if (item.ID == id)
            {
                return item;
            }
        }
        UnityEngine.Debug.Log("MonsterMapTypeTable is null");
        return null;
    }
    public MonsterMapTable GetMonsterMap(int id)
    {
        if (m_mapMonsterMap.ContainsKey(id))
        {
            return m_mapMonsterMap[id];
        }
        return null;
    }
    private void AddMonsterPosition(MonsterPositionTable table)
    {
        m_lstMonsterPosition.Add(table);
    }
    public void LoadText()
    {
        // AddMonsterGroup keeps the first row per ID and drops later duplicates without logging.
        List<string> lstInfo = CFile.LoadUnityText("MonsterGroupForClientTable");
        int i = 0;
        while (i < lstInfo.Count)
        {
            MonsterGroupTable table = new MonsterGroupTable();
            table.ReadText(lstInfo, ref i);
            AddMonsterGroup(table);
        }

        lstInfo = CFile.LoadUnityText("MonsterRefreshTable");
        i = 0;
        while (i < lstInfo.Count)
        {
            MonsterRefreshTable table = new MonsterRefreshTable();
            table.ReadText(lstInfo, ref i);
            AddMonsterRefresh(table);
        }

        lstInfo = CFile.LoadUnityText("MonsterPosition");
        i = 0;
        while (i < lstInfo.Count)
        {
            MonsterPositionTable table = new MonsterPositionTable();
            table.ReadText(lstInfo, ref i);
            AddMonsterPosition(table);
        }

        lstInfo = Game.Utili.CFile.LoadUnityText("MonsterMapType");
        i = 0;
        // Clearing here makes a repeat LoadText replace the map types instead of appending to
        // them.
        m_lstMonsterMapType.Clear();
        while (i < lstInfo.Count)
        {
            MonsterMapTypeTable table = new MonsterMapTypeTable();
            table.ReadText(lstInfo, ref i);
            m_lstMonsterMapType.Add(table);
        }
        lstInfo = Game.Utili.CFile.LoadUnityText("MonsterMap");
        i = 0;
        m_mapMonsterMap.Clear();
        while (i < lstInfo.Count)
        {
            MonsterMapTable table = new MonsterMapTable();
            table.ReadText(lstInfo, ref i);
            // Dictionary.Add throws ArgumentException if two map rows share an ID, whereas the
            // group and refresh tables skip duplicates.
            m_mapMonsterMap.Add(table.ID, table);
        }
    }

}
