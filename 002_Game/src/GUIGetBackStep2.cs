/*
 * Runs the second step of password recovery by showing a question set through SetQuestion and
 * taking an answer. On OK it calls HTTPAgent.HTTPResetPassword with the account and mail stored by
 * GUIGetBackStep1 plus the question and answer. The panel follows the same lazy-create and
 * move-to-show pattern as the other account panels. The answer field is cleared on every Show,
 * while the question label keeps whatever SetQuestion last wrote.
 */
using UnityEngine;

public class GUIGetBackStep2 : GUIBase 
{
            /// <summary>
    /// UI动画路径(自身)
    /// </summary>
    const string GUI_MAIN_PATH = "ROOT/Anchor_Center";
    /// <summary>
    /// UI预制体路径
    /// </summary>
    const string RES_MAIN = "GUILogin/AccountSafe/GetBackPassword2";
    /// <summary>
    /// 关闭按钮
    /// </summary>
    const string GUI_BTN_CLOSE = "All_Button/Close";
    /// <summary>
    /// 确定按钮
    /// </summary>
    const string GUI_BTN_OK = "All_Button/Ok";

    /// <summary>
    /// 输入问题
    /// </summary>
    const string GUI_INPUT_QUESTION = "Dats/Wenti";
    /// <summary>
    /// 输入答案
    /// </summary>
    const string GUI_INPUT_ANSWER = "Dats/DaAn";

    /// <summary>
    /// 确定按钮
    /// </summary>
    protected GameObject m_cBtnOk;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    protected GameObject m_cClose;

    /// <summary>
    /// 问题输入框
    /// </summary>
    protected UILabel m_cInputQuestion;
    /// <summary>
    /// 答案输入框
    /// </summary>
    protected UIInput m_cInputPass;

    /// <summary>
    /// 问题
    /// </summary>
    public string m_strQuestion;
    /// <summary>
    /// 答案
    /// </summary>
    public string m_strAnswer;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="mgr"></param>
    public GUIGetBackStep2(GUIManager mgr)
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
            // The question is shown in a UILabel rather than an input, so it is display-only on
            // this panel.
            m_cInputQuestion = m_cGUIObject.transform.Find(GUI_INPUT_QUESTION).GetComponent<UILabel>();
            m_cInputPass = m_cGUIObject.transform.Find(GUI_INPUT_ANSWER).GetComponent<UIInput>();
            GUIComponentEvent cEvent = m_cClose.AddComponent<GUIComponentEvent>();
            cEvent.AddIntputDelegate(OnClose);
            cEvent = m_cBtnOk.AddComponent<GUIComponentEvent>();
            cEvent.AddIntputDelegate(OnOK);

            return true;
        }

        return false;
    }

    /// <summary>
    /// 设置问题
    /// </summary>
    /// <param name="question"></param>
    public void SetQuestion(string question)
    {
        // m_cInputQuestion is assigned only in CreateGUI, so Show must have run at least once
        // before this is called. OnOK sends the stored m_strQuestion, not the label text.
        m_strQuestion = question;
        m_cInputQuestion.text = m_strQuestion;
    }

    /// <summary>
    /// 显示
    /// </summary>
    public override void Show()
    {
        CreateGUI();

        // Clears the previous answer but leaves the question alone, so a question set earlier
        // survives showing the panel again.
        m_cInputPass.text = string.Empty;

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

    void OnOK(GUI_INPUT_INFO info, object[] arg)
    {
        if (GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK == info.m_eType)
        {
            m_strAnswer = m_cInputPass.text;
            // A null or empty answer only produces a message: no request is sent and the panel
            // stays open.
            if (m_strAnswer == null || m_strAnswer.Equals(string.Empty))
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("答案不能为空");
            }
            else 
            {
                // Here the loading panel is reached through the GameManager singleton's GUI
                // manager.
                Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
                // Account and mail come from the first step's public fields. If that step never
                // submitted, they are still null, since string fields default to null.
                string strAccount = m_cGUIMgr.GetGUIGetBackStep1().m_strAccount;
                string strMail = m_cGUIMgr.GetGUIGetBackStep1().m_strMail;
                HTTPAgent.HTTPResetPassword(strAccount, strMail, m_strQuestion, m_strAnswer);
            }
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
