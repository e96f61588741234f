// Stand-in replacement of the NGUI library (2.x API, global namespace): UICamera, which delivers
// touches to the object under them as NGUI does, by SendMessage to that object:
//   press   "OnPress"(true) to the touched object; the selected object, if another, gets
//           "OnSelect"(false) and is no longer selected;
//   move    "OnDrag"(delta) to the pressed object;
//   release "OnPress"(false) to the pressed object; then, released over the same object, it
//           becomes the selected one ("OnSelect"(true)) and gets "OnClick" unless the touch moved
//           40 pixels or more; released over another object, that object gets "OnDrop"(pressed).
//   typing  "OnInput"(text) to the selected object, one character at a time.
// Nothing is drawn and there is no geometry: the entry points below (which the Host and the tests
// call) name the object that the touch is on. A touch reaches an object only as NGUI's raycast
// would: when it is active in the hierarchy and has an enabled collider. Input.mousePosition is set
// to where the touch is (the object's world position, plus the drag), and Raycast answers with the
// object that the last touch was over, whatever position it is asked about.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public Camera pressedCam;
        public GameObject current;
        public GameObject pressed;
        public float clickTime;
        public bool touchBegan = true;
        public bool pressStarted;
        public bool dragStarted;
    }

    /// <summary>How far (pixels) a touch may move and still click, as NGUI's default.</summary>
    public float touchClickThreshold = 40f;

    /// <summary>The touch being delivered, while its messages are sent; null between touches.</summary>
    public static MouseOrTouch currentTouch;
    public static int currentTouchID = -1;
    /// <summary>The UICamera that delivers the current messages.</summary>
    public static UICamera current;
    public static RaycastHit lastHit;
    public static Vector2 lastTouchPosition = Vector2.zero;
    /// <summary>The object that the last touch was over.</summary>
    public static GameObject hoveredObject;

    private static GameObject mSel;
    private static Camera mCurrentCamera;

    public Camera cachedCamera
    {
        get { return GetComponent<Camera>(); }
    }

    /// <summary>The camera of the first UICamera in the scene, else Camera.main.</summary>
    public static Camera mainCamera
    {
        get
        {
            UICamera uc = FindUICamera();
            Camera cam = uc != null ? uc.GetComponent<Camera>() : null;
            return cam != null ? cam : Camera.main;
        }
    }

    /// <summary>The camera of the current touch; the main camera when none was set.</summary>
    public static Camera currentCamera
    {
        get { return mCurrentCamera != null ? mCurrentCamera : mainCamera; }
        set { mCurrentCamera = value; }
    }

    /// <summary>The selected object (an input field being typed in, the last clicked button).
    /// Changing it sends "OnSelect"(false) to the old one and "OnSelect"(true) to the new one.</summary>
    public static GameObject selectedObject
    {
        get { return mSel; }
        set
        {
            if (mSel == value)
                return;
            GameObject old = mSel;
            mSel = null;
            if (old != null)
                Notify(old, "OnSelect", false);
            mSel = value;
            if (value != null)
                Notify(value, "OnSelect", true);
        }
    }

    private static UICamera FindUICamera()
    {
        return (UICamera)Object.FindObjectOfType(typeof(UICamera));
    }

    /// <summary>Sends a message to an active object, as NGUI's notifications are sent.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null && go.activeInHierarchy)
            go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    private static Collider EnabledCollider(GameObject go)
    {
        if (go == null || !go.activeInHierarchy)
            return null;
        foreach (Collider c in go.GetComponents<Collider>())
        {
            if (c.enabled)
                return c;
        }
        return null;
    }

    /// <summary>Whether a touch can reach the object: active in the hierarchy, with an enabled collider.</summary>
    public static bool IsHittable(GameObject go)
    {
        return EnabledCollider(go) != null;
    }

    /// <summary>The object that the last touch was over, when a touch can still reach it.</summary>
    public static bool Raycast(Vector3 inPos, ref RaycastHit hit)
    {
        Collider c = EnabledCollider(hoveredObject);
        if (c == null)
            return false;
        hit = new RaycastHit();
        hit.collider = c;
        hit.point = hoveredObject.transform.position;
        lastHit = hit;
        return true;
    }

    /// <summary>Raycast, in the `out` form that some callers use.</summary>
    public static bool Raycast(Vector3 inPos, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
    {
        hit = new RaycastHit();
        return Raycast(inPos, ref hit);
    }

    // ---- Entry points: a touch on a named object ----

    /// <summary>A tap on the object: OnPress(true), OnPress(false), OnSelect(true), OnClick.
    /// False, and nothing delivered, when a touch cannot reach the object.</summary>
    public static bool Click(GameObject go)
    {
        if (!IsHittable(go))
            return false;
        MouseOrTouch touch = Press(go);
        Release(touch, go);
        return true;
    }

    /// <summary>A touch that presses the object, moves by delta (OnDrag) and is released over it
    /// (a click as well when delta is under 40 pixels).</summary>
    public static bool Drag(GameObject go, Vector2 delta)
    {
        if (!IsHittable(go))
            return false;
        MouseOrTouch touch = Press(go);
        Move(touch, delta, go);
        Release(touch, go);
        return true;
    }

    /// <summary>A touch that presses the object, drags it to the target in two OnDrag steps (the
    /// touch is over the target at the second) and is released there: OnDrop(go) to the target.</summary>
    public static bool DragTo(GameObject go, GameObject target)
    {
        if (!IsHittable(go) || !IsHittable(target) || go == target)
            return false;
        Vector3 d = target.transform.position - go.transform.position;
        Vector2 half = new Vector2(d.x, d.y) * 0.5f;
        MouseOrTouch touch = Press(go);
        Move(touch, half, go);
        if (touch.pressed != null && IsHittable(target))
            Move(touch, half, target);
        Release(touch, IsHittable(target) ? target : go);
        return true;
    }

    /// <summary>A tap on the object (which selects it), then the text typed into the selected
    /// object one character at a time ("OnInput"); '\n' is Enter, '\b' erases.</summary>
    public static bool Input(GameObject go, string text)
    {
        if (!Click(go))
            return false;
        foreach (char c in text ?? "")
        {
            if (mSel == null)
                break;
            Notify(mSel, "OnInput", c.ToString());
        }
        return true;
    }

    // ---- One touch, as NGUI processes it ----

    // The touch is over the object, at the position given.
    private static void Over(MouseOrTouch touch, GameObject go, Vector2 pos)
    {
        touch.current = go;
        touch.pos = pos;
        hoveredObject = go;
        lastTouchPosition = pos;
        UnityEngine.Input.mousePosition = new Vector3(pos.x, pos.y, 0f);
        lastHit = new RaycastHit();
        lastHit.collider = EnabledCollider(go);
        lastHit.point = go.transform.position;
    }

    private static Vector2 PositionOf(GameObject go)
    {
        Vector3 p = go.transform.position;
        return new Vector2(p.x, p.y);
    }

    private static MouseOrTouch Press(GameObject go)
    {
        current = FindUICamera();
        currentCamera = mainCamera;
        currentTouchID = 0;
        MouseOrTouch touch = new MouseOrTouch();
        currentTouch = touch;
        Over(touch, go, PositionOf(go));
        touch.pressed = go;
        touch.pressedCam = currentCamera;
        touch.pressStarted = true;
        touch.clickTime = Time.realtimeSinceStartup;
        Notify(go, "OnPress", true);
        // Pressing another object clears the selection.
        if (mSel != null && mSel != go)
        {
            GameObject old = mSel;
            mSel = null;
            Notify(old, "OnSelect", false);
        }
        currentTouch = null;
        return touch;
    }

    // The touch moves by delta and is then over the object `over` (on the pressed object, at the
    // press position plus the moves; on another object, at that object).
    private static void Move(MouseOrTouch touch, Vector2 delta, GameObject over)
    {
        currentTouch = touch;
        Vector2 start = touch.pressed != null ? PositionOf(touch.pressed) : touch.pos;
        touch.delta = delta;
        touch.totalDelta = touch.totalDelta + delta;
        touch.dragStarted = true;
        Over(touch, over, over == touch.pressed ? start + touch.totalDelta : PositionOf(over));
        Notify(touch.pressed, "OnDrag", delta);
        currentTouch = null;
    }

    private static void Release(MouseOrTouch touch, GameObject over)
    {
        currentTouch = touch;
        touch.delta = Vector2.zero;
        GameObject pressed = touch.pressed;
        Notify(pressed, "OnPress", false);
        if (pressed != null && pressed == over)
        {
            if (mSel != pressed)
                selectedObject = pressed;
            UICamera cam = current != null ? current : FindUICamera();
            float threshold = cam != null ? cam.touchClickThreshold : 40f;
            if (touch.totalDelta.magnitude < threshold && pressed != null)
                Notify(pressed, "OnClick", null);
        }
        else if (over != null)
        {
            Notify(over, "OnDrop", pressed);
        }
        touch.pressed = null;
        currentTouch = null;
        currentTouchID = -1;
    }
}
