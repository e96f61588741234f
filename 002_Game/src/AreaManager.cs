/*
 * Keeps ObjArea objects in a dictionary keyed by each area's ID, behind the Singleton base.
 * GetArea returns null for an unknown ID, and RemoveArea logs an error and returns. GetAllArea
 * copies the values into a new list on each call, so callers may change that list freely.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 区域管理
/// </summary>

public class AreaManager : Game.Base.Singleton<AreaManager>
{
    private Dictionary<int, ObjArea> m_mapAreas = new Dictionary<int,ObjArea>();

    public AreaManager()
    { 
    
    }

    /// <summary>
    /// 如果已经存在,那么替代存在的对象
    /// </summary>
    /// <param name="area"></param>
    public void AddArea(ObjArea area)
    {
        // Removing first stops Dictionary.Add from throwing on a repeated ID, and the older area
        // is dropped.
        if (m_mapAreas.ContainsKey(area.ID))
        {
            RemoveArea(area.ID);
        }

        m_mapAreas.Add(area.ID, area);
    }

    public void RemoveArea(int id)
    {
        if (!m_mapAreas.ContainsKey(id))
        {
            Debug.LogError("Error: The Area is not exist.");
            return;
        }

        m_mapAreas.Remove(id);
    }

    public ObjArea GetArea(int id)
    {
        if (!m_mapAreas.ContainsKey(id))
        {
            return null;
        }

        return m_mapAreas[id];
    }

    public List<ObjArea> GetAllArea()
    {
        List<ObjArea> areaList = new List<ObjArea>();

        foreach (ObjArea area in m_mapAreas.Values)
        {
            areaList.Add(area);
        }

        return areaList;
    }

}
