using UnityEngine;

/// <summary>
/// A scene object of the battle field, kept by CObjectManager: it owns the TD object that draws it
/// and advances it every frame. The position is kept here too, so it can still be read once the
/// object is destroyed.
/// </summary>
public class CObject
{
    protected TDObject m_cTDObject;
    protected Vector3 m_vecLocalPos;

    public CObject(TDObject tdObject)
    {
        m_cTDObject = tdObject;
        m_vecLocalPos = tdObject.GetLocalPos();
    }

    public Vector3 GetLocalPos()
    {
        return m_vecLocalPos;
    }

    /// <summary>
    /// Keeps the z.
    /// </summary>
    public void SetLocalPos(Vector2 pos)
    {
        m_vecLocalPos = new Vector3(pos.x, pos.y, m_vecLocalPos.z);
        if (m_cTDObject != null)
            m_cTDObject.SetLocalPos(m_vecLocalPos);
    }

    public virtual void Update()
    {
        if (m_cTDObject != null && m_cTDObject.IsPlay())
            m_cTDObject.Update();
    }

    /// <summary>
    /// Can be called more than once.
    /// </summary>
    public virtual void Destory()
    {
        if (m_cTDObject != null)
        {
            m_cTDObject.Destory();
            m_cTDObject = null;
        }
    }
}
