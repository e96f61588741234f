/*
 * Shows the result panel after the abyss monster battle. It holds a boss flag that callers set
 * through BIsBoss and passes that flag to the reward panel. CreateGUI wires the OK button only
 * when the base CreateGUI succeeds. An OK click opens the reward panel and then hides this one.
 */
using UnityEngine;
using Game.Base;
using Game.Utili;

public class GUIAbyssMonsterBattleResult : GUI5v5BattleReslutBase
{
    private bool m_bIsBoss;

    public GUIAbyssMonsterBattleResult(GUIManager mgr)
        : base(mgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL2;        
    }

    public bool BIsBoss
    {
        get { return m_bIsBoss; }
        set { m_bIsBoss = value; }
    }

    public override void Initialize()
    {


    }

    /// <summary>
    /// Returns false without adding a handler when the base build fails, so a failed build never
    /// leaves a half-wired OK button.
    /// </summary>
    public override bool CreateGUI()
    {
        if (base.CreateGUI())
        {
            GUIComponentEvent guiComEvent = CBtnOk.AddComponent<GUIComponentEvent>();
            guiComEvent.AddIntputDelegate(OnOkButton);
        }
        else
        {
            return false;
        }

        return true;
    }

    void OnOkButton(GUI_INPUT_INFO info, object[] arg)
    {

        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            GUIAbyssMonsterBattleReward reward = m_cGUIMgr.GetGUIAbyssMonsterBattleReward();
            // The flag has to be copied before reward.Show, because that Show branches on it at
            // once to decide whether to leave the abyss flow.
            reward.BIsBoos = m_bIsBoss;
            reward.Show();
            Hiden();
        }
    }

    public override void Hiden()
    {
        base.Hiden();
    }

    public override void Show()
    {
        CreateGUI();
        SetLocalPos(0, 0);
        base.Show();
    }

    public override void Refresh()
    {
        base.Refresh();


    }
}
