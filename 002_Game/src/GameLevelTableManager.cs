/*
 * Holds all campaign level rows in file order, filled when the singleton is constructed. Queries
 * work by linear scan: every level of a country, one level by country and pass, or just that
 * level's map ID.
 */
using Game.Base;
using Game.Utili;
using System.Collections.Generic;

/// <summary>
/// 关卡地图管理器 
/// </summary>
public class GameLevelTableManager : Singleton<GameLevelTableManager>
{
    List<GameLevelTable> m_lstLevels = new List<GameLevelTable>();

    public GameLevelTableManager()
    {
        LoadText();
    }

    /// <summary>
    /// 获取当前城市中的副本
    /// </summary>
    public List<GameLevelTable> GetCountryCity(int nCountry)
    {
        List<GameLevelTable> lstMapPass = new List<GameLevelTable>();

        for (int i = 0; i < m_lstLevels.Count; i++)
        {
            if (m_lstLevels[i].CountryID == nCountry)
            {
                lstMapPass.Add(m_lstLevels[i]);
            }
        }

        // An empty result comes back as null rather than as an empty list.
        if (lstMapPass.Count > 0)
        {
            return lstMapPass;
        }

        return null;
    }

    /// <summary>
    /// 获取指定副本的关卡
    /// </summary>
    public GameLevelTable GetCityOfCountry(int nCountry, int nPass)
    {
        // Returns the first row in file order that matches both IDs, so any later duplicate is
        // never reached.
        for (int i = 0; i < m_lstLevels.Count; i++)
        {
            if (m_lstLevels[i].CountryID == nCountry && 
                m_lstLevels[i].PassID == nPass)
            {
                return m_lstLevels[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 获取副本的地图ID
    /// </summary>
    public int GetMapID(int nCountry, int nPass)
    {
        for (int i = 0; i < m_lstLevels.Count; i++)
        {
            if (m_lstLevels[i].CountryID == nCountry &&
                m_lstLevels[i].PassID == nPass)
            {
                return m_lstLevels[i].MapID;
            }
        }
        // A return of 0 means no match, so a real map ID of 0 can't be told apart from a missing
        // level.
        return 0;
    }

    private void AddMap(GameLevelTable table)
    {
        // Contains uses the default equality of the row type, not the country and pass IDs.
        if (m_lstLevels.Contains(table))
        {
            return;
        }

        m_lstLevels.Add(table);
    }

    public void LoadText()
    {
        m_lstLevels.Clear();

        List<string> lstTotal = CFile.LoadUnityText("GameLevelTable");
        int nIndex = 0;
        while (nIndex < lstTotal.Count)
        {
            GameLevelTable table = new GameLevelTable();
            table.ReadText(lstTotal, ref nIndex);
            AddMap(table);
        }
    }
}
