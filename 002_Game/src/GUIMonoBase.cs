/*
 * Implements IGameGUI directly on a MonoBehaviour: Show and Hiden switch the GameObject's active
 * flag, IsShow reports true in every case, and positions are written in world space.
 */
using UnityEngine;

public abstract class GUIMonoBase : MonoBehaviour, IGameGUI
{
    public bool IsShow()
    {
        return true;
    }

    public virtual void Show()
    {
        gameObject.active = true;
    }

    public virtual void Hiden()
    {
        gameObject.active = false;
    }

    public virtual void Destory()
    {

    }

    public virtual void SetLocalPos(float x, float y)
    {
        transform.position = new Vector3(x, y, transform.position.z);
    }
    public virtual void SetLocalPos(float z)
    {
        SetLocalPos(transform.position.x, transform.position.y);
        // The earlier call rewrites the same x and y; only z changes here.
        transform.position = new Vector3(transform.position.x, transform.position.y, z);
    }
    public virtual void SetLocalPos(Vector3 pos)
    {
        SetLocalPos(pos.x, pos.y);
        SetLocalPos(pos.z);
    }
    public virtual void SetFocus()
    {

    }

    public virtual bool Update()
    {
        return true;
    }

    public virtual bool Render()
    {
        return true;
    }

    public abstract void Initialize();
}
