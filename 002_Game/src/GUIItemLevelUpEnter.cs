/*
 * Shows an item level-up entry panel with a close button and three buttons. Each of the three
 * opens another panel from the GUI manager (compose, level-up or extend) and then hides this one.
 * The prefab is built on the first Show only. Every Show then centres it, runs the guide check and
 * calls the base Show, and hiding moves it far off-screen.
 */
using Game.Base;
using UnityEngine;

public class GUIItemLevelUpEnter : GUIBase
{
    private const string RES_MAIN                       = "GUIItemLevelUp/GUIItemLevelEnter";
    private const string GUI_ANCHOR                     = "ROOT/Anchor_Center"; 
    private const string ITEM_COMPOSE_BTN_PATH          = "Buttons/HeCheng";
    private const string ITEM_LEVELUP_BTN_PATH          = "Buttons/QiangHua";
    private const string ITEM_LEVEL_SHIFT_BTN_PATH      = "Buttons/JiCheng";
    private const string CLOSE_BTN_PATH                 = "Buttons/Close";

    private GameObject m_cItemComposeBtn        = null; 
    private GameObject m_cItemLevelUpBtn        = null;
    private GameObject m_cItemLevelShiftBtn     = null; 
    private GameObject m_cCloseBtn              = null; 

    public GUIItemLevelUpEnter(GUIManager guiManager) : base(guiManager)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
        m_iID    = GUI_DEFINE.GUI_ITEM_LEVEL_UP_ENTER;
    }

    public override void Initialize()
    {
        
    }

    public override void Destory()
    {
        base.Destory();
    }

    public override void Show()
    {
       // Only the first Show builds the prefab and binds the button handlers, so handlers are
       // never added twice on reopening.
       if (m_cGUIObject == null)
       {
           m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;

           GameObject anc_center     = GameObject.Find(GUI_ANCHOR);
           m_cGUIObject.transform.parent = anc_center.transform;
           // Scale is reset to one after the panel is reparented under the centre anchor.
           m_cGUIObject.transform.localScale = Vector3.one;

           m_cItemComposeBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, ITEM_COMPOSE_BTN_PATH);
           m_cItemLevelUpBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, ITEM_LEVELUP_BTN_PATH);
           m_cItemLevelShiftBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, ITEM_LEVEL_SHIFT_BTN_PATH);

           m_cCloseBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, CLOSE_BTN_PATH);

           GUIComponentEvent cEvent = m_cItemComposeBtn.AddComponent<GUIComponentEvent>();
           cEvent.AddIntputDelegate(OnItemComposeBtn);

           cEvent = m_cItemLevelUpBtn.AddComponent<GUIComponentEvent>();
           cEvent.AddIntputDelegate(OnItemLevelUpBtn);


           cEvent = m_cItemLevelShiftBtn.AddComponent<GUIComponentEvent>();
           cEvent.AddIntputDelegate(OnItemLevelShiftBtn);

           cEvent = m_cCloseBtn.AddComponent<GUIComponentEvent>();
           cEvent.AddIntputDelegate(OnClose);
       }

       SetLocalPos(0, 0);
       // The guide check runs on every Show, before base.Show.
       CheckGuide();
       base.Show();
    }

    public override void Hiden()
    {
        // Hiding parks the panel at 1048575 on every axis before the base hide runs.
        SetLocalPos(Vector3.one * 1048575);
        base.Hiden();
    }

    private void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    private void OnItemComposeBtn(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // The target panel is shown first, and this entry panel is hidden afterwards; the
            // other two buttons follow the same order.
            m_cGUIMgr.GetGUIItemCompose().Show();
            Hiden();
        }
    }
    // 道具强化
    private void OnItemLevelUpBtn(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUIItemLevelUp().Show();
            Hiden();
        }
    }
    // 道具继承
    private void OnItemLevelShiftBtn(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUIItemExtend().Show();
            Hiden();
        }
    }

    /// <summary>
    /// Returns the base result unchanged. The guide manager starts a guide only when that result is
    /// true.
    /// </summary>
    public override bool CheckGuide()
    {
        bool Checked = base.CheckGuide();
        if (Checked == true)
        {
            Singleton<GUIGuideManager>.GetInstance().StartGuide();
        }

        return Checked;
    }
}
