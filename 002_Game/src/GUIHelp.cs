/*
 * Shows a help page loaded from whatever resource path StrResPath holds, with a single close
 * button. Show builds it only when no instance exists and the path is non-empty, then positions
 * it. Hiden destroys the instance instead of moving it away, so a later Show builds it again.
 */
using UnityEngine;

public class GUIHelp: GUIBase
{
    const string ROOT_PATH = "ROOT/Anchor_Center";
    const string BTN_CLOSE = "All_Button/Close";

    //gui object
    private GameObject m_cCloseButton = null;

    //datum
    private string m_strResPath = string.Empty;

    public GUIHelp( GUIManager guiMgr ):base( guiMgr )
    {
		m_eLayer = GUILAYER.GUI_PANEL1;
    }

    public string StrResPath
    {
        get
        {
            return m_strResPath;
        }
        set
        {
            m_strResPath = value;
        }
    }


    public override void Initialize()
    {
    }

    public override void Refresh()
    {
        base.Refresh();
    }

    public override void Show()
    {
         CreateGUI();
         SetLocalPos(0f, 0f);
         base.Show();
    }

    void CreateGUI()
    {
        // An existing instance is reused, and with no path there is nothing to load, so both
        // conditions must hold before building.
        if (m_cGUIObject == null && !m_strResPath.Equals(string.Empty))
        {
            m_cGUIObject = UnityEngine.Object.Instantiate(Resources.Load(this.m_strResPath)) as GameObject;

            GameObject root = GameObject.Find(ROOT_PATH);
            SetParent(root.transform);

            m_cCloseButton = m_cGUIObject.transform.Find(BTN_CLOSE).gameObject;
            GUIComponentEvent oGUIEvent = m_cCloseButton.gameObject.AddComponent<GUIComponentEvent>();
            oGUIEvent.AddIntputDelegate(OnCloseBtn);
        }
        return;
    }

    public override void Hiden()
    {
        if (m_cGUIObject != null)
        {
            // Destroying the instance means the prefab is loaded and wired again on a later Show,
            // possibly from a different path.
            UnityEngine.Object.Destroy(m_cGUIObject);
        }
        base.Hiden();
    }
    public override void Destory()
    {
        base.Destory();
    }

    void OnCloseBtn(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    Hiden();
                }
                break;
        }
    }
}
