/*
 * Help panel that loads a prefab from Resources on its first Show, parents it under the centre
 * anchor and hides itself when its close button is clicked. Hiding moves the panel far off screen
 * rather than destroying it, so later Shows reuse the same instance.
 */
using UnityEngine;
using Game;
using CodeTitans.JSon;

public class GUIAbyssMonsterRule : GUIBase
{
    private const string RES_MAIN = "GUIHelp/Help_Abyss";
    public GUIAbyssMonsterRule(GUIManager guiMgr) : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL2;
    }

    public override void Initialize()
    {
    }

    private void CreateGUI()
    {
        // Guard so the prefab is instantiated and the close handler attached only once per panel
        // instance.
        if (m_cGUIObject != null)
        {
            return;
        }

        GameObject pkParent = GameObject.Find("ROOT/Anchor_Center");

        GameObject pkRes = (Resources.Load(RES_MAIN) as GameObject);
        m_cGUIObject = GameObject.Instantiate(pkRes) as GameObject;
        
		SetParent(pkParent.transform);
        GameObject close = m_cGUIObject.transform.Find("All_Button/Close").gameObject;
        GUIComponentEvent gue = close.AddComponent<GUIComponentEvent>();
        gue.AddIntputDelegate(OnClose);
    }

    public override void Show()
    {
        CreateGUI();
        SetLocalPos(0.0f, 0.0f);
        base.Show();
    }

    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000.0f);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    private void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    } 
}
