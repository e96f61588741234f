/*
 * Shows an account-safety menu that branches to two other panels: the reset-password button hides
 * this panel and shows GUIGetBackStep1, and the safe-info button hides it and shows GUISafeLogin.
 * Both target panels are fetched from the shared GUIManager. The prefab is built lazily on the
 * first Show and reused afterwards. Showing and hiding are done by moving the panel's local
 * position, with the base class called last in each case, and every button handler reacts only to
 * click input.
 */
using UnityEngine;

public class GUIAccountSafePanel : GUIBase 
{
        /// <summary>
    /// UI动画路径(自身)
    /// </summary>
    const string GUI_MAIN_PATH = "ROOT/Anchor_Center";
    /// <summary>
    /// UI预制体路径
    /// </summary>
    const string RES_MAIN = "GUILogin/AccountSafe/AccountSafePanel";
    /// <summary>
    /// 关闭按钮
    /// </summary>
    const string GUI_BTN_CLOSE = "All_Button/Close";
    /// <summary>
    /// 重置密码按钮
    /// </summary>
    const string GUI_BTN_RESETPASSWORD = "All_Button/ResetPassword";
    /// <summary>
    /// 设置安全信息按钮
    /// </summary>
    const string GUI_BTN_SETSAFEINFO = "All_Button/SetSafeInfo";

    /// <summary>
    /// 重置密码按钮
    /// </summary>
    protected GameObject m_cBtnResetPassword;
    /// <summary>
    /// 设置安全信息按钮
    /// </summary>
    protected GameObject m_cBtnSetSafeInfo;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    protected GameObject m_cClose;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="mgr"></param>
    public GUIAccountSafePanel(GUIManager mgr)
        : base(mgr)
    {
        // Places the panel on the GUI_PANEL1 layer, the same layer set by the other account-safety
        // panels in this group.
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
        // Builds the UI only once. It returns true when it instantiated the prefab on this call
        // and false when m_cGUIObject already exists, so repeated Show calls reuse the same object
        // and do not attach the event components again.
        if (null == m_cGUIObject)
        {
            GameObject cGuiRoot = GameObject.Find(GUI_MAIN_PATH);
            m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
            // Assigning transform.parent keeps the world transform, so the local scale is reset to
            // one afterwards to keep the prefab at its authored size.
            m_cGUIObject.transform.parent = cGuiRoot.transform;
            m_cGUIObject.transform.localScale = Vector3.one;

            m_cClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
            m_cBtnResetPassword = m_cGUIObject.transform.Find(GUI_BTN_RESETPASSWORD).gameObject;
            m_cBtnSetSafeInfo = m_cGUIObject.transform.Find(GUI_BTN_SETSAFEINFO).gameObject;
            GUIComponentEvent cEvent  = m_cClose.AddComponent<GUIComponentEvent>();
            cEvent.AddIntputDelegate(OnClose);
            cEvent = m_cBtnResetPassword.AddComponent<GUIComponentEvent>();
            cEvent.AddIntputDelegate(OnResetPassword);
            cEvent = m_cBtnSetSafeInfo.AddComponent<GUIComponentEvent>();
            cEvent.AddIntputDelegate(OnSetSafeInfo);

            return true;
        }

        return false;
    }

    /// <summary>
    /// 显示
    /// </summary>
    public override void Show()
    {
        // The return value is not needed here because CreateGUI does nothing after the first call.
        CreateGUI();

        SetLocalPos(0.0f, 0.0f);
        
        base.Show();
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public override void Hiden()
    {
        // Hiding moves the panel to a local position of 100000 on every axis instead of
        // deactivating it.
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

    void OnResetPassword(GUI_INPUT_INFO info, object[] arg)
    {
        if( GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK == info.m_eType )
        {
            // This panel is hidden before the next step is shown, so the two panels are not both
            // at the centre position.
            Hiden();
            GUIGetBackStep1 cGetBack1 = m_cGUIMgr.GetGUIGetBackStep1();
            cGetBack1.Show();
        }
    }

    void OnSetSafeInfo(GUI_INPUT_INFO info, object[] arg)
    {
        if (GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK == info.m_eType)
        {
            Hiden();
            GUISafeLogin cSetSafeLogin = m_cGUIMgr.GetGUISafeLogin();
            cSetSafeLogin.Show();
        }
    }

    void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK == info.m_eType)
        {
            Hiden();
        }
    }
}
