/*
 * Runs a bug-report panel. Show builds the prefab under the center anchor on first use, wires the
 * close and send buttons, and moves the panel to the origin. Hiden parks the panel far off-screen
 * instead of destroying it. Send reads the input text and refuses an empty message; otherwise it
 * passes the text to SendAgent, hides the panel and shows a thank-you box.
 */
using System;
using UnityEngine;
using Game.Base;

/// <summary>
/// Bug反馈GUI
/// </summary>
public class GUIBug : GUIBase
{
    const int TAG_MAIN_RANKING = 0;
    const int TAG_MATCH = 1;

    private const string GUI_ANCHOR = "Anchor_Center";
    private const string RES_MAIN = "Bug/Bug";
    private const string GUI_BTN_SEND = "All_Button/Send_Center";
    private const string GUI_BTN_CLOSE = "All_Button/Close";
    private const string GUI_INPUT_WINDOW = "Dats/Input";
    private const string GUI_LABEL = "Label";

    /// <summary>
    /// Found once in CreateGUI and read by OnSend, so Show must have run before any send click.
    /// </summary>
    private UIInput m_cInputMsg;

    /// <summary>
    /// 初始化构造
    /// </summary>
    /// <param name="guiMgr"></param>
    public GUIBug(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    #region implemented abstract members of GUIBase

    public override void Initialize()
    {
        
    }

    #endregion

    #region override methods

    public override void Show()
    {
        CreateGUI();
        SetLocalPos(0,0);
        base.Show();
    }

    /// <summary>
    /// Returns early when the panel is already hidden. Hiding moves the object to
    /// (10000,10000,10000), so it stays loaded and the next Show only repositions it.
    /// </summary>
    public override void Hiden()
    {
        if (!IsShow())
        {
            return;
        }

        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    #endregion

    #region methods

    /// <summary>
    /// Returns at once when the object exists, so repeated Show calls never create a second copy or
    /// add duplicate button handlers.
    /// </summary>
    public void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }
        GameObject anchor = GameObject.Find(GUI_ANCHOR);
        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject; //创建
        SetParent(anchor.transform);

        GameObject cBtnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        GameObject cBtnSend = m_cGUIObject.transform.Find(GUI_BTN_SEND).gameObject;

        m_cInputMsg = m_cGUIObject.transform.Find(GUI_INPUT_WINDOW).GetComponent<UIInput>();

        GUIComponentEvent events = cBtnClose.AddComponent<GUIComponentEvent>();
        events.AddIntputDelegate(OnClose);

        events = cBtnSend.AddComponent<GUIComponentEvent>();
        events.AddIntputDelegate(OnSend);
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public override void Refresh()
    {
        base.Refresh();
    }

    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    private void OnSend(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            string sendText = m_cInputMsg.text;
            // Only an exactly empty string is rejected; whitespace-only text still goes to
            // ReqSendBug.
            if(sendText.Equals(string.Empty))
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("Bug描述不能为空");
                return;
            }
            Singleton<SendAgent>.GetInstance().ReqSendBug(sendText);
            Hiden();

            m_cGUIMgr.GetMessage().ShowMessageYes("谢谢您对我们游戏的支持!!");
        }
    }

    #endregion
}
