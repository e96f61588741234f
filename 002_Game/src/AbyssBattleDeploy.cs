/*
 * The abyss battle deploy panel is built on the shared army deploy base. It turns off the base
 * options for adding or removing armies and for resupplying soldiers. Once the base GUI exists, it
 * wires the quit and fight buttons. Quit asks the server for the abyss monster scene list. Fight
 * shows the loading screen and sends the boss deployment for the current scene.
 */
using Game.Base;
using UnityEngine;

public class AbyssBattleDeploy : GUIArmyDeployBase
{
	private int m_iSceneID;
	private int m_iMonsterIndex;
    private int m_iMonsterGroupID;

    public AbyssBattleDeploy(GUIManager guiMgr) : base(guiMgr)
    {
		m_eLayer = GUILAYER.GUI_PANEL3;
    }

	public int ISceneID
	{
		get { return m_iSceneID; }
		set { m_iSceneID = value;}
	}

	public int IMonsterIndex
    {
        get { return m_iMonsterIndex; }
        set { m_iMonsterIndex = value; }
    }

    public int IMonsterGroupID
    {
		get { return m_iMonsterGroupID; }
        set { m_iMonsterGroupID = value; }
    }

    public override void Initialize()
    {		
		// These base-class switches are set before any GUI is built, so this deploy screen cannot
		// change which armies take part or top up their soldiers.
		m_bAddOrRemoveArmyEnable    = false;
        m_bSuppleSoldierEnable      = false;
    }

    protected override bool CreateGUI()
    {

		// The quit and fight handlers are attached only when the base builds the GUI successfully,
		// but the method reports true either way.
		if( base.CreateGUI() )
        {
			AddEffectFight();
            GUIComponentEvent gEvent = m_cBtnQuit.AddComponent<GUIComponentEvent>();
            gEvent.AddIntputDelegate(this.OnQuit);

            gEvent = m_cBtnFight.AddComponent<GUIComponentEvent>();
            gEvent.AddIntputDelegate(this.OnOK);

        }
        return true;
    }
	
	/// <summary>
	/// 显示
	/// </summary>
	public override void Show()
	{
		CreateGUI();

		EnemyDeployOpen();

		this.SetLocalPos(0f, 0f);
		
		base.Show();
	}
	
	/// <summary>
	/// 隐藏
	/// </summary>
	public override void Hiden()
	{
		// The panel is hidden by moving it 10000 units out on every axis, so it stays alive until
		// it is shown again.
		this.SetLocalPos(Vector3.one * 10000f);
		
		base.Hiden();
	}
	
	public override void Destory()
	{	
		base.Destory();
	}
	
	private void OnQuit(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			Singleton<SendAgent>.GetInstance().ReqAbyssMonsterSceneList();
		}
	}

	private void OnOK( GUI_INPUT_INFO info, object[] arg )
	{
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
			m_cGUIMgr.GetGUILoading().Show();
            int curStep = m_cGUIMgr.GetGUIAbyssMap().ICurStep;
            // The request carries the scene ID set through ISceneID and the base class's list of
            // player deployment IDs.
            Singleton<SendAgent>.GetInstance().ReqAbyssMonsterDeployBoss(m_iSceneID, m_lstPlayerDeployID);
        }
	}
};
