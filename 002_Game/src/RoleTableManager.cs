/*
 * Loads base level records and extended level records when the singleton is built, and looks each
 * up by level number. Both lists keep load order, and each lookup returns the first matching
 * record or null.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;


public class RoleTableManager : Singleton<RoleTableManager>
{
    List<RoleLevelTable> m_lstRoleLevel = new List<RoleLevelTable>();
    List<RoleLevelExTable> m_lstRoleLevelEx = new List<RoleLevelExTable>();

    public RoleTableManager()
    {
        LoadText();
    }

    /// <summary>
    /// Linear scan, so if the data has duplicate levels, only the first one loaded is ever
    /// returned.
    /// </summary>
    public RoleLevelTable GetRoleLevelTable(int lv)
    {
        foreach(RoleLevelTable table in m_lstRoleLevel)
        {
            if (table.Level == lv)
            {
                return table;
            }
        }

        return null;
    }

    public RoleLevelExTable GetRoleLevelExTable(int lv)
    {
        foreach (RoleLevelExTable table in m_lstRoleLevelEx)
        {
            if (table.Level == lv)
            {
                return table;
            }
        }

        return null;
    }

    void AddRoleLevel(RoleLevelTable table)
    {
        m_lstRoleLevel.Add(table);
    }

    void AddRoleLevelEx(RoleLevelExTable table)
    {
        m_lstRoleLevelEx.Add(table);
    }

    public void LoadText()
    {
        // Only the base level list is cleared. Extended level records from a later call are added
        // after those already in m_lstRoleLevelEx.
        m_lstRoleLevel.Clear();

        List<string> lines = CFile.LoadUnityText("RoleLevelTable");

        int index = 0;

        while (index < lines.Count)
        {
            RoleLevelTable table = new RoleLevelTable();
            table.ReadText(lines, ref index);
            AddRoleLevel(table);
        }

        lines = CFile.LoadUnityText("RoleLevelExTable");

        index = 0;

        while (index < lines.Count)
        {
            RoleLevelExTable table = new RoleLevelExTable();
            table.ReadText(lines, ref index);
            AddRoleLevelEx(table);
        }
    }
}
