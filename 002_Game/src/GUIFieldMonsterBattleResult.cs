/*
 * Result panel for field monster battles, built on the shared base. It wires its OK button once,
 * when the base reports a fresh build. Pressing OK shows the monster reward panel when that panel
 * reports IsDone, then hides both the battle screen and this panel.
 */
using UnityEngine;
using Game.Base;

public class GUIFieldMonsterBattleResult : GUI5v5BattleReslutBase
{

	public GUIFieldMonsterBattleResult(GUIManager mgr) : base(mgr)
	{
		m_eLayer = GUILAYER.GUI_PANEL2;
	}

    public override void Initialize()
    {

    }

    /// <summary>
    /// The handler is added only when the base reports true. A false result is passed back to the
    /// caller unchanged.
    /// </summary>
    public override bool CreateGUI()
    {
        if (base.CreateGUI())
        {
            GUIComponentEvent action = CBtnOk.AddComponent<GUIComponentEvent>();
            action.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(OnOkButton));
        }
		else
		{
			return false;
		}


		
    	return true;
    }

    void OnOkButton(GUI_INPUT_INFO info, object[] arg)
    {

        if (info.m_eType != GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            return;
        }


		// The reward panel opens only when IsDone is true. The hiding below happens in either
		// case.
		if (m_cGUIMgr.GetGUIMonsterCompleteReward().IsDone())
		{
			m_cGUIMgr.GetGUIMonsterCompleteReward().Show();
		}

		m_cGUIMgr.GetGUIFieldMonsterBattle().Hiden();
		Hiden();
    }

    public override void Hiden()
    { 
        base.Hiden();
    }

    public override void Show()
    {
		CreateGUI();
		// The position is reset before the base Show runs.
		SetLocalPos(0.0f, 0.0f);
		base.Show();
    }


	public override void Refresh()
	{
        base.Refresh();
	}
}
