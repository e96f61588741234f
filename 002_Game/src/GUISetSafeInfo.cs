/*
 * Collects a mail address, a question and the value in the Pass field. It sends them through
 * HTTPAgent.HTTPSetSafeInfo together with the account and password that GUISafeLogin stored. The
 * panel is built lazily, and all three fields are cleared on every Show. OK runs the mail check
 * and then the field check; on success it shows the loading panel, sends the request and hides
 * itself, and on a failed check it shows a message and keeps the panel open. GUISafeLogin must
 * have submitted first so that its account and password are set.
 */
using UnityEngine;

public class GUISetSafeInfo : GUIBase 
{
            /// <summary>
    /// UI动画路径(自身)
    /// </summary>
    const string GUI_MAIN_PATH = "ROOT/Anchor_Center";
    /// <summary>
    /// UI预制体路径
    /// </summary>
    const string RES_MAIN = "GUILogin/AccountSafe/SetSafeInfoPanel";
    /// <summary>
    /// 关闭按钮
    /// </summary>
    const string GUI_BTN_CLOSE = "All_Button/Close";
    /// <summary>
    /// 确定按钮
    /// </summary>
    const string GUI_BTN_OK = "All_Button/Yes_Center";

    /// <summary>
    /// 输入邮箱
    /// </summary>
    const string GUI_INPUT_MAIL = "Dats/Mail";
    /// <summary>
    /// 输入问题
    /// </summary>
    const string GUI_INPUT_QUESTION = "Dats/Question";
    /// <summary>
    /// 输入密码
    /// </summary>
    const string GUI_INPUT_PASSWORD = "Dats/Pass";

    /// <summary>
    /// 确定按钮
    /// </summary>
    protected GameObject m_cBtnOk;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    protected GameObject m_cClose;

    /// <summary>
    /// 邮箱输入框
    /// </summary>
    protected UIInput m_cInputMail;
    /// <summary>
    /// 问题输入框
    /// </summary>
    protected UIInput m_cInputQuestion;
    /// <summary>
    /// 密码输入框
    /// </summary>
    protected UIInput m_cInputPassword;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="mgr"></param>
    public GUISetSafeInfo(GUIManager mgr)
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
            m_cInputMail = m_cGUIObject.transform.Find(GUI_INPUT_MAIL).GetComponent<UIInput>();
            m_cInputQuestion = m_cGUIObject.transform.Find(GUI_INPUT_QUESTION).GetComponent<UIInput>();
            m_cInputPassword = m_cGUIObject.transform.Find(GUI_INPUT_PASSWORD).GetComponent<UIInput>();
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

        // Nothing is prefilled, so every field starts empty each time the panel opens.
        m_cInputMail.text = string.Empty;
        m_cInputQuestion.text = string.Empty;
        m_cInputPassword.text = string.Empty;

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
            string strMail = m_cInputMail.text;
            string strQuestion = m_cInputQuestion.text;
            string strPassword = m_cInputPassword.text;

            if (CheckMail(strMail) && Check(strQuestion, strPassword))
            {
                // Account and password are read from GUISafeLogin's public fields, which are set
                // when its Login button is clicked.
                string strAccount = m_cGUIMgr.GetGUISafeLogin().m_strAccount;
                string strPass = m_cGUIMgr.GetGUISafeLogin().m_strPassword;
                m_cGUIMgr.GetGUILoading().Show();
                // The arguments go in this order: account, mail, question, the Pass field, then
                // the GUISafeLogin password.
                HTTPAgent.HTTPSetSafeInfo(strAccount, strMail, strQuestion, strPassword, strPass);

                // The panel hides only after a submit that passed both checks.
                Hiden();
            }
        }
    }

    bool Check(string name, string pass)
    {
        // Here the question and the Pass value are checked, and a null or empty value in either
        // one fails.
        if (name == null || name.Equals(string.Empty) ||
            pass == null || pass.Equals(string.Empty))
        {
            m_cGUIMgr.GetMessage().ShowMessageYes("帐号名或密码不能为空");
            return false;
        }

        return true;
    }

    bool CheckMail(string mail)
    {
        // Uses the same rule as GUIGetBackStep1.CheckMail, requiring both '@' and '.' anywhere in
        // the text, but here a failure also shows its own message.
        if (mail.Contains("@") && mail.Contains("."))
        {
            return true;
        }
        m_cGUIMgr.GetMessage().ShowMessageYes("邮箱格式不能正确");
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
