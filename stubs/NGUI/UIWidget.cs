// Stand-in replacement of the NGUI library (2.x API, global namespace): the widgets UIWidget,
// UILabel, UISprite, UISlicedSprite and UITexture. Nothing is drawn: a widget keeps its values
// (text, sprite name, colour, ...) and reports them back.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }

    protected Color mColor = Color.white;
    protected Pivot mPivot = Pivot.Center;
    protected int mDepth;
    protected bool mChanged = true;

    public Color color
    {
        get { return mColor; }
        set
        {
            if (mColor != value)
            {
                mColor = value;
                mChanged = true;
            }
        }
    }

    public float alpha
    {
        get { return mColor.a; }
        set
        {
            Color c = mColor;
            c.a = value;
            color = c;
        }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set
        {
            if (mPivot != value)
            {
                mPivot = value;
                mChanged = true;
            }
        }
    }

    public int depth
    {
        get { return mDepth; }
        set
        {
            if (mDepth != value)
            {
                mDepth = value;
                mChanged = true;
            }
        }
    }

    public virtual Texture mainTexture
    {
        get { return null; }
        set { }
    }

    /// <summary>The printed size in local units (1 = the widget's scale); 1 x 1 for a plain widget.</summary>
    public virtual Vector2 relativeSize
    {
        get { return Vector2.one; }
    }

    public void MarkAsChanged()
    {
        mChanged = true;
    }

    /// <summary>Nothing is drawn, so only the position is rounded to whole pixels.</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        transform.localPosition = pos;
    }
}

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Shadow,
        Outline
    }

    private string mText = "";
    private UIFont mFont;
    private int mLineWidth;
    private bool mMultiline = true;
    private bool mEncoding = true;
    private bool mPassword;

    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public UIFont.SymbolStyle symbolStyle = UIFont.SymbolStyle.Uncolored;
    public bool showLastPasswordChar;

    /// <summary>The text as set; never null.</summary>
    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; mChanged = true; }
    }

    /// <summary>The label's font; UIFont.Default when none was given.</summary>
    public UIFont font
    {
        get { return mFont != null ? mFont : UIFont.Default; }
        set { mFont = value; mChanged = true; }
    }

    /// <summary>The width in pixels past which lines wrap; 0 = no wrapping.</summary>
    public int lineWidth
    {
        get { return mLineWidth; }
        set { mLineWidth = value; mChanged = true; }
    }

    public bool multiLine
    {
        get { return mMultiline; }
        set { mMultiline = value; mChanged = true; }
    }

    /// <summary>Whether [rrggbb] and [-] colour tags in the text are read as colours (they print nothing).</summary>
    public bool supportEncoding
    {
        get { return mEncoding; }
        set { mEncoding = value; mChanged = true; }
    }

    public bool password
    {
        get { return mPassword; }
        set { mPassword = value; mChanged = true; }
    }

    /// <summary>
    /// The text as it would print: wrapped at lineWidth (pixels, divided by the label's scale as in
    /// NGUI), on one line when multiLine is off, starred when it is a password.
    /// </summary>
    public string processedText
    {
        get
        {
            string t = mText;
            float scale = Mathf.Abs(transform.localScale.x);
            if (mLineWidth > 0)
                t = UIFont.WrapText(t, mLineWidth / (scale > 0f ? scale : 1f), mMultiline, mEncoding);
            else if (!mMultiline)
                t = t.Replace("\n", " ");
            if (mPassword)
            {
                string stars = new string('*', t.Length);
                if (showLastPasswordChar && t.Length > 0)
                    stars = stars.Substring(1) + t[t.Length - 1];
                t = stars;
            }
            return t;
        }
    }

    /// <summary>
    /// The printed size in font-size units: x the widest line (a CJK character is 1, other
    /// characters 1/2), y the number of lines; 1 x 1 for an empty text.
    /// </summary>
    public override Vector2 relativeSize
    {
        get
        {
            string t = processedText;
            if (t.Length == 0)
                return Vector2.one;
            Vector2 size = UIFont.PrintedSize(t, mEncoding);
            size.x = Mathf.Max(size.x, 1f);
            return size;
        }
    }

    /// <summary>As NGUI: the label's scale becomes its font size in pixels.</summary>
    public override void MakePixelPerfect()
    {
        int size = font.size;
        Vector3 scale = transform.localScale;
        scale.x = size;
        scale.y = size;
        scale.z = 1f;
        transform.localScale = scale;
        base.MakePixelPerfect();
    }
}

public class UISprite : UIWidget
{
    private UIAtlas mAtlas;
    private string mSpriteName = "";

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; mChanged = true; }
    }

    /// <summary>The sprite's name as set (kept whether or not the atlas holds it); never null.</summary>
    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value ?? ""; mChanged = true; }
    }

    /// <summary>The atlas entry of the sprite, or null when there is no atlas or it lacks the name.</summary>
    public UIAtlas.Sprite sprite
    {
        get { return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null; }
    }
}

public class UISlicedSprite : UISprite
{
}

public class UITexture : UIWidget
{
    private Texture mTexture;

    public override Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; mChanged = true; }
    }

    /// <summary>As NGUI: the scale becomes the texture's size in pixels, when it has one.</summary>
    public override void MakePixelPerfect()
    {
        if (mTexture != null && mTexture.width > 0 && mTexture.height > 0)
            transform.localScale = new Vector3(mTexture.width, mTexture.height, 1f);
        base.MakePixelPerfect();
    }
}
