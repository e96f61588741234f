/*
 * Result panel for threaten-hero battles. Show builds it, centres it and shows it, and the build
 * hooks the OK button. Pressing OK hides the panel, tries to return to the last scene, and falls
 * back to ChangeArea when that returns false.
 */
using Game.Base;
using UnityEngine;

public class GUIThreatenHeroBattleResult : GUI5v5BattleReslutBase
{
    public GUIThreatenHeroBattleResult(GUIManager mgr)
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

            if (Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().ReturnLastScene() == false)
            {
                Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeArea();
            }
            // The search hero screen is shown and then refreshed, the same Show-then-Refresh order
            // the battle screens use when they open their result panels.
            m_cGUIMgr.GetGUISearchHero().Show();
            m_cGUIMgr.GetGUISearchHero().Refresh();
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
