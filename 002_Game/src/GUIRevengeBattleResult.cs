/*
 * Result panel for revenge battles. The build names the root object and hooks the OK button, and
 * Show builds, centres and shows the panel. Pressing OK hides the panel and returns to the
 * previous scene, falling back to ChangeArea. It then opens the sneak attack field on tag 1 and
 * sends the sneak attack revenge request.
 */
using Game.Base;
using UnityEngine;


public class GUIRevengeBattleResult : GUI5v5BattleReslutBase
{
    public GUIRevengeBattleResult(GUIManager mgr)
        : base(mgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL2;
    }

    public override void Initialize()
    {

    }

    public override bool CreateGUI()
    {
        if (base.CreateGUI())
        {
            // The root object is renamed only after the base build succeeds.
            m_cGUIObject.name = "GUIRevengeBattleResult";
            GUIComponentEvent pTole = CBtnOk.AddComponent<GUIComponentEvent>();
            pTole.AddIntputDelegate(OnOkButton);
        }
        else
        {
            return false;
        }

        return true;
    }

    #region Events

    private void OnOkButton(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)	// 点击进行应答
        {
            Hiden();

            if (Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().ReturnLastScene() == false)
            {
                Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeArea();
            }
            // The field is shown before ShowTag switches it to tag 1. The revenge request is sent
            // only after both steps.
            GUISneakAttackField cField = m_cGUIMgr.GetGUISneakAttackField();
            cField.Show();
            cField.ShowTag(1);
            Game.Base.Singleton<SendAgent>.GetInstance().ReqSneakAttackRevenge();
            
        }
    }
    #endregion



    public override void Hiden()
    {
        base.Hiden();

    }

    public override void Show()
    {
        CreateGUI();
        //调整位置到屏幕中心
        SetLocalPos(0, 0);

        base.Show();
    }

    public override void Refresh()
    {
        base.Refresh();
    }
}
