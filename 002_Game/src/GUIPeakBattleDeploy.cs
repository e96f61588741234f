/*
 * Deployment panel for the peak battle, drawn on GUI_PANEL1 with the enemy display closed. Callers
 * set ILevel and ITableID. The fight button shows the loading view and sends these values with the
 * deploy list, and quit goes back to the peak info panel. SetArmyContainState narrows which armies
 * count as usable.
 */
using UnityEngine;
using Game.Base;

public class  GUIPeakBattleDeploy:GUIArmyDeployBase
{
	private int m_iLevel;
	private int m_iTableID;
	
	public GUIPeakBattleDeploy(GUIManager guiMgr):base(guiMgr)
	{
		m_eLayer = GUILAYER.GUI_PANEL1;
	}
	
	public int ILevel
	{
		get{return m_iLevel;}
		set{m_iLevel=value;}
	}
	
	public int ITableID
	{
		get{return m_iTableID;}
		set{m_iTableID=value;}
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
		EnemyDeployClose();
		SetLocalPos(0,0);
		base.Show();
	}
	
	/**
	 * 隐藏
	 **/	
	public override void Hiden()
	{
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
		
		// After hiding, the peak info panel is shown again.
		m_cGUIMgr.GetGUIPeakInfo().Show();
	}
	private void OnOK(GUI_INPUT_INFO info,params object[] arg)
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
		// Without any non-zero army ID the request is not sent, and error message 4102 is shown
		// instead.
		if (!selected){
			string msg = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4102).MessageText;
			m_cGUIMgr.GetMessage().ShowMessageYes(msg);
			return;
		}
		
		m_cGUIMgr.GetGUILoading().Show();
		SendAgent.GetInstance().ReqPeakBattleDeploy(m_iLevel,m_iTableID,m_lstPlayerDeployID);
		Hiden();
	}
	
	/** 
	 * [判断是否有空闲的兵]
	 * 
	 **/
	protected override bool SetArmyContainState(UILabel state,DeployPlayerArmyInfo armyInfo)
	{
		// Returns true only for the NORMAL, LOSS and EDUCATE states; every other state yields
		// false. The label argument is not used here.
		bool hascanuse = false;
		if(armyInfo.armyState == (int)ARMY_STATE_TYPE.ARMY_STATE_TYPE_NORMAL
			||armyInfo.armyState ==  (int)ARMY_STATE_TYPE.ARMY_STATE_TYPE_LOSS
			||armyInfo.armyState ==  (int)ARMY_STATE_TYPE.ARMY_STATE_TYPE_EDUCATE)
		{
			hascanuse = true;
		}
		return hascanuse;
	}
}
