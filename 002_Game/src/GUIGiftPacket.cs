/*
 * Shows a fixed gift-reward panel centred under the scene's anchor, building it from its prefab on
 * the first Show. Hiding moves it far off screen, and both button handlers simply hide it.
 */
using UnityEngine;


public class GUIGiftPacket : GUIBase
{
    private const string RES_MAIN = "GUIGiftPacket/LiBaoJiangLi";


    public GUIGiftPacket(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public override void Initialize()
    {

    }

    public override void Show()
    {
        // Instantiated only on the first Show; later calls just reposition and show it.
        if (null == m_cGUIObject)
        {
            GameObject guiMgrs = GameObject.Find("ROOT/Anchor_Center");
            m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
            m_cGUIObject.transform.parent = guiMgrs.transform;
            m_cGUIObject.transform.localScale = Vector3.one;

        }

        SetLocalPos(0, 0);

        base.Show();
    }
    public override void Hiden()
    {
        // Moves the panel to 10000 on every axis before the base hide.
        SetLocalPos(Vector3.one * 10000);

        base.Hiden();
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
    /// <summary>
    /// Like OnClose, a click only hides the panel.
    /// </summary>
    private void OnOk( GUI_INPUT_INFO  info   , object[]  arg  )
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }
}
