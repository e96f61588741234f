/*
 * Result panel for the peak battle. Show builds it, centres it and shows it, and the build hooks
 * the OK button. Pressing OK returns to the previous scene, shows the loading screen and sends the
 * peak enter request. Only after that does it hide this panel.
 */
using Game.Base;
using UnityEngine;

public class GUIPeakBattleResult : GUI5v5BattleReslutBase
{
    public GUIPeakBattleResult(GUIManager mgr)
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
			Singleton<GameManager>.GetInstance().GetSceneMgr().ReturnLastScene();
			// Loading is shown before the enter request is sent.
			m_cGUIMgr.GetGUILoading().Show();
			Singleton<SendAgent>.GetInstance().ReqPeakEnter();
            // Hiding comes last here, after the scene change and the request, unlike the result
            // panels that hide first.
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
