/*
 * Keeps every level-map row in file order and answers two queries by linear scan: the single row
 * for a map and stronghold pair, and all rows on one map. The constructor does the loading, so the
 * list is filled when the singleton is first created.
 */
using Game.Base;
using Game.Utili;
using System.Collections.Generic;


/// <summary>
/// 关卡据点的地图管理器 
/// </summary>
public class GameLevelMapTableManager : Singleton<GameLevelMapTableManager>
{
    List<GameLevelMapTable> m_lstLevelMaps = new List<GameLevelMapTable>();

    public GameLevelMapTableManager()
    {
        LoadText();
    }

    /// <summary>
    /// 获取当前国战副本的当前关卡
    /// </summary>
    public GameLevelMapTable GetPassOfCountry(int country, int pass)
    {
        // Scans in file order and returns the first row whose map ID and stronghold ID both match,
        // or null if none does.
        for (int i = m_lstLevelMaps.Count, j = 0; j< i; j++)
        {
             if (m_lstLevelMaps[j].MapID == country &&
                 m_lstLevelMaps[j].StrongPointID == pass)
            {
                return m_lstLevelMaps[j];
            }
        }
        return null;
    }

    /// <summary>
    /// 获取指定地图中的关卡
    /// </summary>
    public List<GameLevelMapTable> GetPassOnMap(int nMap)
    {
        List<GameLevelMapTable> lstMapPass = new List<GameLevelMapTable>();

        for (int i = 0; i < m_lstLevelMaps.Count; i++)
        {
            if (m_lstLevelMaps[i].MapID == nMap)
            {
                lstMapPass.Add(m_lstLevelMaps[i]);
            }
        }

        // When the map has no rows, this returns null instead of an empty list, so callers must
        // check for null before iterating.
        if (lstMapPass.Count > 0)
        {
            return lstMapPass;
        }

        return null;
    }

    private void AddMap(GameLevelMapTable table)
    {
        // Contains uses the default equality of the row type rather than comparing map and
        // stronghold IDs, unlike the ID-keyed dictionaries of the other managers.
        if (m_lstLevelMaps.Contains(table))
        {
            return;
        }

        m_lstLevelMaps.Add(table);
    }

    public void LoadText()
    {
        m_lstLevelMaps.Clear();

        List<string> lstTotal = CFile.LoadUnityText("GameLevelMapTable");
        int nIndex = 0;
        while (nIndex < lstTotal.Count)
        {
            GameLevelMapTable table = new GameLevelMapTable();
            table.ReadText(lstTotal, ref nIndex);
            AddMap(table);
        }
    }
}
