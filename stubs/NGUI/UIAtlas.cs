// Stand-in replacement of the NGUI library (2.x API, global namespace): UIAtlas and UIFont, with
// the BMFont glyph lookup. No textures: an atlas is a list of sprite names; a font measures text
// with a CJK character 1 font size wide and any other character half of it.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    [System.Serializable]
    public class Sprite
    {
        public string name = "Unity Bug";
    }

    private List<Sprite> mSprites = new List<Sprite>();

    /// <summary>
    /// The atlas's sprites. An atlas that a view loads (a `.prefab` file can name no values) takes
    /// them from its child objects that carry no component: one sprite per such child, named as
    /// the child, in the file's order.
    /// </summary>
    public List<Sprite> spriteList
    {
        get
        {
            if (mSprites.Count == 0)
            {
                foreach (Transform child in transform)
                {
                    if (child.gameObject.GetComponents<Component>().Length == 1)
                    {
                        Sprite s = new Sprite();
                        s.name = child.name;
                        mSprites.Add(s);
                    }
                }
            }
            return mSprites;
        }
        set { mSprites = value ?? new List<Sprite>(); }
    }

    public Sprite GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name))
            return null;
        foreach (Sprite s in spriteList)
        {
            if (s.name == name)
                return s;
        }
        return null;
    }

    public List<string> GetListOfSprites()
    {
        List<string> names = new List<string>();
        foreach (Sprite s in spriteList)
            names.Add(s.name);
        return names;
    }
}

public class BMGlyph
{
    public int index;
    public int advance;
}

/// <summary>The font's glyph table: every printable character has a glyph.</summary>
public class BMFont
{
    public int charSize = UIFont.DefaultSize;

    public BMGlyph GetGlyph(int index)
    {
        if (index < ' ' || index == 0x7f || (index >= 0xd800 && index <= 0xdfff) || index > 0xffff)
            return null;
        BMGlyph g = new BMGlyph();
        g.index = index;
        g.advance = Mathf.RoundToInt(UIFont.CharWidth((char)index) * charSize);
        return g;
    }
}

public class UIFont : MonoBehaviour
{
    public enum SymbolStyle
    {
        None,
        Uncolored,
        Colored
    }

    public const int DefaultSize = 20;

    private static UIFont s_cDefault;

    /// <summary>The font of a label that was given none (a view's labels name no font).</summary>
    public static UIFont Default
    {
        get
        {
            if (s_cDefault == null)
                s_cDefault = new GameObject("Default Font", false).AddComponent<UIFont>();
            return s_cDefault;
        }
    }

    private BMFont mFont = new BMFont();

    public BMFont bmFont
    {
        get { return mFont; }
        set { mFont = value ?? new BMFont(); }
    }

    /// <summary>The line height in pixels.</summary>
    public int size
    {
        get { return mFont.charSize; }
        set { mFont.charSize = value; }
    }

    /// <summary>
    /// The size of the text as printed, in font-size units (multiply by the label's scale for
    /// pixels): x the widest line, y the number of lines.
    /// </summary>
    public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbolStyle)
    {
        if (string.IsNullOrEmpty(text))
            return Vector2.zero;
        return PrintedSize(text, encoding);
    }

    // The measuring rules, shared with UILabel.

    internal static float CharWidth(char c)
    {
        if (c < ' ')
            return 0f;
        return c >= 0x2e80 ? 1f : 0.5f;
    }

    /// <summary>The length of a colour tag ([rrggbb] or [-]) at i, or 0.</summary>
    internal static int TagLength(string text, int i, bool encoding)
    {
        if (!encoding || text[i] != '[')
            return 0;
        if (i + 2 < text.Length && text[i + 1] == '-' && text[i + 2] == ']')
            return 3;
        if (i + 7 < text.Length && text[i + 7] == ']')
        {
            for (int k = 1; k <= 6; k++)
            {
                if (!System.Uri.IsHexDigit(text[i + k]))
                    return 0;
            }
            return 8;
        }
        return 0;
    }

    internal static float LineWidth(string line, bool encoding)
    {
        float w = 0f;
        for (int i = 0; i < line.Length; i++)
        {
            int tag = TagLength(line, i, encoding);
            if (tag > 0)
            {
                i += tag - 1;
                continue;
            }
            w += CharWidth(line[i]);
        }
        return w;
    }

    internal static Vector2 PrintedSize(string text, bool encoding)
    {
        string[] lines = text.Split('\n');
        float x = 0f;
        foreach (string line in lines)
            x = Mathf.Max(x, LineWidth(line, encoding));
        return new Vector2(x, lines.Length);
    }

    /// <summary>
    /// Breaks lines wider than maxWidth (font-size units), at the last space of the line where
    /// there is one, else before the character that does not fit. Without multiline only the
    /// first line is kept.
    /// </summary>
    internal static string WrapText(string text, float maxWidth, bool multiline, bool encoding)
    {
        StringBuilder result = new StringBuilder();
        string[] lines = text.Split('\n');
        for (int li = 0; li < lines.Length; li++)
        {
            if (li > 0)
            {
                if (!multiline)
                    break;
                result.Append('\n');
            }
            string line = lines[li];
            StringBuilder cur = new StringBuilder();
            float width = 0f;
            int lastSpace = -1;
            for (int i = 0; i < line.Length; i++)
            {
                int tag = TagLength(line, i, encoding);
                if (tag > 0)
                {
                    cur.Append(line, i, tag);
                    i += tag - 1;
                    continue;
                }
                char c = line[i];
                float cw = CharWidth(c);
                if (width + cw > maxWidth && width > 0f && c != ' ')
                {
                    string rest = "";
                    if (lastSpace >= 0)
                    {
                        rest = cur.ToString(lastSpace + 1, cur.Length - lastSpace - 1);
                        cur.Length = lastSpace;
                    }
                    result.Append(cur.ToString());
                    if (!multiline)
                        return result.ToString();
                    result.Append('\n');
                    cur.Length = 0;
                    cur.Append(rest);
                    width = LineWidth(rest, encoding);
                    lastSpace = -1;
                }
                if (c == ' ')
                    lastSpace = cur.Length;
                cur.Append(c);
                width += cw;
            }
            result.Append(cur.ToString());
        }
        return result.ToString();
    }
}
