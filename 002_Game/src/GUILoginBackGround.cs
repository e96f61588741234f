/*
 * Shows the static login background prefab on the background layer. Show creates it once under the
 * center anchor and moves it to the origin, and Hiden moves it 10000 units away on each axis.
 */
using UnityEngine;

public class GUILoginBackGround : GUIBase {


    private const string GUI_ANCHOR = "ROOT/Anchor_Center";

    private const string RES_MAIN = "GUILogin/LoginBackGround";

    private GameObject m_cAnchor;

    public GUILoginBackGround(GUIManager guiMgr)
        : base(guiMgr)
    {
    }

    /// <summary>
    /// Unlike GUILogin, this class assigns the layer in Initialize rather than in the constructor.
    /// </summary>
    public override void Initialize()
    {
        m_eLayer = GUILAYER.GUI_BACKGROUND;
    }

    private void CreateGUI()
    {
        
        // This guard keeps a single instance across repeated Show calls.
        if (m_cGUIObject != null)
        {
            return;
        }
        m_cAnchor = GameObject.Find(GUI_ANCHOR);
        GameObject res = Resources.Load(RES_MAIN) as GameObject;
        m_cGUIObject = GameObject.Instantiate(res) as GameObject;
        SetParent(m_cAnchor.transform);
    }

    public override void Show()
    {
        CreateGUI();
        SetLocalPos(0f, 0f);
    }

    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000f);
    }

    public override void Destory()
    {
        base.Destory();
    }
}
