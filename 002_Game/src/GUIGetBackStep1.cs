/*
 * Runs the first step of password recovery by collecting an account name and a mail address,
 * checking them, and on success showing the loading panel and calling HTTPAgent.HTTPResetPassword
 * with the two values. Show prefills the account from the stored game account and clears the mail
 * field every time. The entered values are kept in the public m_strAccount and m_strMail so that
 * GUIGetBackStep2 can read them. This panel's OK handler therefore has to run before the second
 * step submits.
 */
using UnityEngine;

public class GUIGetBackStep1 : GUIBase 
{
        /// <summary>
    /// UI动画路径(自身)
    /// </summary>
    const string GUI_MAIN_PATH = "ROOT/Anchor_Center";
    /// <summary>
    /// UI预制体路径
    /// </summary>
    const string RES_MAIN = "GUILogin/AccountSafe/GetBackPassword1";
    /// <summary>
    /// 关闭按钮
    /// </summary>
    const string GUI_BTN_CLOSE = "All_Button/Close";
    /// <summary>
    /// 确定按钮
    /// </summary>
    const string GUI_BTN_OK = "All_Button/OK";

    /// <summary>
    /// 输入账户名
    /// </summary>
    const string GUI_INPUT_ACCOUNT = "Dats/Account";
    /// <summary>
    /// 输入邮箱名
    /// </summary>
    const string GUI_INPUT_Mail = "Dats/Mail";

    /// <summary>
    /// 确定按钮
    /// </summary>
    protected GameObject m_cBtnOk;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    protected GameObject m_cClose;

    /// <summary>
    /// 账户输入框
    /// </summary>
    protected UIInput m_cInputAccount;
    /// <summary>
    /// 邮箱输入框
    /// </summary>
    protected UIInput m_cInputMail;

    /// <summary>
    /// 账户
    /// </summary>
    public string m_strAccount;
    /// <summary>
    /// 邮箱
    /// </summary>
    public string m_strMail;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="mgr"></param>
    public GUIGetBackStep1(GUIManager mgr)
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

            m_cBtnOk = m_cGUIObject.transform.Find(GUI_BTN_OK).gameObject;
            m_cClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
            m_cInputAccount = m_cGUIObject.transform.Find(GUI_INPUT_ACCOUNT).GetComponent<UIInput>();
            m_cInputMail = m_cGUIObject.transform.Find(GUI_INPUT_Mail).GetComponent<UIInput>();
            GUIComponentEvent cEvent = m_cClose.AddComponent<GUIComponentEvent>();
            cEvent.AddIntputDelegate(OnClose);
            cEvent = m_cBtnOk.AddComponent<GUIComponentEvent>();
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

        GameGlobal.LoadGameAccount();

        // A null or empty stored account leaves the field blank rather than keeping text from an
        // earlier opening.
        if (GameGlobal.m_strUserAccount != null && GameGlobal.m_strUserAccount != string.Empty)
        {
            m_cInputAccount.text = GameGlobal.m_strUserAccount;
        }
        else
        {
            m_cInputAccount.text = string.Empty;
        }

        // The mail is never prefilled, so it has to be typed each time the panel opens.
        m_cInputMail.text = string.Empty;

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
            m_strAccount = m_cInputAccount.text;
            m_strMail = m_cInputMail.text;

            if( !CheckMail(m_strMail) || !Check(m_strAccount))
            {
                string strErr = null;
                if( !Check(m_strAccount))
                {
                    strErr = "帐号格式不正确.";
                }
                else
                {
                    strErr = "邮箱格式不正确.";
                }
                m_cGUIMgr.GetMessage().ShowMessageYes(strErr);
                return;
            }
            // Validation passed. The loading panel is shown before the request is sent, and this
            // panel is not hidden here.
            m_cGUIMgr.GetGUILoading().Show();
            HTTPAgent.HTTPResetPassword(m_strAccount, m_strMail);
        }
    }

    bool Check(string name)
    {
        // Only null or empty counts as invalid, so any other text, including whitespace, passes. A
        // failure also shows its own message box.
        if (name == null || name.Equals(string.Empty))
        {
            m_cGUIMgr.GetMessage().ShowMessageYes("帐号名不能为空");
            return false;
        }

        return true;
    }

    bool CheckMail(string mail)
    {
        // Accepts any text that contains both an '@' and a '.' in any order and position, so
        // "a.b@c" passes and "a@b" fails.
        if (mail.Contains("@") && mail.Contains("."))
        {
            return true;
        }
        return false;
    }

    void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK == info.m_eType)
        {
            Hiden();
        }
    }
}
