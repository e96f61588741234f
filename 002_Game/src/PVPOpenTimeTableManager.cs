/*
 * Loads every PVP open-time record when the singleton is constructed. LoadText empties the list
 * and then reads records one after another from the PVPOpenTimeTable text. Each ReadText call
 * moves the shared index forward by two values.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class PVPOpenTimeTableManager : Singleton<PVPOpenTimeTableManager>
{
    /// <summary>
    /// PVP开放时间列表
    /// </summary>
    List<PVPOpenTimeTable> m_lstLevelMaps = new List<PVPOpenTimeTable>();

    /// <summary>
    /// 构造PVP开放时间管理器
    /// </summary>
    public PVPOpenTimeTableManager()
    {
        LoadText();
    }

    /// <summary>
    /// 添加PVP开放时间
    /// </summary>
    /// <param name="table">PVP开放时间</param>
    void AddTime(PVPOpenTimeTable table)
    {
        if (m_lstLevelMaps.Contains(table))
        {
            return;
        }

        m_lstLevelMaps.Add(table);
    }
    
    /// <summary>
    /// 加载所有PVP开放时间配置
    /// </summary>
    public void LoadText()
    {
        m_lstLevelMaps.Clear();
        List<string> lines = CFile.LoadUnityText("PVPOpenTimeTable");
        int index = 0;
        // Every record consumes two values, so an odd value count makes the last ReadText read
        // past the end of the list and throw.
        while (index < lines.Count)
        {
            PVPOpenTimeTable table = new PVPOpenTimeTable();
            table.ReadText(lines, ref index);
            AddTime(table);
        }
    }
}
