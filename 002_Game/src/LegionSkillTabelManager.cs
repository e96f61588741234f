/*
 * Loads the legion skill table once on construction and filters it by legion level.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Utili;

public class LegionSkillTabelManager : Game.Base.Singleton<LegionSkillTabelManager>
{
    List<LegionSkillTabel> m_lstLegions = new List<LegionSkillTabel>();
    public LegionSkillTabelManager()
    {
        LoadText();
    }
    public List<LegionSkillTabel> GetAllTable()
    {
        // Returns a new list that holds the same row objects.
        return m_lstLegions.GetRange(0, m_lstLegions.Count);
    }
    /// <summary>
    /// 得到等级满足下当前军团技能列表
    /// </summary>
    /// <param name="level">等级</param>
    /// <returns></returns>
    public List<LegionSkillTabel> GetTablesByLevel(int level)
    {
        List<LegionSkillTabel> lstTables = new List<LegionSkillTabel>();
        for (int i = 0; i < m_lstLegions.Count; i++)
        {
            if (m_lstLegions[i].NeenLv > level) continue;
            // If an already collected row names this row as its NextID, that row is removed and
            // this one is appended. A chain therefore keeps only its highest unlocked link,
            // provided lower links come earlier in the file. Example: rows 101→102 (need 1),
            // 102→103 (need 5) and 103 (need 10) at level 6 give [102]. Row 101 is added, 102
            // replaces it, and 103 is skipped.
            for (int j = 0; j < lstTables.Count; j++)
            {
                if (lstTables[j].NextID == m_lstLegions[i].ID)
                {
                    lstTables.Remove(lstTables[j]);
                    break;
                }
            }
            lstTables.Add(m_lstLegions[i]);
        }
        return lstTables;
    }

    /// <summary>
    /// Appends each parsed row to the existing list in file order.
    /// </summary>
    public void LoadText()
    {
        List<string> lstInfo = CFile.LoadUnityText("LegionSkillTable");
        int i = 0;
        while (i < lstInfo.Count)
        {
            LegionSkillTabel entity = new LegionSkillTabel();
            entity.ReadText(lstInfo, ref i);
            m_lstLegions.Add(entity);
        }
    }
}
