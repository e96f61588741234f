/*
 * Loads all skill records into a dictionary keyed by skill ID when the singleton is built, and
 * returns a record by ID, or null if the ID is not present.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Base;
using Game.Utili;

public class SkillTableManager : Singleton<SkillTableManager>
{
    Dictionary<int, SkillTable> m_mapSkills = new Dictionary<int, SkillTable>();

    public SkillTableManager()
    {
        LoadText();
    }

    public void LoadText()
    {
        m_mapSkills.Clear();

        List<string> lines = CFile.LoadUnityText("SkillTable");

        int index = 0;

        while(index < lines.Count)
        {
            SkillTable skill = new SkillTable();
            skill.ReadText(lines, ref index);
            // For duplicate IDs, the first record loaded is kept and later ones are dropped, so
            // Add does not throw.
            if (!m_mapSkills.ContainsKey(skill.ID))
            {
                m_mapSkills.Add(skill.ID, skill);
            }
        }
    }

    public SkillTable GetSkill(int id)
    {
        if (m_mapSkills.ContainsKey(id))
        {
            return m_mapSkills[id];
        }

        return null;
    }
}
