/*
 * Groups the movie clips of one 2D object under a single GameObject, so moving, parenting, scaling
 * or fading the object applies to all of them, and one animation call starts them together.
 * Subclasses add clips through AddTDMovieClip from Initialize, which keeps the list and the count
 * in step. The count can later be lowered or raised apart from the list, and RemoveMovieClipNum
 * trims the list to match. Destory tears down every clip and then the object.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Base;

/// <summary>
/// A 2D object drawn from one atlas: an object under the given parent holding movie clips that
/// play the same animation together. Subclasses build their clips in Initialize, which their
/// constructors call.
/// </summary>
public abstract class TDObject : ITDObject
{
    protected GameObject m_cGameObject;
    protected Transform m_cTransform;
    protected UIAtlas m_cAtlas;
    protected List<ITDMovieClip> m_lstMovieClip = new List<ITDMovieClip>();
    // The clips still counted; RemoveMovieClipNumEx lowers it without removing clips.
    protected int m_iMovieClipNum;

    public TDObject(Transform parent, UIAtlas atlas)
    {
        m_cAtlas = atlas;
        // The object is named after the concrete subclass, such as TDArmy.
        m_cGameObject = new GameObject(GetType().Name);
        m_cTransform = m_cGameObject.transform;
        SetParent(parent);
        m_cTransform.localPosition = Vector3.zero;
        m_cTransform.localScale = Vector3.one;
    }

    protected abstract void Initialize();

    public abstract int GetMovieClipMaxNum();

    protected void AddTDMovieClip(ITDMovieClip mc)
    {
        m_lstMovieClip.Add(mc);
        m_iMovieClipNum++;
    }

    public void SetLocalPos(Vector3 position)
    {
        m_cTransform.localPosition = position;
    }

    /// <summary>
    /// Keeps the z.
    /// </summary>
    public void SetLocalPos(Vector2 pos)
    {
        m_cTransform.localPosition = new Vector3(pos.x, pos.y, m_cTransform.localPosition.z);
    }

    public Vector3 GetLocalPos()
    {
        return m_cTransform.localPosition;
    }

    public Vector3 GetPos()
    {
        return m_cTransform.position;
    }

    public void SetPos(Vector3 pos)
    {
        m_cTransform.position = pos;
    }

    public void SetPos(Vector2 pos)
    {
        m_cTransform.position = new Vector3(pos.x, pos.y, m_cTransform.position.z);
    }

    public void SetLocalScale(Vector3 scale)
    {
        m_cTransform.localScale = scale;
    }

    public void SetParent(Transform parent)
    {
        m_cTransform.parent = parent;
    }

    public void PlayAnimation(string name, TDAnimationMode mode, float speed)
    {
        foreach (ITDMovieClip mc in m_lstMovieClip)
        {
            mc.Play(name, mode, speed);
        }
    }

    public void Update()
    {
        foreach (ITDMovieClip mc in m_lstMovieClip)
        {
            mc.Update();
        }
    }

    /// <summary>
    /// True while at least one clip is still playing; with no clips it is false.
    /// </summary>
    public bool IsPlay()
    {
        foreach (ITDMovieClip mc in m_lstMovieClip)
        {
            if (mc.IsPlay())
                return true;
        }
        return false;
    }

    public bool IsPlay(string aniName)
    {
        foreach (ITDMovieClip mc in m_lstMovieClip)
        {
            if (mc.IsPlay(aniName))
                return true;
        }
        return false;
    }

    public void SetAlpha(float alpha)
    {
        foreach (ITDMovieClip mc in m_lstMovieClip)
        {
            mc.SetAlpha(alpha);
        }
    }

    /// <summary>
    /// Lowers the count by num and destroys clips from the back down to it; returns what is left.
    /// </summary>
    public int RemoveMovieClipNum(int num)
    {
        RemoveMovieClipNumEx(num);
        // Destroys clips from the end until the list is no longer than the count. Example: with 10
        // clips, a count of 10 and num 3, the count becomes 7 and clips 9, 8 and 7 are destroyed.
        // If AddMovieClipNum raised the count past the list, nothing is destroyed and no clip is
        // added.
        while (m_lstMovieClip.Count > m_iMovieClipNum)
        {
            int iLast = m_lstMovieClip.Count - 1;
            m_lstMovieClip[iLast].Destroy();
            m_lstMovieClip.RemoveAt(iLast);
        }
        return m_iMovieClipNum;
    }

    public int RemoveMovieClipNumEx(int num)
    {
        // Clamped at zero, so removing more clips than are left gives 0 rather than a negative
        // count; a negative num raises the count.
        m_iMovieClipNum = Mathf.Max(0, m_iMovieClipNum - num);
        return m_iMovieClipNum;
    }

    public int AddMovieClipNum(int num)
    {
        m_iMovieClipNum += num;
        return m_iMovieClipNum;
    }

    public int GetMovieClipNum()
    {
        return m_iMovieClipNum;
    }

    public void Destory()
    {
        foreach (ITDMovieClip mc in m_lstMovieClip)
        {
            mc.Destroy();
        }
        m_lstMovieClip.Clear();
        m_iMovieClipNum = 0;
        GameObject.Destroy(m_cGameObject);
    }
}
