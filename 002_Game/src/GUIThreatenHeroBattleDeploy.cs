/*
 * Deploy screen for a battle against a hero chosen by table id. The caller sets IHeroTableID, Show
 * opens the enemy deploy area, and OK shows the loading panel and sends the hero id with
 * m_lstPlayerDeployID before hiding.
 */
using UnityEngine;

/// <summary>
/// 威胁武将战斗布阵
/// </summary>
public class GUIThreatenHeroBattleDeploy : GUIArmyDeployBase
{
	/// <summary>
	/// Hero table id that OnOK sends. Hiden resets it to -1, so it must be set after the last hide.
	/// </summary>
	int m_iHeroTableID;

    public GUIThreatenHeroBattleDeploy(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public int IHeroTableID
    {
        get { return m_iHeroTableID; }
        set { m_iHeroTableID = value; }
    }

    public override void Initialize()
    {
		
    }
    protected override bool CreateGUI()
    {
        if (base.CreateGUI())
        {
            AddEffectFight();

            GUIComponentEvent cComponentEvent;
            cComponentEvent = m_cBtnQuit.AddComponent<GUIComponentEvent>();
            cComponentEvent.AddIntputDelegate(this.OnQuit);
            cComponentEvent = m_cBtnFight.AddComponent<GUIComponentEvent>();
            cComponentEvent.AddIntputDelegate(this.OnOK);
        }
        return true;
    }

    /// <summary>
    /// The show.
    /// </summary>
    public override void Show()
    {
        CreateGUI();
       
        EnemyDeployOpen();

        SetLocalPos(0, 0);

        base.Show();
    }

    /// <summary>
    /// The hiden.
    /// </summary>
    public override void Hiden()
    {
		m_iHeroTableID = -1;
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    /// <summary>
    /// The destory.
    /// </summary>
    public override void Destory()
    {        
        base.Destory();
    }

    /// <summary>
    /// The quit.
    /// </summary>
    private void OnQuit(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Quit only hides this panel; no other panel is reopened.
            Hiden();
           
        }
    }

    /// <summary>
    /// The OK.
    /// </summary>
    private void OnOK(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUILoading().Show();
            // The id is read here before Hiden resets it to -1, so the send must stay ahead of the
            // hide. The layout is sent without any check for empty slots.
            Game.Base.Singleton<SendAgent>.GetInstance().GiveSearchHeroFight(m_iHeroTableID,m_lstPlayerDeployID);

            Hiden();
        }
    }



}
