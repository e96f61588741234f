/*
 * A modal message dialog that shows either a one-button prompt or a yes/no prompt and reports the
 * choice through an OnPressYesNo callback. Each ShowMessage call first hides the loading screen.
 * Show then runs CreateGUI, which destroys any previous dialog object and loads the two prefabs
 * once. The caller then instantiates a fresh prefab, wires its buttons and positions it. Every
 * button calls Hiden before the callback, and after setup CheckGuide may start the tutorial guide
 * if it targets this dialog's ID.
 */
using UnityEngine;
using Game.Base;
using Game.Utili;

public class GUIMessage : GUIBase
{
    /// <summary>
    /// isYes is true only from the yes button; cancel and close pass false. arg is whatever the
    /// last ShowMessageYesNo call stored.
    /// </summary>
    public delegate void OnPressYesNo(bool isYes, object[] arg);

    private const int MESSAGE_TYPE_YES = 0;                                   
    private const int MESSAGE_TYPE_YES_NO = 1;                                
    private const int MESSAGE_TYPE_SNEAK = 2;


    public const string GUI_MAIN_PATH = "ROOT/Anchor_Center";          
    public const string RES_MESSAGE_YES = "Message/GUIMessageYes";     
    public const string RES_MESSAGE_YES_NO = "Message/GUIMessageYesNo";
    public const string GUI_0_TEXT = "Dats/Message";                    
    public const string GUI_BTN_0_YES_CENTER = "All_Button/Yes_Center";
	public const string GUI_BTN_0_CLOSE = "All_Button/Close";			


    public const string GUI_1_MESSAGE_TEXT = "Dats/Message";            
    public const string GUI_BTN_1_YES = "All_Button/Yes";               
	public const string GUI_BTN_1_CANCEL = "All_Button/Cancel";			
	public const string GUI_BTN_1_CLOSE = "All_Button/Close";			


    /// <summary>
    /// Prefabs for the one-button and yes/no layouts, loaded on first use and dropped by Destory.
    /// </summary>
    GameObject m_cResMessageType_0;
    GameObject m_cResMessageType_1;

    /// <summary>
    /// Found again on every CreateGUI and used as the parent of each new dialog.
    /// </summary>
    GameObject m_cAnchor;

    //0 - Yes
    //1 - YesNo
    //2 - Sneak
    int m_iCurType;

    public OnPressYesNo m_delOnPressYes = null;

    /// <summary>
    /// Extra values given to ShowMessageYesNo and handed back to the callback unchanged.
    /// </summary>
    object[] m_cArgs;

    public GUIMessage(GUIManager mgr)
        : base(mgr)
    {
        // CheckGuide compares this ID against the guide table.
        m_iID = GUI_DEFINE.GUI_MESSAGE_YES;
        m_eLayer = GUILAYER.GUI_MESSAGE1;
    }


    public override void Initialize()
    {}

    /// <summary>
    /// Destroys the previous dialog so only one copy exists; the new one is instantiated by the
    /// ShowMessage caller after this returns.
    /// </summary>
    void CreateGUI()
    {
        if ( m_cGUIObject != null )
        {
            Object.Destroy(m_cGUIObject);
        }
		m_cAnchor = GameObject.Find(GUI_MAIN_PATH);
        if (m_cResMessageType_0 == null)
        {
            m_cResMessageType_0 = Resources.Load(RES_MESSAGE_YES) as GameObject;
        }

        if (m_cResMessageType_1 == null)
        {
            m_cResMessageType_1 = Resources.Load(RES_MESSAGE_YES_NO) as GameObject;
        }
    }

    public override void Show()
    {
        CreateGUI();
        base.Show();
    }

    // ok
    void OnYesButton(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                // Hiding before the callback lets the callback open another dialog on this
                // instance without that dialog being hidden right afterwards.
                Hiden();
                if (m_delOnPressYes != null)
                {
                    m_delOnPressYes(true, m_cArgs);
                }
                break;
        }
    }

    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory()
    {
        m_delOnPressYes = null;
        m_cResMessageType_0 = null;
        m_cResMessageType_1 = null;
        m_cAnchor = null;
        // Resetting the type and clearing the prefabs makes the next CreateGUI load them again.
        m_iCurType = -1;
        base.Destory();
    }

    void OnCancelButton(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                Hiden();
                if (m_delOnPressYes != null)
                {
                    m_delOnPressYes(false, m_cArgs);
                }
                break;
        }
    }

    void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                Hiden();
                if (m_delOnPressYes != null)
                {
                    m_delOnPressYes(false, m_cArgs);
                }
                break;
        }
    }

    /// <summary>
    /// Without a callback, both buttons only close the dialog.
    /// </summary>
    public void ShowMessageYes(string text)
    {
        // A visible loading screen is hidden so it does not cover the dialog.
        GUILoading mgr = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (mgr.IsShow())
        {
            mgr.Hiden();
        }
        m_iCurType = MESSAGE_TYPE_YES;
        Show();

        // Cleared so a callback from an earlier dialog does not fire for this one.
        m_delOnPressYes = null;

        m_cGUIObject = Object.Instantiate(m_cResMessageType_0) as GameObject;
        SetParent(m_cAnchor.transform);
        UILabel msg = m_cGUIObject.transform.Find( GUI_0_TEXT ).GetComponent<UILabel>();
        msg.text = text;

        GameObject btnClose = m_cGUIObject.transform.Find(GUI_BTN_0_CLOSE).gameObject;
        GameObject btnYes = m_cGUIObject.transform.Find(GUI_BTN_0_YES_CENTER).gameObject;
        GUIComponentEvent comEvent;
        comEvent = btnClose.AddComponent<GUIComponentEvent>();
        comEvent.AddIntputDelegate(OnClose);
        comEvent = btnYes.AddComponent<GUIComponentEvent>();
        comEvent.AddIntputDelegate(OnYesButton);

        SetLocalPos(0, 0);

        CheckGuide();
    }

    /// <summary>
    /// Works like the one-argument form, but the callback receives true from the centre button and
    /// false from close.
    /// </summary>
    public void ShowMessageYes(string text, OnPressYesNo onPress)
    {
        
        GUILoading mgr = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (mgr.IsShow())
        {
            mgr.Hiden();
        }
        m_iCurType = MESSAGE_TYPE_YES;
        Show();

        m_delOnPressYes = onPress;

        m_cGUIObject = Object.Instantiate(m_cResMessageType_0) as GameObject;
        SetParent(m_cAnchor.transform);
        UILabel msg = m_cGUIObject.transform.Find(GUI_0_TEXT).GetComponent<UILabel>();
        msg.text = text;

        GameObject btnClose = m_cGUIObject.transform.Find(GUI_BTN_0_CLOSE).gameObject;
        GameObject btnYes = m_cGUIObject.transform.Find(GUI_BTN_0_YES_CENTER).gameObject;
        GUIComponentEvent comEvent;
        comEvent = btnClose.AddComponent<GUIComponentEvent>();
        comEvent.AddIntputDelegate(OnClose);
        comEvent = btnYes.AddComponent<GUIComponentEvent>();
        comEvent.AddIntputDelegate(OnYesButton);

        SetLocalPos(0, 0);

        CheckGuide();
    }

    /// <summary>
    /// Stores arg and onPress before building the dialog, so they are in place before any button
    /// can be clicked.
    /// </summary>
    public void ShowMessageYesNo(string msg, OnPressYesNo onPress, params object[] arg)
    {
        GUILoading mgr = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (mgr.IsShow())
        {
            mgr.Hiden();
        }
        m_iCurType = MESSAGE_TYPE_YES_NO;
        Show();

        m_cArgs = arg;
        m_delOnPressYes = onPress;

        m_cGUIObject = Object.Instantiate(m_cResMessageType_1) as GameObject;
        SetParent(m_cAnchor.transform);
        // The text label path is shared with the one-button layout.
        UILabel msg_text = m_cGUIObject.transform.Find(GUI_0_TEXT).GetComponent<UILabel>();
        msg_text.text = msg;

        GameObject btnClose = m_cGUIObject.transform.Find(GUI_BTN_1_CLOSE).gameObject;
        GameObject btnYes = m_cGUIObject.transform.Find(GUI_BTN_1_YES).gameObject;
        GameObject btnCancel = m_cGUIObject.transform.Find(GUI_BTN_1_CANCEL).gameObject;
        GUIComponentEvent comEvent;
        comEvent = btnClose.AddComponent<GUIComponentEvent>();
        comEvent.AddIntputDelegate(OnClose);
        comEvent = btnYes.AddComponent<GUIComponentEvent>();
        comEvent.AddIntputDelegate(OnYesButton);
        comEvent = btnCancel.AddComponent<GUIComponentEvent>();
        comEvent.AddIntputDelegate(OnCancelButton);

        SetLocalPos(0, 0);

        CheckGuide();
    }

    /// <summary>
    /// Starts the guide only when the base check passes and the guide's target GUI ID equals this
    /// dialog's ID; the base result is returned either way.
    /// </summary>
    public override bool CheckGuide()
    {
        bool check = false;
        check = base.CheckGuide();

        if (check && Game.Base.Singleton<GUIGuideManager>.GetInstance().CGuideTable.GuideGUIID == m_iID)
        {
            Game.Base.Singleton<GUIGuideManager>.GetInstance().StartGuide();
        }
        return check;
    }
}
