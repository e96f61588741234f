/*
 * Base for panels built around one GameObject owned by a GUIManager. A subclass creates
 * m_cGUIObject and picks m_eLayer, and the position helpers derive depth from that layer. m_bShow
 * tracks visibility: Show and Resume set it, while Hiden clears it and resumes the panel stored in
 * RetrunGUI, so a panel can hand back to whichever panel was stored as its return target. Destory
 * destroys the object and resets m_bShow and m_cGUIObject, so a later create can rebuild it.
 */
using UnityEngine;
using Game.Base;

public abstract class GUIBase : IGameGUI
{
    /// <summary>
    /// -1 means no guide id, so CheckGuide returns false without asking the guide manager.
    /// </summary>
    protected int m_iID = -1;

    public int ID
    {
        get
        {
            return m_iID;
        }
    }

    public GUILAYER Layer
    {
        get
        {
            return m_eLayer;
        }

    }

    protected GameObject m_cGUIObject;
    protected GUIManager m_cGUIMgr;

    protected GUILAYER m_eLayer;
    protected bool m_bShow;
    protected bool m_bLock;
    /// <summary>
    /// Resumed and cleared by Hiden, so it is resumed at most once per assignment.
    /// </summary>
    private GUIBase m_cReturnGUI;

    public GUIBase(GUIManager gui_mgr)
    {
        m_cGUIMgr = gui_mgr;
    }

    public abstract void Initialize();

    public GUIBase RetrunGUI
    {
        get { return m_cReturnGUI; }
        set { m_cReturnGUI = value; }
    }

    public virtual void SetParent(Transform parent)
    {
        m_cGUIObject.transform.parent = parent;
        m_cGUIObject.transform.localScale = Vector3.one;
    }

    public virtual void Destory()
    {
        if (m_cGUIObject != null)
        {
            GameObject.Destroy(m_cGUIObject);
            m_bShow = false;
            m_cGUIObject = null;
        }
    }

    public virtual bool IsShow()
    {
        return m_bShow;
    }


    public virtual void Show()
    {
        m_bShow = true;
    }

    public virtual void Resume()
    {
        m_bShow = true;
    }

    public virtual void Hiden()
    {
        m_bShow = false;
        if (m_cReturnGUI != null)
        {
            m_cReturnGUI.Resume();
            m_cReturnGUI = null;
        }
    }

    public virtual void SetLocalPos(float x, float y)
    {
        if (m_cGUIObject == null)
        {
            return;
        }
        // Depth depends only on the layer: a layer whose value is 2 gives z = -400.
        m_cGUIObject.transform.localPosition = new Vector3(x, y, (int)m_eLayer * -200);
    }
    public virtual void SetLocalPos(float z)
    {
        if (m_cGUIObject == null)
        {
            return;
        }
        // x and y stay, and z is again taken from the layer rather than from the argument.
        m_cGUIObject.transform.localPosition = new Vector3(m_cGUIObject.transform.localPosition.x, m_cGUIObject.transform.localPosition.y, (int)m_eLayer * -200);
    }
    public virtual void SetLocalPos(Vector3 pos)
    {
        SetLocalPos(pos.x, pos.y);
        SetLocalPos(pos.z);
    }

    public virtual void SetPos(float x, float y)
    {
        if (m_cGUIObject == null)
        {
            return;
        }
        m_cGUIObject.transform.position = new Vector3(x, y, m_cGUIObject.transform.position.z);
    }
    /// <summary>
    /// Unlike SetLocalPos, this works in world space and keeps the given z.
    /// </summary>
    public virtual void SetPos(float z)
    {
        if (m_cGUIObject == null)
        {
            return;
        }
        SetPos(m_cGUIObject.transform.position.x, m_cGUIObject.transform.position.y);
        m_cGUIObject.transform.position = new Vector3(m_cGUIObject.transform.position.x, m_cGUIObject.transform.position.y, z);
    }
    public virtual void SetPos(Vector3 pos)
    {
        SetPos(pos.x, pos.y);
        SetPos(pos.z);
    }

    public virtual void SetFocus()
    {

    }

    public virtual void SetLock(bool isLock)
    {
        m_bLock = isLock;
    }

    public void SetLock(bool isLock, string path)
    {
        if (m_cGUIObject == null)
        {
            return;
        }

        // This overload touches only the child's collider, not m_bLock; a path with no match makes
        // Find return null and this line throw.
        m_cGUIObject.transform.Find(path).transform.collider.enabled = isLock;
    }

    public virtual void Refresh()
    {
        
    }

    public virtual bool CheckGuide()
    {
        bool ret = false;
        if(m_iID != -1)
        {
            ret = Singleton<GUIGuideManager>.GetInstance().CheckShowGuide_GID(m_iID);
        }

        return ret;
    }

    public GameObject FindGameObject(string path)
    {
        if (m_cGUIObject == null)
        {
            return null;
        }

        Transform objTran = m_cGUIObject.transform.Find(path);

        if (objTran == null)
        {
            return null;
        }

        return objTran.gameObject;
    }

    public UIPanel GetUIPanel()
    {

        // Expects m_cGUIObject to exist; when the panel component is absent it logs and returns
        // null.
        UIPanel panel = m_cGUIObject.GetComponent<UIPanel>();
        if (panel == null)
        {
            GameLog.Log("没有找到面板");
        }

        return panel;
    }

    public virtual bool Update()
    {
        return true;
    }

    public virtual bool Render()
    {
        return true;
    }
}
