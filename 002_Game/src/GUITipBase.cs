/*
 * Base class for item tooltips that builds its content row by row on a shared prefab. CreateGUI
 * loads the prefab and the row resources once and hooks closing to both the Close button and the
 * panel itself. AddLabel, AddLine, AddStar, AddButton and AddSpaceLine each place content at the
 * vertical cursor m_fLineY and then move it down. A subclass therefore calls CreateGUI first, then
 * adds rows in display order, then calls Show. Hiden destroys every row, resets the cursor and
 * moves the panel off screen.
 */
using UnityEngine;
using Game.Base;

// TIPS基类
public class GUITipBase : GUIBase
{
    #region 常量定义
    /// <summary>
    /// The value is negative because NGUI local y decreases downward, so each step moves the cursor
    /// one row lower.
    /// </summary>
    private const float LINE_HEIGHT = -22.0f;                                                           // 分行高度
    /// <summary>
    /// Labels wrap at this width. The divider is also scaled to it, and button x positions are
    /// derived from it.
    /// </summary>
    private const int   LINE_WIDTH  = 220;                                                              // 分行宽度
    /// <summary>
    /// The horizontal step between stars; AddStar starts a new row after five of them.
    /// </summary>
    private const int   STAR_W      = 30;
    private const string RES_MAIN = "GUITips/TipBase";                                                  // TIPS界面
    private const string RES_LABEL_FONT = "Fonts/Black/black16";                                        // 文字字体
    private const string RES_BTN_GREEN = "GUITips/TipBtnGreen";                                         // 绿色按钮
    private const string RES_BTN_RED = "GUITips/TipBtnRed";                                             // 红色按钮
    private const string RES_LINE = "GUITips/TipLine";                                                  // 线条
    private const string RES_STAR = "GUITips/TipStar";                                                  // 星星

    private const string GUI_BTN_CLOSE = "Buttons/Close";                                               // 关闭按钮
    private const string GUI_OBJ_PARENT = "Parent";                                                     // 每行父节点
    private const string GUI_SPRITE_BACKGROUND = "BackGround";                                          // 背景板
    #endregion 

    #region 变量定义
    private UnityEngine.GameObject m_cResBtnGreed;                                                      // 绿色按钮
    private UnityEngine.GameObject m_cResBtnRed;                                                        // 红色按钮
    private UnityEngine.GameObject m_cResLine;                                                          // 线条
    private UIFont m_cResFont;                                                                          // 加载的字体
    private UnityEngine.GameObject m_cResStar;                                                          // 星星

    private UnityEngine.GameObject m_cParent;                                                           // 父节点
    private UnityEngine.GameObject m_cBackGround;                                                       // 背景板
       

    /// <summary>
    /// The layout cursor shared by all Add methods. It starts at 0 at the top of the panel, only
    /// ever decreases, and Hiden sets it back to 0.
    /// </summary>
    private float m_fLineY = 0f;
    private Color32 m_cTitleColor = new Color32(209, 188, 156, 255);
    private Color32 m_cTitleOutlineColor = new Color32(124, 92, 69, 255);
    private Color32 m_cContainColor = new Color32(202, 199, 178, 255);
    private Color32 m_cContainOutlineColor = new Color32(86, 76, 76, 255);
    #endregion

    #region 公有函数
    /// <summary>
    /// Every tooltip subclass gets the same GUI id.
    /// </summary>
    public GUITipBase(GUIManager guiMgr) : base(guiMgr) { m_iID = GUI_DEFINE.GUI_TIP; }

    public override void Initialize(){}
    
    /// <summary>
    /// 创建UI
    /// </summary>
    protected virtual bool CreateGUI()
    {
        // The prefab and resources are built only on the first call. Later calls return true at
        // once, so every subclass Show can call this unconditionally.
        if (m_cGUIObject == null)
        {
            UnityEngine.GameObject UIRoot = UnityEngine.GameObject.Find("ROOT/Anchor_Center");
            m_cGUIObject = GameObject.Instantiate(UnityEngine.Resources.Load(RES_MAIN)) as UnityEngine.GameObject;
            SetParent(UIRoot.transform);

            // 加载资源
            m_cResBtnGreed = UnityEngine.Resources.Load(RES_BTN_GREEN) as UnityEngine.GameObject;
            m_cResBtnRed = UnityEngine.Resources.Load(RES_BTN_RED) as UnityEngine.GameObject;
            m_cResLine = UnityEngine.Resources.Load(RES_LINE) as UnityEngine.GameObject;
            m_cResFont = UnityEngine.Resources.Load(RES_LABEL_FONT, typeof(UIFont)) as UIFont;
            m_cResStar = UnityEngine.Resources.Load(RES_STAR) as UnityEngine.GameObject;

            // A missing font is only logged, and building carries on; labels are then created
            // without a font assigned.
            if (m_cResFont == null)
            {
                GameLog.LogError("error  font");
            }

            // 加入操作
            m_cParent = m_cGUIObject.transform.Find(GUI_OBJ_PARENT).gameObject;
            UnityEngine.GameObject ObjClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
            m_cBackGround = m_cGUIObject.transform.Find(GUI_SPRITE_BACKGROUND).gameObject;
            GUIComponentEvent compoent = ObjClose.AddComponent<GUIComponentEvent>();
            compoent.AddIntputDelegate(OnClose);

            // 关闭TIPS
            compoent = m_cGUIObject.AddComponent<GUIComponentEvent>();
            compoent.AddIntputDelegate(OnClose);
        }
        return true;
    }

    /// <summary>
    /// 增加一行空格
    /// </summary>
    protected void AddSpaceLine()
    {
        m_fLineY += LINE_HEIGHT;
    }

    /// <summary>
    /// 增加一行文字
    /// </summary>
    protected UILabel AddLabel(string title, string contain)
    {
        // If CreateGUI has not run, no row is added, the cursor does not move, and the method
        // returns null.
        if (m_cParent == null)
        {
            return null;
        }

        UILabel title2 = NGUITools.AddChild<UILabel>(m_cParent);
        title2.effectStyle = UILabel.Effect.Outline;
        title2.effectColor = m_cTitleOutlineColor;
        title2.color = m_cTitleColor;
        title2.font = m_cResFont;
        title2.lineWidth = LINE_WIDTH;
        title2.text = title;
        title2.pivot = UIWidget.Pivot.TopLeft;
        title2.multiLine = true;
        title2.MakePixelPerfect();
        title2.transform.localPosition = new Vector3(0, m_fLineY, 0);

        UILabel contain2 = NGUITools.AddChild<UILabel>(m_cParent);
        contain2.effectStyle = UILabel.Effect.Outline;
        contain2.effectColor = m_cContainOutlineColor;
        contain2.color = m_cContainColor;
        contain2.font = m_cResFont;
        contain2.lineWidth = LINE_WIDTH;

        // The content label starts at the same x as the title, so it is indented with two spaces
        // per title character to begin after the title text. For example, the 3-character title
        // "类别：" gives 6 spaces.
        string space = string.Empty;
        for (int i = 0; i < title.Length; ++i)
        {
            space += "  ";
        }

        contain2.text = space + contain;
         
        contain2.pivot = UIWidget.Pivot.TopLeft;
        contain2.multiLine = true;
        contain2.MakePixelPerfect();
        contain2.transform.localPosition = new Vector3(0, m_fLineY, 0);

        string text = title2.processedText;
        // Only the title label's wrapped height decides how far the cursor moves, and a fractional
        // height rounds up. For example, a relativeSize.y of 2.3 counts as 3 rows, so the cursor
        // moves by 3 × -22 = -66.
        int row = Mathf.CeilToInt(title2.relativeSize.y);
        m_fLineY += LINE_HEIGHT * row;

        return title2;
    }

    /// <summary>
    /// 增加一行星星
    /// </summary>
    protected void AddStar(int yellowStar, int halfStar, int grayStar)
    {
        // This x offset is shared by all three loops, so yellow, half and gray stars continue
        // along the same row in that order.
        int num = 0;
        for (int i = 0; i < yellowStar; ++i)
        {
            GameObject star = GameObject.Instantiate(m_cResStar) as GameObject;
            star.transform.parent = m_cParent.transform;
            // Stars sit 6 units below the cursor (-11 + 5).
            star.transform.localPosition = new Vector3(num, m_fLineY + -11 + 5, 0);
            UISprite sprite = star.GetComponent<UISprite>();
            sprite.spriteName = "Star";
            sprite.MakePixelPerfect(); // 先变成原始大小

            num += STAR_W;
            // The offsets run 0, 30, 60, 90, 120. After the fifth star num becomes 150, which is
            // over 120, so the row wraps and the cursor moves down. A final partial row does not
            // move the cursor.
            if (num > STAR_W * 4)
            {
                num = 0;
                m_fLineY += LINE_HEIGHT;
            }
        }

        for (int i = 0; i < halfStar; ++i)
        {
            GameObject star = GameObject.Instantiate(m_cResStar) as GameObject;
            star.transform.parent = m_cParent.transform;
            star.transform.localPosition = new Vector3(num, m_fLineY + -11 + 5, 0);
            UISprite sprite = star.GetComponent<UISprite>();
            sprite.spriteName = "Star2_hei";
            sprite.MakePixelPerfect(); // 先变成原始大小

            num += STAR_W;
            if (num > STAR_W * 4)
            {
                num = 0;
                m_fLineY += LINE_HEIGHT;
            }
        }

        for (int i = 0; i < grayStar; ++i)
        {
            GameObject star = GameObject.Instantiate(m_cResStar) as GameObject;
            star.transform.parent = m_cParent.transform;
            star.transform.localPosition = new Vector3(num, m_fLineY + -11 + 5, 0);
            UISprite sprite = star.GetComponent<UISprite>();
            sprite.spriteName = "Star_hei";
            sprite.MakePixelPerfect(); // 先变成原始大小

            num += STAR_W;
            if (num > STAR_W * 4)
            {
                num = 0;
                m_fLineY += LINE_HEIGHT;
            }
        }
    }

    /// <summary>
    /// 增加一条分割线
    /// </summary>
    protected GameObject AddLine()
    {
        // If CreateGUI has not run or the line prefab failed to load, nothing is added and the
        // cursor does not move.
        if (m_cParent == null || m_cResLine == null)
        {
            return null;
        }

        UnityEngine.GameObject line = GameObject.Instantiate(m_cResLine) as GameObject;
        line.transform.parent = m_cParent.transform;
        line.transform.localPosition = new Vector3(0, m_fLineY + -11, 0);
        // The line is stretched to LINE_WIDTH by 2 units, matching the label wrap width.
        line.transform.localScale = new Vector3(220, 2, 0);
        m_fLineY += LINE_HEIGHT;

        return line;
    }

    /// <summary>
    /// 增加一行按钮
    /// </summary>
    protected void AddButton(string spriteName1, bool isGreen1, string spriteName2, bool isGreen2)
    {
        // The first button on the left answers OnTipBtn1, the second on the right OnTipBtn2; each
        // shows its caption sprite.
        string[] spriteNames = { spriteName1, spriteName2 };
        bool[] isGreens = { isGreen1, isGreen2 };
        GUIComponentEvent.OnInputFunc[] funcs = { OnTipBtn1, OnTipBtn2 };
        for (int i = 0; i < 2; ++i)
        {
            GameObject btn = GameObject.Instantiate(isGreens[i] ? m_cResBtnGreed : m_cResBtnRed) as GameObject;
            btn.transform.parent = m_cParent.transform;
            // The x positions are i * 110, so the two buttons sit at 0 and 110 on the same row.
            btn.transform.localPosition = new Vector3(i * LINE_WIDTH / 2, m_fLineY + -11, 0);
            btn.transform.localScale = Vector3.one;
            btn.GetComponentInChildren<UISprite>().spriteName = spriteNames[i];
            btn.AddComponent<GUIComponentEvent>().AddIntputDelegate(funcs[i]);
        }
        // The cursor moves down two rows to make room for the button height.
        m_fLineY += LINE_HEIGHT * 2;
    }
    
    /// <summary>
    /// 设置背景大小
    /// </summary>
    protected void SetBackGroundHeight(int h)
    {
        // The width is fixed at 250, and the z scale is kept at 1.
        m_cBackGround.transform.localScale = new Vector3(250, h, 1);
    }

    /// <summary>
    /// 删除
    /// </summary>
    public override void Destory()
    {
        // Only the three button and line prefab references are cleared here; the font and star
        // references stay set.
        m_cResBtnGreed = null;
        m_cResBtnRed = null;
        m_cResLine = null;
        base.Destory();
    }

    #endregion

    #region 功能函数

    /// <summary>
    /// 关闭TIPS
    /// </summary>
    private void OnClose(GUI_INPUT_INFO info, object[] args)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public override void Hiden()
    {
        // 清理子节点
        for (int i = 0; i < m_cParent.transform.GetChildCount(); ++i)
        {
            // Unity's Destroy takes effect at the end of the frame, so the child count stays the
            // same during this loop and indexing by i reaches every row. This requires CreateGUI
            // to have run, because m_cParent must be set.
            UnityEngine.Object.Destroy(m_cParent.transform.GetChild(i).gameObject);
        }

        // Resetting the cursor makes the next Show lay out again from the top of the panel.
        m_fLineY = 0f;
        // The panel is moved far off screen rather than destroyed, so its prefab and resources are
        // reused on the next Show.
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    /// <summary>
    /// 绿色按钮点击事件(使用)
    /// </summary>
    protected virtual void OnTipBtn1(GUI_INPUT_INFO info, object[] args)
    {
        // The default is a no-op; subclasses that call AddButton override this method and
        // OnTipBtn2.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        { }
    }

    /// <summary>
    /// 红色按钮点击事件(丢弃)
    /// </summary>
    protected virtual void OnTipBtn2(GUI_INPUT_INFO info, object[] args)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        { }
    }

    /// <summary>
    /// 检测指定指引
    /// </summary>
    public override bool CheckGuide()
    {
        // When the base check finds a guide step aimed at this tip, the guide manager is started
        // from here.
        bool guideVisible = base.CheckGuide();
        if (guideVisible)
        {
            //检测到了Tip窗口的指定指引，开始指引
            Singleton<GUIGuideManager>.GetInstance().StartGuide();
        }
        return guideVisible;
    }
    #endregion
}
