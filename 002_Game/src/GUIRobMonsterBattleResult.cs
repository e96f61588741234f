/*
 * Result panel for rob-monster battles. Show builds it, centres it and shows it, and the build
 * hooks the OK button. Pressing OK opens the rob-monster reward panel and then hides this one.
 */
using Game.Base;
using UnityEngine;


public class GUIRobMonsterBattleResult : GUI5v5BattleReslutBase
{
    public GUIRobMonsterBattleResult(GUIManager mgr)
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
            // The reward panel is shown before this panel hides, the reverse of the result panels
            // that hide first. No scene call is made here.
            m_cGUIMgr.GetGUIRobMonsterBattleReward().Show();

            Hiden();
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
