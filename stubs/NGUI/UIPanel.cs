// Stand-in replacement of the NGUI library (2.x API, global namespace): UIPanel, UIRoot, UIAnchor,
// UIDraggablePanel, SpringPanel and IgnoreTimeScale. No drawing and no layout: they keep the values
// that the game sets and reads (alpha, clip range, the root's height, anchor offsets) and move
// transforms where the game asks them to.
using UnityEngine;

public class IgnoreTimeScale : MonoBehaviour
{
    /// <summary>The frame's time step, whatever Time.timeScale is.</summary>
    public float realTimeDelta
    {
        get { return Time.deltaTime; }
    }
}

public class UIPanel : MonoBehaviour
{
    public enum Clipping
    {
        None,
        HardClip,
        AlphaClip,
        SoftClip
    }

    public Clipping clipping = Clipping.None;
    public Vector2 clipSoftness = new Vector2(40f, 40f);

    private float mAlpha = 1f;
    private Vector4 mClipRange = Vector4.zero;

    public float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    /// <summary>The clipped area: x, y its centre, z, w its width and height.</summary>
    public Vector4 clipRange
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

}

public class UIRoot : MonoBehaviour
{
    /// <summary>When set, the virtual height follows the screen; else it is manualHeight.</summary>
    public bool automatic;
    public int manualHeight = 480;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;

    public int activeHeight
    {
        get
        {
            int height = Mathf.Max(2, Screen.height);
            if (!automatic)
                return manualHeight;
            if (height < minimumHeight)
                return minimumHeight;
            if (height > maximumHeight)
                return maximumHeight;
            return height;
        }
    }

    /// <summary>Virtual pixels per screen pixel: activeHeight over the screen's height.</summary>
    public float pixelSizeAdjustment
    {
        get { return (float)activeHeight / Mathf.Max(2, Screen.height); }
    }
}

public class UIAnchor : MonoBehaviour
{
    public enum Side
    {
        BottomLeft,
        Left,
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        Center
    }

    public Camera uiCamera;
    public Side side = Side.Center;
    public bool halfPixelOffset = true;
    /// <summary>The offset from the anchored side, as a fraction of the screen.</summary>
    public Vector2 relativeOffset = Vector2.zero;
}

public class UIDraggablePanel : IgnoreTimeScale
{
    public enum DragEffect
    {
        None,
        Momentum,
        MomentumAndSpring
    }

    public bool restrictWithinPanel = true;
    public bool disableDragIfFits;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public Vector3 scale = Vector3.one;
    public Vector2 relativePositionOnReset = Vector2.zero;

    // How far the content has been scrolled by MoveRelative since the start.
    private Vector3 mScrolled = Vector3.zero;

    private UIPanel Panel
    {
        get { return GetComponent<UIPanel>(); }
    }

    /// <summary>Scrolls: the panel moves by the amount and its clip range the other way, as NGUI does.</summary>
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition = transform.localPosition + relative;
        mScrolled = mScrolled + relative;
        UIPanel panel = Panel;
        if (panel != null)
        {
            Vector4 cr = panel.clipRange;
            cr.x -= relative.x;
            cr.y -= relative.y;
            panel.clipRange = cr;
        }
    }

    /// <summary>Scrolls by an amount given in world units (the same as local ones here).</summary>
    public void MoveAbsolute(Vector3 absolute)
    {
        MoveRelative(transform.InverseTransformPoint(absolute) - transform.InverseTransformPoint(Vector3.zero));
    }

    /// <summary>Back to the start: the scrolling done by MoveRelative is undone.</summary>
    public void ResetPosition()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null)
            sp.enabled = false;
        if (mScrolled != Vector3.zero)
            MoveRelative(-mScrolled);
        mScrolled = Vector3.zero;
    }

    /// <summary>Without content bounds there is nothing to pull back: false, nothing moved.</summary>
    public bool RestrictWithinBounds(bool instant)
    {
        return false;
    }

}

public class SpringPanel : IgnoreTimeScale
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    private bool mBegun;

    /// <summary>Moves the panel of the object to the position (at the next frame).</summary>
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null)
            sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.mBegun = true;
        sp.enabled = true;
        return sp;
    }

    // Moves only once begun: a spring that a view carries stays still.
    private void Update()
    {
        if (!mBegun)
            return;
        mBegun = false;
        Vector3 offset = target - transform.localPosition;
        UIDraggablePanel drag = GetComponent<UIDraggablePanel>();
        if (drag != null)
            drag.MoveRelative(offset);
        else
            transform.localPosition = target;
        enabled = false;
        if (onFinished != null)
            onFinished();
    }
}
