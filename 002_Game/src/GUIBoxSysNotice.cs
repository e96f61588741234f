/*
 * A single-button notice box whose text comes from ShowText. The prefab is instantiated on the
 * first Show and then kept; later Show calls only copy the current ShowText into the label. The
 * close button and the centre button both just hide the box, which is parked off screen rather
 * than destroyed.
 */
using UnityEngine;
using System;
using Game.Utili;

public class GUIBoxSysNotice : GUIBase
{
    private const int MESSAGE_TYPE_YES = 0;                                   
    private const int MESSAGE_TYPE_YES_NO = 1;                                
    private const int MESSAGE_TYPE_SNEAK = 2;

    public const string GUI_MAIN_PATH = "ROOT/Anchor_Center";       
    public const string RES_MESSAGE_SYSNOTICE = "Message/GUIBoxSysNotice";  
    public const string GUI_TEXT = "Dats/Message";                          
    public const string GUI_BTN_YES_CENTER = "All_Button/Yes_Center";       
    public const string GUI_BTN_CLOSE = "All_Button/Close";                 

    GameObject m_cResSysMessage;
    GameObject m_cAnchor;
    UILabel m_cLabelMsg;
    /// <summary>
    /// Set before Show; changing it while the box is shown does not update the label until Show is
    /// called again.
    /// </summary>
    string m_cShowText;
    public string ShowText
    {
        get { return m_cShowText; }
        set { m_cShowText = value; }
    }

    public GUIBoxSysNotice(GUIManager mgr)
        : base(mgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL3;
    }

    public override void Initialize()
    {}

    /// <summary>
    /// Runs only while no GUI object exists; the label gets ShowText here because the copy in Show
    /// is skipped on the first call, when the label is still null.
    /// </summary>
    void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }
        m_cAnchor = GameObject.Find(GUI_MAIN_PATH);
        m_cResSysMessage = Resources.Load(RES_MESSAGE_SYSNOTICE) as GameObject;
        m_cGUIObject = UnityEngine.Object.Instantiate(m_cResSysMessage) as GameObject;
        SetParent(m_cAnchor.transform);
        m_cLabelMsg = m_cGUIObject.transform.Find(GUI_TEXT).GetComponent<UILabel>();
        m_cLabelMsg.text = m_cShowText;
        GameObject btnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        GameObject btnYes = m_cGUIObject.transform.Find(GUI_BTN_YES_CENTER).gameObject;
        GUIComponentEvent comEvent;
        comEvent = btnClose.AddComponent<GUIComponentEvent>();
        comEvent.AddIntputDelegate(OnClose);
        comEvent = btnYes.AddComponent<GUIComponentEvent>();
        comEvent.AddIntputDelegate(OnYesButton);
        SetLocalPos(0, 0);
    }

    public override void Show()
    {
        if (m_cLabelMsg != null)
        {
            m_cLabelMsg.text = m_cShowText;
        }
        CreateGUI();
        // This later call decides the final position on every Show, including the first.
        SetLocalPos(Vector3.one);
        base.Show();
    }

    /// <summary>
    /// Both buttons route clicks to a plain Hiden; other input types are ignored.
    /// </summary>
    void OnYesButton(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                Hiden();
                break;
        }
    }

    public override void Hiden()
    {
        // Parked far off screen instead of being deactivated or destroyed.
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory()
    {
        m_cAnchor = null;
        base.Destory();
    }

    void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                Hiden();
                break;
        }
    }
}
