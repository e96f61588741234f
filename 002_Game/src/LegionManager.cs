/*
 * Keeps the single current Legion, which SetLegionInfo can replace as a whole, and fills that
 * legion's reward list from the legion table.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;

public class LegionManager : Singleton<LegionManager>
{
    private Legion m_cLegion = new Legion();

    public LegionManager()
    {
    }

    public Legion GetLegion() { return m_cLegion; }
    /// <summary>
    /// 军团基础信息， 包括军团ID 军团名称
    /// </summary>
    /// <param name="legion"></param>
    public void SetLegionInfo(Legion legion)
    {
        m_cLegion = legion;
    }

    public void LoadLegionRes()
    {
        //----添加军团奖励
        List<LegionTable> tables = Singleton<LegionTableManager>.GetInstance().GetAllTable();
        for (int i = 0; i < tables.Count; i++)
        {
            // Adds the BuffID of each table row at or below the legion's level. For example, level
            // 3 with rows for levels 1 to 5 adds the buffs of rows 1, 2 and 3. AddLegionReward
            // drops repeats, so later calls add no duplicates.
            if (m_cLegion.Level >= tables[i].Level)
            {
                bool add = m_cLegion.AddLegionReward(tables[i].BuffID);
            }
        }
    }
}
