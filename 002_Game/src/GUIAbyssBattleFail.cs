/*
 * A popup for a lost abyss battle that is built once from a Resources prefab, hidden by moving it
 * away, and reused on the next Show.
 */
using UnityEngine;

public class GUIAbyssBattleFail : GUIBase
{
    public GUIAbyssBattleFail(GUIManager guiMgr) : base(guiMgr)
    {
        // The layer fixes the panel's z depth in the base position helpers.
        m_eLayer = GUILAYER.GUI_PANEL2;
    }

    public override void Initialize()
    {

    }


    private const string RES_MAIN = "GUIAbyssMonster/Help_Abyss_Fail";

    private void CreateGUI()
    {
        // Repeated Show calls reuse the existing object instead of loading the prefab again.
        if (m_cGUIObject != null)
        {
            return;
        }


        GameObject rootObj = GameObject.Find("ROOT/Anchor_Center");

        //创建界面
        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        SetParent(rootObj.transform);

        GameObject objBtnClose = m_cGUIObject.transform.Find("All_Button/Close").gameObject;
        GUIComponentEvent component = objBtnClose.AddComponent<GUIComponentEvent>();
        component.AddIntputDelegate(OnClose, new object[0]);

    }

    public override void Show()
    {
        CreateGUI();
        SetLocalPos(0, 0);

        base.Show();
    }

    public override void Hiden()
    {
        // Only x and y take the 10000; z is still set from the layer, and the base then resumes
        // any stored return GUI.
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
}
