// Stand-in replacement of the NGUI library (2.x API, global namespace): NGUITools, the helpers
// that make widgets and children, and NGUIDebug.
using UnityEngine;

public static class NGUITools
{
    /// <summary>The colour written as six hex digits (rrggbb) at offset; opaque.</summary>
    public static Color ParseColor(string text, int offset)
    {
        int r = (HexToDecimal(text[offset]) << 4) | HexToDecimal(text[offset + 1]);
        int g = (HexToDecimal(text[offset + 2]) << 4) | HexToDecimal(text[offset + 3]);
        int b = (HexToDecimal(text[offset + 4]) << 4) | HexToDecimal(text[offset + 5]);
        return new Color(r / 255f, g / 255f, b / 255f, 1f);
    }

    public static int HexToDecimal(char ch)
    {
        if (ch >= '0' && ch <= '9') return ch - '0';
        if (ch >= 'a' && ch <= 'f') return ch - 'a' + 10;
        if (ch >= 'A' && ch <= 'F') return ch - 'A' + 10;
        return 0xF;
    }

    /// <summary>Tells the widgets below the object that they changed.</summary>
    public static void MarkParentAsChanged(GameObject go)
    {
        if (go == null)
            return;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
            w.MarkAsChanged();
    }

    /// <summary>A new child object at the parent's origin, on the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>A new child object carrying a new T, named after T ("UILabel" gives "Label").</summary>
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = AddChild(parent);
        go.name = GetName<T>();
        return go.AddComponent<T>();
    }

    public static string GetName<T>() where T : Component
    {
        string s = typeof(T).Name;
        return s.StartsWith("UI") ? s.Substring(2) : s;
    }

    /// <summary>A new sprite child of the atlas, drawn above the other widgets of the parent.</summary>
    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
    {
        UISprite sprite = AddChild<UISprite>(go);
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        sprite.depth = CalculateNextDepth(go);
        return sprite;
    }

    public static int CalculateNextDepth(GameObject go)
    {
        int depth = -1;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
            depth = Mathf.Max(depth, w.depth);
        return depth + 1;
    }

    /// <summary>Gives the object a box collider (enabled) so that touches reach it.</summary>
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        if (go == null)
            return null;
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null)
            box = go.AddComponent<BoxCollider>();
        box.enabled = true;
        UIWidget w = go.GetComponent<UIWidget>();
        if (w != null)
        {
            Vector2 size = w.relativeSize;
            box.size = new Vector3(size.x, size.y, 0f);
        }
        return box;
    }

    public static void MakePixelPerfect(Transform t)
    {
        if (t == null)
            return;
        foreach (UIWidget w in t.gameObject.GetComponentsInChildren<UIWidget>(true))
            w.MakePixelPerfect();
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null)
            go.SetActiveRecursively(state);
    }

    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }
}

public static class NGUIDebug
{
    public static void Log(string text)
    {
        Debug.Log(text);
    }
}
