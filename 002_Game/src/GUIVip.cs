/*
 * Runs the VIP window, which has two tab pages, a role page and an info page, switched by clicking
 * their tab objects. Both page objects are constructed with the window, but each builds its own UI
 * on its first Show and is then parented under TagParent. Showing the window always opens the role
 * tab. Switching tabs moves the other page off screen rather than hiding it, and Destory tears
 * down both pages before the window itself.
 */
using UnityEngine;
using Game.Base;
using Game.Utili;
// VIP

public class GUIVip : GUIBase
{
    #region 常量
    public const string RES_MAIN = "GUIVip/VIP_Main";                                       // Vip界面
    public const string GUI_TAG_ROLE_INFO = "Tags/VIPRole";                                 // 角色信息
    public const string GUI_TAG_VIP_INFO = "Tags/VIPInfo";                                  // VIP信息
    public const string GUI_BTN_CLOSE = "Buttons/Close";                                    // 关闭
    private const string GUI_OBJ_TAG_PARENT = "TagParent";                                  // 标签页父节点
    #endregion

    #region 变量定义
    private UnityEngine.GameObject m_cTagObjVipInfo;                                        // VIP信息页标签对象
    private UnityEngine.GameObject m_cTagObjVipRole;                                        // 角色信息标签对象
    private UnityEngine.GameObject m_cTagObjParent;                                         // 标签页的父节点

    // 页面指针
    private TagVIPRole m_cTagVIPRole;                               
    private TagVIPInfo m_cTagVIPInfo;
    #endregion
    
    #region 功能函数
    public GUIVip(GUIManager guiMgr) : base(guiMgr) 
    {
        // The pages are created here, so the TagVIPRole property is non-null from construction
        // onward.
        m_cTagVIPRole = new TagVIPRole(m_cGUIMgr);
        m_cTagVIPInfo = new TagVIPInfo(m_cGUIMgr);

        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public TagVIPRole TagVIPRole
    {
        get { return m_cTagVIPRole; }
        set { m_cTagVIPRole = value; }
    }
    
    /// <summary>
    /// 创建GUI对象
    /// </summary>
    private void CreateGUI()
    {
        // The prefab and handlers are built only once; Show calls this on every open.
        if (m_cGUIObject != null)
        {
            return;
        }

        UnityEngine.GameObject UIRoot = UnityEngine.GameObject.Find("Anchor_Center");
        m_cGUIObject = GameObject.Instantiate(UnityEngine.Resources.Load(RES_MAIN)) as UnityEngine.GameObject;
        SetParent(UIRoot.transform);

        UnityEngine.GameObject ObjClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        m_cTagObjVipInfo = m_cGUIObject.transform.Find(GUI_TAG_VIP_INFO).gameObject;
        m_cTagObjVipRole = m_cGUIObject.transform.Find(GUI_TAG_ROLE_INFO).gameObject;
        m_cTagObjParent = m_cGUIObject.transform.Find(GUI_OBJ_TAG_PARENT).gameObject;


        GUIComponentEvent compoent = ObjClose.AddComponent<GUIComponentEvent>();
        compoent.AddIntputDelegate(OnClose);
        compoent = m_cTagObjVipInfo.AddComponent<GUIComponentEvent>();
        compoent.AddIntputDelegate(OnTagVipInfo);
        compoent = m_cTagObjVipRole.AddComponent<GUIComponentEvent>();
        compoent.AddIntputDelegate(OnTagVipRole);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Initialize(){}

    /// <summary>
    /// 显示
    /// </summary>
    public override void Show()
    {
        CreateGUI();

        // Both pages are parked off screen first, so whichever tab was open last does not show
        // through.
        m_cTagVIPRole.SetLocalPos(Vector3.one * 10000);
        m_cTagVIPInfo.SetLocalPos(Vector3.one * 10000);

        m_cTagVIPRole.Show();
        // SetParent comes after the page's Show because that is where the page's object is
        // created; on the first open it does not exist before then.
        m_cTagVIPRole.SetParent(m_cTagObjParent.transform);
        m_cTagVIPRole.SetLocalPos(0, 0);
        // The tab visuals are set to match the role page being visible.
        GameGUIUtility.SetTagState(m_cTagObjVipRole, true);
        GameGUIUtility.SetTagState(m_cTagObjVipInfo, false);

        SetLocalPos(0, 0);
        base.Show();
    }

    /// <summary>
    /// 删除
    /// </summary>
    public override void Destory()
    {
        // The pages are destroyed before the window because their objects are parented under this
        // window's TagParent.
        m_cTagVIPRole.Destory();
        m_cTagVIPInfo.Destory();
        base.Destory();
    }

    /// <summary>
    /// 更新
    /// </summary>
    public override bool Update()
    {
        //更新
        return base.Update();
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }
    #endregion

    #region 界面按钮操作
    /// <summary>
    /// 关闭
    /// </summary>
    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    /// <summary>
    /// VIP页面
    /// </summary>
    private void OnTagVipInfo(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            GameGUIUtility.SetTagState(m_cTagObjVipRole, false);
            GameGUIUtility.SetTagState(m_cTagObjVipInfo, true);

            // The role page is only moved off screen, not hidden, so its state stays in place for
            // switching back.
            m_cTagVIPRole.SetLocalPos(Vector3.one * 10000);
            // This runs on every click of the tab, and each Show refills the info labels from the
            // VIP table.
            m_cTagVIPInfo.Show();
            m_cTagVIPInfo.SetParent(m_cTagObjParent.transform);
            m_cTagVIPInfo.SetLocalPos(0, 0);       
        }
    }

    /// <summary>
    /// 角色页面
    /// </summary>
    private void OnTagVipRole(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            GameGUIUtility.SetTagState(m_cTagObjVipRole, true);
            GameGUIUtility.SetTagState(m_cTagObjVipInfo, false);
            
            // The mirror of OnTagVipInfo: the info page is parked off screen, and the role page is
            // shown and parented under TagParent.
            m_cTagVIPInfo.SetLocalPos(Vector3.one * 10000);
            m_cTagVIPRole.Show();
            m_cTagVIPRole.SetParent(m_cTagObjParent.transform);
            m_cTagVIPRole.SetLocalPos(0, 0);
        }
    }
    #endregion
}
