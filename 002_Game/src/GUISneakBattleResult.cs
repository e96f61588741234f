/*
 * Result panel for sneak battles. Show builds it, centres it and shows it, and the build hooks the
 * OK button. Pressing OK hides the panel and opens the sneak attack field reward panel. No scene
 * call is made on this path.
 */
using Game.Base;
using UnityEngine;

public class GUISneakBattleResult : GUI5v5BattleReslutBase
{
    public GUISneakBattleResult(GUIManager mgr)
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
            // This panel is hidden first, so the reward panel opens with it already gone.
            Hiden();


            //打开血战到底奖励界面
            GUISneakAttackFieldReward cReward = m_cGUIMgr.GetGUISneakAttackFieldReward();
            cReward.Show();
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
