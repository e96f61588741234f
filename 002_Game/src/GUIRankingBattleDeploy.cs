/*
 * Deployment panel for a ranking match against LTargetRoleID. Show builds the GUI, opens the enemy
 * display and centres it. The fight button checks for a chosen army, shows the loading view and
 * sends ReqRankingMatch with the target and the deploy list.
 */
using UnityEngine;
using Game.Base;

public class  GUIRankingBattleDeploy:GUIArmyDeployBase
{
	private long m_lTargetRoleID;
	
	public GUIRankingBattleDeploy(GUIManager guiMgr):base(guiMgr)
	{
		m_eLayer = GUILAYER.GUI_PANEL1;
	}
	
	public long LTargetRoleID
	{
		get{return m_lTargetRoleID;}
		set{m_lTargetRoleID=value;}
	}
	
	/** 
	 * 
	 * [初始化]
	 * 
	 **/
	public override void Initialize()
	{
	}

	/** 
	 * 
	 * [创建GUI]
	 * 
	 **/		
	protected override bool CreateGUI()
	{
		if( base.CreateGUI() )
		{
			// The fight effect and the button listeners are added only when the base creation
			// reports true.
			AddEffectFight();
			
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
	
	/**
	 * 显示
	 **/
	public override void Show()
	{
		CreateGUI();
		EnemyDeployOpen();
		SetLocalPos(0,0);
		base.Show();
	}
	
	/**
	 * 隐藏
	 **/	
	public override void Hiden()
	{
		// The target is reset to -1 so a later opening does not reuse the previous one unless it
		// is set again.
		m_lTargetRoleID = -1;
		SetLocalPos(Vector3.one * 10000);
		base.Hiden();
	}
	
	/**
	 *  销毁
	 **/
	public override void Destory()
	{
		base.Destory();
	}
	
	/**
	 * 响应事件
	 **/
	private void OnQuit(GUI_INPUT_INFO info,params object[] arg)
	{
		if ( info.m_eType !=GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
			return;
		
		Hiden();
	}
	private void OnOK(GUI_INPUT_INFO info,params object[] arg)
	{
		if ( info.m_eType !=GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
			return;
		bool selected = false;
		// Zero entries are empty slots. If all are zero, error message 4102 is shown and nothing
		// is sent.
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
		SendAgent.GetInstance().ReqRankingMatch(LTargetRoleID, m_lstPlayerDeployID);
		Hiden();
	}
}
