/*
 * Base scene type: keeps the ID that subclasses assign in their constructors, with empty enter and
 * exit hooks and an Update that returns true.
 */
using UnityEngine;

public class SceneBase
{
    protected int m_iSceneID;

    public SceneBase()
    {

    }

    /// <summary>
    /// 每次进入场景时调用
    /// </summary>
    public virtual void OnEnter()
    {

    }

    /// <summary>
    /// 每次退出时调用
    /// </summary>
    public virtual void OnExit()
    {

    }

    public virtual bool Update()
    {
        return true;
    }

    public int ID
    {
        get { return m_iSceneID; }
    }
}
