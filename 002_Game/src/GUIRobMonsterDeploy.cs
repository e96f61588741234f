/*
 * Deployment panel for the monster-robbing activity in scene m_iSceneID. Show creates the GUI with
 * the fight effect and a fixed notice, then centres it without touching the enemy display. The
 * fight button sends ReqRobMonsterDeployArmy with the scene and the deploy list, after checking
 * that some slot is filled. Quit reopens the scene selection panel before hiding.
 */
using UnityEngine;
using Game.Base;

/// <summary>
/// 抢怪界面
/// </summary>
public class GUIRobMonsterDeploy : GUIArmyDeployBase
{	
    /// <summary>
    /// 场景ID
    /// </summary>
	private int m_iSceneID;
	
	public GUIRobMonsterDeploy(GUIManager guiMgr) : base(guiMgr)
	{
		m_eLayer = GUILAYER.GUI_PANEL;
	}

    /// <summary>
    /// 场景ID
    /// </summary>	
	public int ISceneID
	{
		get{return m_iSceneID;}
		set{m_iSceneID=value;}
	}
	
	/// <summary>
    /// 初始化
    /// </summary>
	public override void Initialize()
	{
	}
	/// <summary>
    /// 创建GUI
    /// </summary>
	protected override bool CreateGUI()
	{
		if( base.CreateGUI() )
		{
			AddEffectFight();
			// The notice lists the activity rules to the player and is added only when the base
			// creation succeeds.
			AddNotice("1、进入场景后场景中会刷新大量怪物，击杀后能获得丰厚的奖励。\n2、离开活动场景后，本轮活动期间不能再次进入。\n3、活动中不能补兵。\n4、行军、攻城、守城状态的军队无法参加活动。");
			
			//关闭按钮
			GUIComponentEvent guiComEvent;
			guiComEvent = m_cBtnQuit.AddComponent<GUIComponentEvent>();
			guiComEvent.AddIntputDelegate( this.OnQuit );
			
			//战斗按钮
			guiComEvent = m_cBtnFight.AddComponent<GUIComponentEvent>();
			guiComEvent.AddIntputDelegate( this.OnOK );
		}
	
		return true;
	}	
	/// <summary>
    /// 显示界面
    /// </summary>
	public override void Show()
	{
		CreateGUI();
		SetLocalPos(0,0);
		base.Show();
	}
	/// <summary>
    /// 隐藏界面
    /// </summary>
	public override void Hiden()
	{
		// The scene is reset to -1 on hide, so an old scene is not sent if the panel is reopened
		// without setting it again.
		m_iSceneID = -1;
		SetLocalPos(Vector3.one * 10000);
		base.Hiden();
	}
	/// <summary>
    /// 销毁界面
    /// </summary>
	public override void Destory()
	{
		base.Destory();
	}
	
	protected override bool SetArmyContainState(UILabel state, DeployPlayerArmyInfo armyInfo)
	{
		// Only armies in the MARCH or GUILD state are refused. Every other value, including one
		// outside these states, counts as usable.
		if (armyInfo.armyState == (int)ARMY_STATE_TYPE.ARMY_STATE_TYPE_MARCH ||
			armyInfo.armyState == (int)ARMY_STATE_TYPE.ARMY_STATE_TYPE_GUILD)
			return false;
		
		return true;
	}
	
    /// <summary>
    /// 关闭按钮
    /// </summary>
	protected void OnQuit(GUI_INPUT_INFO info,params object[] arg)
	{
		if ( info.m_eType !=GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
			return;
		
		// 返回抢怪选择场景界面
		m_cGUIMgr.GetGUIRobMonsterSelectScene().Show();
		
		Hiden();
	}
	
	/// <summary>
    /// 出兵
    /// </summary>
	protected void OnOK(GUI_INPUT_INFO info,params object[] arg)
	{
		if ( info.m_eType !=GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
			return;
		
		bool selected = false;
		foreach (long l in m_lstPlayerDeployID)
		{
			if (l != 0){
				selected = true;
				break;
			}
		}
		
		if (!selected){
			string msg = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4102).MessageText;
			m_cGUIMgr.GetMessage().ShowMessageYes(msg);
			return;
		}
		
		m_cGUIMgr.GetGUILoading().Show();
		// The loading view is shown before the request, and the panel hides right after sending.
		SendAgent.GetInstance().ReqRobMonsterDeployArmy(m_iSceneID, m_lstPlayerDeployID);

		Hiden();
	}
}
