/*
 * Result panel for the sneak battle viewing screen. Show builds it, centres it and shows it, and
 * the build hooks the OK button. Pressing OK hides the panel and returns to the last scene, or
 * calls ChangeArea when that reports false. It then opens the sneak attack field on tag 1 and
 * sends the sneak attack revenge request.
 */
using Game.Base;
using UnityEngine;

public class GUISneakBattleLookResult : GUI5v5BattleReslutBase
{
    public GUISneakBattleLookResult(GUIManager mgr)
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

            // The false branch makes sure one scene call still happens before the sneak attack
            // field opens.
            if (Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().ReturnLastScene() == false)
            {
                Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeArea();
            }

            // The field is shown first and then switched to tag 1. The revenge request goes out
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

    public override void Destory()
    {
        base.Destory();
    }
}
