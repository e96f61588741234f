/*
 * Shows the latest chat line in a small bottom-left panel. Clicking the panel hides it and opens
 * the full chat panel. Refresh reads the label that CreateGUI caches, so Show must run before
 * Refresh.
 */
using UnityEngine;
using Game.Base;

public class GUIMinChat : GUIBase
{
    const string RES_MAIN = "GUIChat/MiniChat";
    const string GUI_ANCHOR = "ROOT/Anchor_BottomLeft";
    const string GUI_MINCHAT_LABEL = "nametext";

    private UILabel m_LabelText;

    public GUIMinChat(GUIManager guiMgr)
        : base( guiMgr)
    {
        // Sits on a menu layer; no GUI ID is set here.
        m_eLayer = GUILAYER.GUI_MENU1;
    }

    public override void Initialize()
    {

    }

    public void CreateGUI()
    {
        if (m_cGUIObject == null)
        {
            // Builds the prefab once under the bottom-left anchor and caches its text label.
            GameObject guiAnchor = GameObject.Find(GUI_ANCHOR);
            m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
            SetParent(guiAnchor.transform);
            SetLocalPos(0, 0);
            GameObject labelText = m_cGUIObject.transform.Find(GUI_MINCHAT_LABEL).gameObject;
            // The click handler is on the root object, so a click anywhere on the panel opens the
            // full chat.
            GUIComponentEvent guiEvent = m_cGUIObject.AddComponent<GUIComponentEvent>();
            guiEvent.AddIntputDelegate(OnShowChatPanel);
            m_LabelText = labelText.GetComponent<UILabel>();
        }
    }

    /// <summary>
    /// 打开主聊天框
    /// </summary>
    /// <param name="info"></param>
    /// <param name="arg"></param>
    void OnShowChatPanel(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            m_cGUIMgr.getGUIChat().Show();

        }
    }

    public override void Refresh()
    {
        // Shows the most recent chat text, or clears the label when there is none.
        ChatDat chat = ChatManager.GetInstance().GetLastChat();

        if (chat != null)
        {
            m_LabelText.text = chat.Text;
        }
        else
        {
            m_LabelText.text = string.Empty;
        }



        base.Refresh();


    }

    public override void Show()
    {
        CreateGUI();
        SetLocalPos(0, 0);
        base.Show();

    }

    public override void Hiden()
    {
        // Hides the panel by moving it off screen, keeping the object and its label.
        SetLocalPos(Vector3.one * 10000.0f);
        base.Hiden();

    }

    public override void Destory()
    {
        base.Destory();
    }
}
