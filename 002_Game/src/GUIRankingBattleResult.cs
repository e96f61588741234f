/*
 * Result panel for ranking battles. Show builds it, centres it and shows it, and the build hooks
 * the OK button. Pressing OK hides the panel, goes back to the previous scene and opens the
 * ranking screen.
 */
using Game.Base;
using UnityEngine;

public class GUIRankingBattleResult : GUI5v5BattleReslutBase
{
    public GUIRankingBattleResult(GUIManager mgr)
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

            //打开排名好友界面
            bool rt = Game.Base.Singleton<GameManager>.GetInstance().GetSceneMgr().ReturnLastScene();            
            
			// When ReturnLastScene reports false, ChangeArea runs instead. Either way, one of the
			// two scene calls comes before the ranking screen opens.
			if (rt == false)
			{
				Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeArea();
			}
            m_cGUIMgr.GetGUIRanking().Show();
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
