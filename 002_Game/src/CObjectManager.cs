using System.Collections.Generic;
using Game.Base;

/// <summary>
/// Keeps the scene objects of the battle field; the battle screens advance them once per frame
/// through Update.
/// </summary>
public class CObjectManager : Singleton<CObjectManager>
{
    List<CObject> m_lstObject = new List<CObject>();

    public ArmyObject CreateArmy(TDArmy tdArmy)
    {
        ArmyObject army = new ArmyObject(tdArmy);
        m_lstObject.Add(army);
        return army;
    }

    /// <summary>
    /// Takes the object out and destroys what draws it.
    /// </summary>
    public void RemoveObject(CObject obj)
    {
        m_lstObject.Remove(obj);
        obj.Destory();
    }

    public void Update()
    {
        foreach (CObject obj in m_lstObject)
        {
            obj.Update();
        }
    }

    public void Clear()
    {
        foreach (CObject obj in m_lstObject)
        {
            obj.Destory();
        }
        m_lstObject.Clear();
    }
}
