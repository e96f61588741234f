/*
 * Shows the panel for entering a new password during account recovery and sends the reset request.
 * Show builds the panel once and clears both inputs every time it opens. OnOK checks that both
 * inputs are filled, equal and within the password rule. It then reads the account and email from
 * the step-one panel and the question and answer from the step-two panel, shows the loading panel,
 * calls HTTPAgent.HTTPResetPassword and hides itself.
 */
using System;
using UnityEngine;
using System.Text.RegularExpressions;

public class ResetPassword : GUIBase
{
    private static string GUI_MAIN_PATH = "ROOT/Anchor_Center";
    private static string RES_MAIN = "GUILogin/AccountSafe/ResetPassword";

    //GUI path
    private const string GUI_BTN_CLOSE = "All_Button/Close";
    private const string GUI_BTN_OK = "All_Button/Ok";
    private const string GUI_INPUT_PASSWORD = "Dats/Password";
    private const string GUI_INPUT_REPASSWORD = "Dats/RePassword";
    protected GameObject m_cBtnOk;
    protected GameObject m_cClose;
    protected UIInput m_cInputPassword;
    protected UIInput m_cInputRePassword;

    public string m_strPass;

    public string m_strRePass;


    public ResetPassword(GUIManager mgr) : base(mgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL1;
    }

    public override void Initialize()
    {
    }

    virtual protected bool CreateGUI()
    {
        // Builds and wires the panel only on the first call, and the return value tells whether it
        // did.
        if (m_cGUIObject == null)
        {
            GameObject _anchor = GameObject.Find(GUI_MAIN_PATH);
            GameObject _panel = Resources.Load(RES_MAIN) as GameObject;
            m_cGUIObject = GameObject.Instantiate(_panel) as GameObject;
            m_cGUIObject.transform.parent = _anchor.transform;
            // Assigning transform.parent keeps the world scale, so the local scale is set back to
            // one under the anchor.
            m_cGUIObject.transform.localScale = Vector3.one;

            m_cBtnOk = m_cGUIObject.transform.Find(GUI_BTN_OK).gameObject;
            m_cClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
            m_cInputPassword = m_cGUIObject.transform.Find(GUI_INPUT_PASSWORD).GetComponent<UIInput>();
            m_cInputRePassword = m_cGUIObject.transform.Find(GUI_INPUT_REPASSWORD).GetComponent<UIInput>();

            GUIComponentEvent _e = m_cClose.AddComponent<GUIComponentEvent>();
            _e.AddIntputDelegate(OnClose);
            _e = m_cBtnOk.AddComponent<GUIComponentEvent>();
            _e.AddIntputDelegate(OnOK);

            m_cInputPassword.text = string.Empty;
            m_cInputRePassword.text = string.Empty;

            return true;
        }
        return false;
    }

    /// <summary>
    /// GUI Virtual Function
    /// </summary>
    override public void Show()
    {
        //CreateGUI
        CreateGUI();

        //Clear input
        m_cInputPassword.text = string.Empty;
        m_cInputRePassword.text = string.Empty;

        SetLocalPos(0.0f, 0.0f);

        base.Show();
    }

    /// <summary>
    /// GUI Virtual Function
    /// </summary>
    override public void Hiden()
    {
        // Hides the panel by moving it far off screen; the object is kept, and its inputs are
        // cleared on the next Show.
        SetLocalPos(Vector3.one * 100000.0f);
        base.Hiden();
    }

    override public void Destory()
    {
        base.Destory();
    }

    /*
     *点确认 
     */
    private void OnOK(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_strPass = m_cInputPassword.text;
            m_strRePass = m_cInputRePassword.text;


            // Empty inputs are caught here first, so the Check calls below always see text and
            // return true, leaving the next branch to depend on equality alone.
            if(m_strPass == null || m_strPass.Equals(string.Empty) || m_strRePass == null || m_strRePass.Equals(string.Empty))
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("密码不能为空");
            }
            else if (Check(m_strPass) && Check(m_strRePass) && m_strPass.Equals(m_strRePass))
            {
                // CheckPass also applies the password rule, so a password that breaks it shows
                // the rule message.
                if (CheckPass(m_strPass, m_strRePass)) //符合
                {
                   // The account and email come from the step-one panel and the question and
                   // answer from the step-two panel, so those steps must have filled them before
                   // this one.
                   string _Account = m_cGUIMgr.GetGUIGetBackStep1().m_strAccount;
                   string _Email = m_cGUIMgr.GetGUIGetBackStep1().m_strMail;
                   string _Question = m_cGUIMgr.GetGUIGetBackStep2().m_strQuestion;
                    string _Answer = m_cGUIMgr.GetGUIGetBackStep2().m_strAnswer;
                    

                    m_cGUIMgr.GetGUILoading().Show();

                    // The panel hides right after sending, while the loading panel stays up.
                    HTTPAgent.HTTPResetPassword(_Account,_Email,_Question,_Answer, m_strPass);
                    this.Hiden();
                }
                else //不符合
                    m_cGUIMgr.GetMessage().ShowMessageYes("不符合设置密码规则，密码只能包含: 数字,字母及下划线");
            }
            else
            {
               m_cGUIMgr.GetMessage().ShowMessageYes("两次输入的密码不相同");
            }
        }
    }

    /// <summary>
    /// Shows the empty-password message and returns false for null or empty text; otherwise it
    /// returns true.
    /// </summary>
    private bool Check(string name)
    {
        if (name == null || name.Equals(string.Empty))
        {
            m_cGUIMgr.GetMessage().ShowMessageYes("密码不能为空");
            return false;
        }
        return true;
    }


    public bool CheckPass(string pass, string repass)
    {
        string pattern = @"[A-Za-z0-9_]{5,20}";//用于前端的检测
        RegexOptions options = RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase | RegexOptions.Multiline;
        Regex rg = new Regex(pattern, options);

        // Anchored, so the whole text must be 6 to 16 characters that are not CJK ideographs,
        // spaces or '^'.
        pattern = @"\A[^\u4e00-\u9fa5^\x20]{6,16}\z";//不是中文 不是空格
        Regex rg2 = new Regex(pattern, options);
        // The rule test runs before equality: 'abc12' fails on its length of 5 and 'abc 1234' on
        // its space, and both return false whatever the repeat holds.
        if (!rg2.IsMatch(pass))
            return false;
        if (pass.Equals(repass))
            return true;
        return false;
    }

    /*
     *点关闭 
     */
    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }
}
