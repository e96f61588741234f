/*
 * Builds the account registration panel and checks its input before a register request is sent.
 * GUICreateAccountBase loads the panel prefab under the center anchor that Initialize finds,
 * caches the six input fields and three error markers, and provides Check. Check validates the
 * name, the password and its repeat in that order and shows the marker of the first failure.
 * GUICreateAccount_NewPlayer wires Close and OK on the first Show. On OK it combines Check with an
 * all-or-none rule for email, question and answer, then stores the credentials in GameGlobal and
 * calls HTTPAgent.HTTPRegister.
 */
using System;
using UnityEngine;
using Game.Base;
using Game.Utili;
using System.Text.RegularExpressions;

public class GUICreateAccountBase : GUIBase
{
    private static string GUI_MAIN_PATH = "ROOT/Anchor_Center";
    private static string RES_MAIN = "GUILogin/AccountSafe/ZhuCe";

    //GUI path
    private const string GUI_CLOSE_BUTTON = "All_Button/Close";
    private const string GUI_OK_BUTTON = "All_Button/Ok";
    private const string GUI_ACCOUNT_INPUT = "Dats/Account";
    private const string GUI_PASS_INPUT = "Dats/Pass";
    private const string GUI_REPASS_INPUT = "Dats/RePass";
    private const string GUI_MAIL_INPUT = "Dats/Mail";
    private const string GUI_QUESTION_INPUT = "Dats/Question";
    private const string GUI_ANSWER_INPUT = "Dats/Answer";

    private const string GUI_ERROR_EMAIL = "Dats/ErrorEmail";
    private const string GUI_ERROR_PASS = "Dats/ErrorPass";
    private const string GUI_ERROR_REPASS = "Dats/ErrorRePass";

    private const string STR_EMAIL_INPUT_TEXT = "这将是您的登录用户名";
    private const string STR_PASS_INPUT_TEXT = "密码由6-16位非空格字符组成";
    private const string STR_REPASS_INPUT_TEXT = "请再次输入密码确认";
    private const string STR_INPUT_ERROR = "邮箱错误或密码输入不一致";

    private GameObject m_c_anchor;
    protected GameObject m_c_closeButton;
    protected GameObject m_c_okButton;
    protected UIInput m_cInputAccount;
    protected UIInput m_cInputPassword;
    protected UIInput m_cInputRePasssword;
    protected UIInput m_cInputMail;
    protected UIInput m_cInputQuestion;
    protected UIInput m_cInputAnswer;

    private GameObject m_cErrorEmail;
    private GameObject m_cErrorPass;
    private GameObject m_cErrorRePass;

    public bool m_bBindIn;

    public string m_strName;
    public string m_strPassword;

    public GUICreateAccountBase(GUIManager mgr) : base(mgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public override void Initialize()
    {
        // Initialize must run before CreateGUI, because CreateGUI parents the new panel under this
        // anchor and would fail on a null m_c_anchor.
        m_c_anchor = GameObject.Find(GUI_MAIN_PATH);
    }

    virtual protected bool CreateGUI()
    {
        // Returns false when the panel already exists, and the subclass relies on this to add its
        // button handlers only on the first Show rather than once per Show.
        if (m_cGUIObject != null)
        {
            return false;
        }
        GameObject _panel = Resources.Load(RES_MAIN) as GameObject;
        m_cGUIObject = GameObject.Instantiate(_panel) as GameObject;
        SetParent(m_c_anchor.transform);

        m_c_closeButton = m_cGUIObject.transform.Find(GUI_CLOSE_BUTTON).gameObject;
        m_c_okButton = m_cGUIObject.transform.Find(GUI_OK_BUTTON).gameObject;
        m_cInputAccount = m_cGUIObject.transform.Find(GUI_ACCOUNT_INPUT).GetComponent<UIInput>();
        m_cInputPassword = m_cGUIObject.transform.Find(GUI_PASS_INPUT).GetComponent<UIInput>();
        m_cInputRePasssword = m_cGUIObject.transform.Find(GUI_REPASS_INPUT).GetComponent<UIInput>();
        m_cInputMail = m_cGUIObject.transform.Find(GUI_MAIL_INPUT).GetComponent<UIInput>();
        m_cInputQuestion = m_cGUIObject.transform.Find(GUI_QUESTION_INPUT).GetComponent<UIInput>();
        m_cInputAnswer = m_cGUIObject.transform.Find(GUI_ANSWER_INPUT).GetComponent<UIInput>();
        m_cErrorEmail = m_cGUIObject.transform.Find(GUI_ERROR_EMAIL).gameObject;
        m_cErrorPass = m_cGUIObject.transform.Find(GUI_ERROR_PASS).gameObject;
        m_cErrorRePass = m_cGUIObject.transform.Find(GUI_ERROR_REPASS).gameObject;

        // All three error markers start hidden, and Check turns them on and off later.
        m_cErrorEmail.SetActiveRecursively(false);
        m_cErrorPass.SetActiveRecursively(false);
        m_cErrorRePass.SetActiveRecursively(false);

        m_cInputAccount.label.text = STR_EMAIL_INPUT_TEXT;
        // The validator returns each typed character unchanged, so the account field accepts any
        // character.
        m_cInputAccount.validator = onva;
        m_cInputPassword.label.text = STR_PASS_INPUT_TEXT;
        m_cInputPassword.label.password = false;
        
        m_cInputPassword.label.showLastPasswordChar = true;
        m_cInputRePasssword.label.text = STR_REPASS_INPUT_TEXT;
        m_cInputRePasssword.label.password = false;
        m_cInputRePasssword.label.showLastPasswordChar = true;
        // Only question and answer get a 20-character cap here; no length cap is set on the other
        // fields.
        m_cInputQuestion.maxChars = 20;
        m_cInputAnswer.maxChars = 20;
        return true;
    }

    private char onva(string currentText, char nextChar)
    {
        return nextChar;
    }

    /// <summary>
    /// Returns the text of a UIInput on the given object, or null when the object has no UIInput.
    /// </summary>
    private string GetInput(GameObject inputObj)
    {
        UIInput _input = inputObj.GetComponent<UIInput>();
        if (_input != null)
            return _input.text;
        return null;
    }

    /// <summary>
    /// Runs the name, password and repeat checks in that order and stops at the first failure, so
    /// later markers keep whatever state they had. For example, a bad name shows the email marker
    /// and returns false without touching the password markers. True means all three passed and all
    /// three markers are hidden.
    /// </summary>
    protected bool Check(string name, string pass,string repass)
    {
        // The name pattern has no anchors, so a name passes if any run of five letters, digits or
        // underscores appears in it; for example, 'ab#cdefg' passes on 'cdefg'.
        string pattern = @"[A-Za-z0-9_]{5,20}";
        RegexOptions options = RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase | RegexOptions.Multiline;
        Regex rg = new Regex(pattern, options);
       

        // Same anchored rule as the reset panel: the whole text must be 6 to 16 characters that
        // are not CJK ideographs, spaces or '^'.
        pattern = @"\A[^\u4e00-\u9fa5^\x20]{6,16}\z";//不是中文 不是空格
        Regex rg2 = new Regex(pattern, options);

        if(rg.IsMatch(name))
            m_cErrorEmail.SetActiveRecursively(false);
        else
        {
            m_cErrorEmail.SetActiveRecursively(true);
            return false;
        }

        if(rg2.IsMatch(pass))
            m_cErrorPass.SetActiveRecursively(false);
        else
        {
            m_cErrorPass.SetActiveRecursively(true);
            return false;
        }

        // Only exact equality is needed here, since the password has already passed the pattern
        // above.
        if(!pass.Equals(repass))
        {
            m_cErrorRePass.SetActiveRecursively(true);
            return false;
        }
        else
        {
            m_cErrorRePass.SetActiveRecursively(false);
            return true;
        }
    }
}

/// <summary>
/// Registration panel for a new player: Close returns to the login/register choice panel and OK
/// submits the form.
/// </summary>
public class GUICreateAccount_NewPlayer : GUICreateAccountBase
{
    public GUICreateAccount_NewPlayer(GUIManager guiMgr) : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    override public void Show()
    {
        // Handler components are attached only when CreateGUI actually built the panel, so
        // repeated Show calls don't stack duplicate handlers on the buttons.
        if (CreateGUI())
        {
            //设置根按钮事件
            GUIComponentEvent _ev = m_c_closeButton.AddComponent<GUIComponentEvent>();
            _ev.AddIntputDelegate(OnCloseButton);
            _ev = m_c_okButton.AddComponent<GUIComponentEvent>();
            _ev.AddIntputDelegate(OnOkButton);
        }

        SetLocalPos(0.0f, 0.0f);
        base.Show();

    }

    override public void Hiden()
    {
        // Hides the panel by moving it far off screen rather than destroying it, so the next Show
        // reuses the same object along with its input text.
        SetLocalPos(Vector3.one * 10000.0f);
        base.Hiden();
    }

    override public void Destory()
    {
        base.Destory();
    }

    //返回登陆／注册界面
    private void OnBackButton(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            GUILoginOrReg _or = m_cGUIMgr.GetGUILoginOrReg();
            _or.Show();
        }
    }

    //关闭按钮
    private void OnCloseButton(GUI_INPUT_INFO info, object[] arg)
    {
        // Close hides this panel and reopens the login/register choice panel taken from the
        // manager.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            GUILoginOrReg _or = m_cGUIMgr.GetGUILoginOrReg();
            _or.Show();
        }
    }

    public void OnOkButton(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            string account = m_cInputAccount.text;
         string    password = m_cInputPassword.text;
string rePassword =m_cInputRePasssword.text;
       string email = m_cInputMail.text;
     string     question = m_cInputQuestion.text;
        string answer = m_cInputAnswer.text;
            // Check runs before the optional-field test, so its error markers are updated even
            // when the optional-field message then stops the submit.
            bool credentialsOk = Check(account, password, rePassword);
            bool noEmail = IsNull(email);
            bool noQuestion = IsNull(question);
            bool noAnswer = IsNull(answer);
            if (noEmail == noQuestion && noQuestion == noAnswer)
            {
            }
            else
            {
                Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes("选填内容必须全部填写或全部为空!");
                return;
            }
            // Only after both tests pass are the credentials copied into m_strPassword and
            // GameGlobal, the loading panel shown, and the register request sent with the publish
            // channel.
            if (credentialsOk)
            {
                m_strPassword = password;
                GameGlobal.m_strUserAccount = account;
                GameGlobal.m_strPassword = password;
                m_cGUIMgr.GetGUILoading().Show();

                HTTPAgent.HTTPRegister(account, password, email, question, answer, GameGlobal.PublishChannel);
            }
        }
    }

    public bool IsNull(string str)
    {
        // Only null or an empty string counts as missing; whitespace-only text counts as filled.
        if (str == null || str.Equals(string.Empty))
            return true;
        return false;
    }
}
