/*
 * Account login panel. The base class instantiates the prefab once, caches its buttons, input
 * fields and error markers, and checks that name and password are non-empty. GUILoginOrReg adds
 * the actions. Show fills the inputs with the saved account, login saves changed credentials and
 * sends an HTTP login, register switches to the create-account panel, and close returns to the
 * server list. One-key registration requests a new account over HTTP and asks for confirmation
 * first when an account is already saved.
 */
using UnityEngine;

public class GUILoginOrRegBase : GUIBase
{
    private const string GUI_MAIN_PATH = "ROOT/Anchor_Center";

    private const string RES_MAIN = "GUILogin/LoginOrReg/LoginOrReg";
    private const string GUI_BTN_CLOSE = "Buttons/Close";
    private const string GUI_BTN_LOGIN = "Buttons/Login";
    private const string GUI_BTN_REGISTER = "Buttons/Register";
    private const string GUI_BTN_ONEKEYREG = "Buttons/OneKeyRegister";
    private const string GUI_INPUT_ACCOUNT = "Dats/EmailInput";
    private const string GUI_INPUT_PASSWORD = "Dats/PassInput";
    private const string GUI_ERROR_EMAIL = "Dats/ErrorName";
    private const string GUI_ERROR_PASS = "Dats/ErrorPass";

    protected GameObject m_cBtnRegister;
    protected GameObject m_cBtnOneKeyReg;
    protected GameObject m_cBtnLogin;
    protected GameObject m_cClose;
    protected UIInput m_cInputAccount;
    protected UIInput m_cInputPassword;

    private GameObject m_cErrorName;
    private GameObject m_cErrorPass;

    public GUILoginOrRegBase(GUIManager mgr)
        : base(mgr)
    {
        // Placed on GUI_PANEL1, a different layer from GUILogin's GUI_PANEL.
        m_eLayer = GUILAYER.GUI_PANEL1;
    }

    public override void Initialize()
    {
    }

    /// <summary>
    /// Returns true only on the call that actually builds the panel, so overrides attach their
    /// event handlers once; later calls return false and change nothing. Scale is reset to one
    /// after reparenting, and both error markers start hidden.
    /// </summary>
    protected virtual bool CreateGUI()
    {
        if (m_cGUIObject == null)
        {
            GameObject anchor = GameObject.Find(GUI_MAIN_PATH);
            m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
            m_cGUIObject.transform.parent = anchor.transform;
            m_cGUIObject.transform.localScale = Vector3.one;
            m_cBtnRegister = m_cGUIObject.transform.Find(GUI_BTN_REGISTER).gameObject;
            m_cBtnOneKeyReg = m_cGUIObject.transform.Find(GUI_BTN_ONEKEYREG).gameObject;
            m_cBtnLogin = m_cGUIObject.transform.Find(GUI_BTN_LOGIN).gameObject;
            m_cClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
            m_cInputAccount = m_cGUIObject.transform.Find(GUI_INPUT_ACCOUNT).GetComponent<UIInput>();
            m_cInputPassword = m_cGUIObject.transform.Find(GUI_INPUT_PASSWORD).GetComponent<UIInput>();

            m_cErrorName = m_cGUIObject.transform.Find(GUI_ERROR_EMAIL).gameObject;
            m_cErrorPass = m_cGUIObject.transform.Find(GUI_ERROR_PASS).gameObject;

            m_cErrorName.SetActiveRecursively(false);
            m_cErrorPass.SetActiveRecursively(false);

            return true;
        }
        return false;
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hiden()
    {
        base.Hiden();
    }

    /// <summary>
    /// Checks the name first, then the password, and shows a marker only for a field that failed;
    /// CreateGUI must have run. ("a", "") hides the name marker, shows the password marker and
    /// returns false. ("", "x") shows the name marker and leaves the password marker as it was.
    /// </summary>
    protected bool Check(string name, string pass)
    {
        if (name != null && !name.Equals(string.Empty))
        {
            m_cErrorName.SetActiveRecursively(false);

            if (pass != null && !pass.Equals(string.Empty))
            {
                m_cErrorPass.SetActiveRecursively(false);

                return true;
            }
            else
            {
                m_cErrorPass.SetActiveRecursively(true);
            }
        }
        else
        {
            m_cErrorName.SetActiveRecursively(true);
        }

        return false;
    }
 
}


public class GUILoginOrReg : GUILoginOrRegBase
{
    public GUILoginOrReg(GUIManager guiMgr) : base(guiMgr)
    {
    }


    /// <summary>
    /// Moves the panel off-screen, then runs the base hide.
    /// </summary>
    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 100000f);
        base.Hiden();
    }

    /// <summary>
    /// Reloads the saved account on every Show, so any edits left in the fields are replaced by the
    /// stored values.
    /// </summary>
    public override void Show()
    {
        CreateGUI();
        GameGlobal.LoadGameAccount();
        m_cInputAccount.text = GameGlobal.m_strUserAccount;
        m_cInputPassword.text = GameGlobal.m_strPassword;
        SetLocalPos(0f, 0f);
        base.Show();
    }

    public override void Destory()
    {
        base.Destory();
    }

    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                Hiden();
                GUILogin login = m_cGUIMgr.GetGUILogin();
                login.Show();
                break;
        }
    }

    /// <summary>
    /// Handlers are attached only when the base actually built the panel, so repeated Show calls
    /// never add duplicate GUIComponentEvent components.
    /// </summary>
    protected override bool CreateGUI()
    {
        if (base.CreateGUI())
        {
            GUIComponentEvent evt = m_cClose.AddComponent<GUIComponentEvent>();
            evt.AddIntputDelegate(OnClose);


            evt = m_cBtnLogin.AddComponent<GUIComponentEvent>();
            evt.AddIntputDelegate(OnLogin);
            evt= m_cBtnRegister.AddComponent<GUIComponentEvent>();
            evt.AddIntputDelegate(OnRegister);

            evt = m_cBtnOneKeyReg.AddComponent<GUIComponentEvent>();
            evt.AddIntputDelegate(OnOneKeyRegister);
            return true;
        }
        return false;
    }


    /// <summary>
    /// Credentials are saved only when they differ from the stored ones; the HTTP login is sent
    /// either way once Check passes.
    /// </summary>
    private void OnLogin(GUI_INPUT_INFO info, object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                string name = m_cInputAccount.text;
                string pass = m_cInputPassword.text;

                if (Check(name, pass))
                {
                    if (!name.Equals(GameGlobal.m_strUserAccount) || !pass.Equals(GameGlobal.m_strPassword))
                    {
                        GameGlobal.m_strUserAccount = name;
                        GameGlobal.m_strPassword = pass;
                        GameGlobal.SaveGameAccount();
                    }
                   
                    m_cGUIMgr.GetGUILoading().Show();
                    HTTPAgent.HTTPLogin(name,pass);
                }
                break;
        }
    }
    
    /// <summary>
    /// Hides this panel and shows the create-account panel from the GUI manager.
    /// </summary>
    private void OnRegister(GUI_INPUT_INFO info, object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                 Hiden();

                 GUICreateAccount_NewPlayer createAccount = m_cGUIMgr.GetGUICreateAccount_NewPlayer();
                 createAccount.Show();
                break;
        }
    }

   

    /// <summary>
    /// An empty saved account registers straight away with the publish channel. Otherwise a yes/no
    /// dialog runs first, and OnPressYesNo sends the same request on yes.
    /// </summary>
    private void OnOneKeyRegister(GUI_INPUT_INFO info, object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                if (GameGlobal.m_strUserAccount.Equals(string.Empty))
                {
                    m_cGUIMgr.GetGUILoading().Show();
                    HTTPAgent.HTTPOneKeyRegister(GameGlobal.PublishChannel);
                }
                else
                {
                    m_cGUIMgr.GetMessage().ShowMessageYesNo("您已存在帐号是否要一键注册？\n[C88383](已经记录的帐号会被覆盖)[-]", OnPressYesNo, null);
                }
                break;
        }
    }

    /// <summary>
    /// Yes shows the loading screen and sends the one-key registration request; no leaves the saved
    /// account unchanged.
    /// </summary>
    private void OnPressYesNo(bool isYes, object[] arg)
    {
        if (isYes)
        {
            m_cGUIMgr.GetGUILoading().Show();
            HTTPAgent.HTTPOneKeyRegister(GameGlobal.PublishChannel);
        }
    }
}
