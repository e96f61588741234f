/*
 * Asks for an account and password before the security information can be set. Show prefills both
 * fields from the stored game account. On a Login click with both fields filled, it shows the
 * loading panel, calls HTTPAgent.HTTPSafeAuth and hides itself. The entered values stay in the
 * public m_strAccount and m_strPassword, which GUISetSafeInfo reads when it submits, so this panel
 * must submit before that one.
 */
using UnityEngine;

public class GUISafeLogin : GUIBase 
{
        /// <summary>
    /// UI动画路径(自身)
    /// </summary>
    const string GUI_MAIN_PATH = "ROOT/Anchor_Center";
    /// <summary>
    /// UI预制体路径
    /// </summary>
    const string RES_MAIN = "GUILogin/AccountSafe/SafeLogin";
    /// <summary>
    /// 关闭按钮
    /// </summary>
    const string GUI_BTN_CLOSE = "All_Button/Close";
    /// <summary>
    /// 登陆按钮
    /// </summary>
    const string GUI_BTN_LOGIN = "All_Button/Login";

    /// <summary>
    /// 输入账户名
    /// </summary>
    const string GUI_INPUT_ACCOUNT = "Dats/Account";
    /// <summary>
    /// 输入密码
    /// </summary>
    const string GUI_INPUT_PASSWORD = "Dats/Password";

    /// <summary>
    /// 登陆按钮
    /// </summary>
    protected GameObject m_cBtnLogin;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    protected GameObject m_cClose;

    /// <summary>
    /// 账户输入框
    /// </summary>
    protected UIInput m_cInputAccount;
    /// <summary>
    /// 密码输入框
    /// </summary>
    protected UIInput m_cInputPassword;

    /// <summary>
    /// 账户
    /// </summary>
    public string m_strAccount;
    /// <summary>
    /// 密码
    /// </summary>
    public string m_strPassword;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="mgr"></param>
    public GUISafeLogin(GUIManager mgr)
        : base(mgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL1;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public override void Initialize()
    {

    }

    /// <summary>
    /// 创建UI
    /// </summary>
    /// <returns></returns>
    protected virtual bool CreateGUI()
    {
        if (null == m_cGUIObject)
        {
            GameObject cGuiRoot = GameObject.Find(GUI_MAIN_PATH);
            m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
            m_cGUIObject.transform.parent = cGuiRoot.transform;
            m_cGUIObject.transform.localScale = Vector3.one;

            m_cBtnLogin = m_cGUIObject.transform.Find(GUI_BTN_LOGIN).gameObject;
            m_cClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
            m_cInputAccount = m_cGUIObject.transform.Find(GUI_INPUT_ACCOUNT).GetComponent<UIInput>();
            m_cInputPassword = m_cGUIObject.transform.Find(GUI_INPUT_PASSWORD).GetComponent<UIInput>();
            GUIComponentEvent cEvent = m_cClose.AddComponent<GUIComponentEvent>();
            cEvent.AddIntputDelegate(OnClose);
            cEvent = m_cBtnLogin.AddComponent<GUIComponentEvent>();
            cEvent.AddIntputDelegate(OnLogin);

            return true;
        }

        return false;
    }


    /// <summary>
    /// 显示
    /// </summary>
    public override void Show()
    {
        CreateGUI();

        // Refreshes GameGlobal's stored account and password before they are copied into the
        // fields, and a null or empty value leaves its field blank.
        GameGlobal.LoadGameAccount();

        if (GameGlobal.m_strUserAccount != null && GameGlobal.m_strUserAccount != string.Empty)
        {
            m_cInputAccount.text = GameGlobal.m_strUserAccount;
        }
        else
        {
            m_cInputAccount.text = string.Empty;
        }

        // Unlike the recovery step, this panel also prefills the password.
        if (GameGlobal.m_strPassword != null && GameGlobal.m_strPassword != string.Empty)
        {
            m_cInputPassword.text = GameGlobal.m_strPassword;
        }
        else
        {
            m_cInputPassword.text = string.Empty;
        }


        SetLocalPos(0.0f, 0.0f);
        
        base.Show();
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 100000.0f);

        base.Hiden();
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public override void Destory()
    {
        base.Destory();
    }

    void OnLogin(GUI_INPUT_INFO info, object[] arg)
    {
        if (GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK == info.m_eType)
        {
            // The values are stored before validation, so m_strAccount and m_strPassword change
            // even when the check fails.
            m_strAccount = m_cInputAccount.text;
            m_strPassword = m_cInputPassword.text;

            // Both fields must be non-empty, and whitespace passes. A failure shows one message
            // and leaves the panel open.
            if (Check(m_strAccount, m_strPassword))
            {
                m_cGUIMgr.GetGUILoading().Show();
                HTTPAgent.HTTPSafeAuth(m_strAccount, m_strPassword);


                // The panel hides right after the request call returns, and only on the success
                // path.
                Hiden();
            }
        }
    }

    bool Check(string name, string pass)
    {
        // Returns false if either string is null or empty, and shows a single combined message.
        if (name == null || name.Equals(string.Empty) ||
            pass == null || pass.Equals(string.Empty))
        {
            m_cGUIMgr.GetMessage().ShowMessageYes("帐号名或密码不能为空");
            return false;
        }

        return true;
    }

    void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK == info.m_eType)
        {
            Hiden();
        }
    }
}
