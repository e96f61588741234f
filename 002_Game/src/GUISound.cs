/*
 * Settings panel with two checkboxes that switch the game's sound on or off. The panel is built on
 * first use and parked off-screen. Show makes the checkboxes match the sound manager's BEnable
 * before moving the panel into view. Clicking "open" enables sound, starts background music and
 * saves 1 in GameGlobal.s_iSound. Clicking "close" stops the music, disables sound and saves 0.
 * GUIStartNewGame reads the same setting at startup.
 */
using System;
using CodeTitans.JSon;
using Game.Base;
using Game.Utili;
using UnityEngine;

public class GUISound : GUIBase
{
    private const string GUI_ANCHOR             =  "ROOT/Anchor_Center";
    private const string RES_SHOP_GUI           = "GUISound/GUISound";

    private const string GUI_BTN_CLOSE          = "All_Button/Close";
    private const string GUI_SOUNDOPEN          = "Dats/Open";
    private const string GUI_SOUNDCLOSE         = "Dats/Close";
    private const string GUI_MARE               = "Checkmark";

    private GameObject m_cAnchor;
    private GameObject m_cClose;
    private GameObject m_cGUISoundOpen;
    private GameObject m_cGUISoundClose;
    public  bool       G_nCurrentSoundOpen;
    public GUISound(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public override void Initialize()
    {
    }

    /// <summary>
    /// Public and safe to call again, since it builds only while m_cGUIObject is null; the new
    /// panel is parked at 100000 so it stays unseen until Show.
    /// </summary>
    public void CreateGUI()
    {
        if (m_cGUIObject == null)
        {
            m_cAnchor = GameObject.Find(GUI_ANCHOR);
            m_cGUIObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(RES_SHOP_GUI));
            SetParent(m_cAnchor.transform);
            SetLocalPos(Vector3.one * 100000.0f);
            m_cClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
            m_cGUISoundOpen = m_cGUIObject.transform.Find(GUI_SOUNDOPEN).gameObject;
            m_cGUISoundClose = m_cGUIObject.transform.Find(GUI_SOUNDCLOSE).gameObject;
            //nguiEvent
            GUIComponentEvent compEvent = m_cClose.AddComponent<GUIComponentEvent>();
            compEvent.AddIntputDelegate(OnClose);

            compEvent = m_cGUISoundOpen.AddComponent<GUIComponentEvent>();
            compEvent.AddIntputDelegate(OnSoundOpen);

            compEvent = m_cGUISoundClose.AddComponent<GUIComponentEvent>();
            compEvent.AddIntputDelegate(OnSoundClose);
        }
    }

    public override void Destory()
    {
        base.Destory();
    }

    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    private void OnSoundOpen(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // BEnable is set before PlayBGM, and the chosen state is saved at once so the next
            // start can restore it.
            GameManager.GetInstance().GetSoundManager().BEnable = true;
            GameManager.GetInstance().GetSoundManager().PlayBGM(2, "BGM_01");
            GameGlobal.s_iSound = 1;
            GameGlobal.SaveSoundSetting();
        }
    }

    private void OnSoundClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Music is stopped before sound is disabled, then 0 is saved as the setting.
            GameManager.GetInstance().GetSoundManager().StopBGM();
            GameManager.GetInstance().GetSoundManager().BEnable = false;
            GameGlobal.s_iSound = 0;
            GameGlobal.SaveSoundSetting();
        }
    }
    /// <summary>
    /// Exactly one checkbox is checked, taken from the manager's current state rather than the
    /// saved value.
    /// </summary>
    public override void Show()
    {
        CreateGUI();
        bool bSoundOpen = GameManager.GetInstance().GetSoundManager().BEnable ;
        UICheckbox openBox = m_cGUISoundOpen.GetComponent<UICheckbox>();
        UICheckbox CloseBox = m_cGUISoundClose.GetComponent<UICheckbox>();
        if (bSoundOpen)
        {
            CloseBox.isChecked = false;
            openBox.isChecked = true;
        }
        else
        {
            CloseBox.isChecked = true;
            openBox.isChecked = false;
        }
        SetLocalPos(0.0f, 0.0f);
        base.Show();
    }

    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 65535.0f);
        base.Hiden();
    }
}
