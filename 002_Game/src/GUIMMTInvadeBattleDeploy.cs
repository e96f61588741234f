/*
 * Deployment panel for invading another player, whose ID the caller sets in LTargetRoleID. Show
 * builds the GUI, opens the enemy display, centres the panel and runs the guide check before
 * base.Show. The fight button insists on at least one non-zero army ID. It then stores the list on
 * the MMT main panel, sends ReqInvadeFight with the target and the list, and hides.
 */
using UnityEngine;
using Game.Base;

/// <summary>
/// 侵城掠地部队调遣
/// </summary>
public class  GUIMMTInvadeBattleDeploy:GUIArmyDeployBase
{
	private long m_lTargetRoleID;

	public GUIMMTInvadeBattleDeploy(GUIManager guiMgr):base(guiMgr)
	{
		m_eLayer = GUILAYER.GUI_PANEL2;
	}

    /// <summary>
    /// 被打玩家ID
    /// </summary>
	public long LTargetRoleID
	{
		get{return m_lTargetRoleID;}
		set{m_lTargetRoleID=value;}
	}


	/** 
	 * 
	 * 初始化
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
			//关闭按钮
			GUIComponentEvent guiComEvent;
			guiComEvent = m_cBtnQuit.AddComponent<GUIComponentEvent>();
			guiComEvent.AddIntputDelegate( this.OnQuit );
			
			//战斗按钮
			guiComEvent = m_cBtnFight.AddComponent<GUIComponentEvent>();
			guiComEvent.AddIntputDelegate( this.OnOK );
			
			AddEffectFight();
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
		// The guide check runs after the panel is created and placed but before base.Show.
		CheckGuide();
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
	}
	private void OnOK(GUI_INPUT_INFO info,params object[] arg)
	{
		if ( info.m_eType !=GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
			return;
		
		bool selected = false;
		// An all-zero list means no slot is filled. Error message 4102 is shown and nothing is
		// sent.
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
		
		// The list is saved on the MMT main panel before the request goes out.
		m_cGUIMgr.GetGUIMMTMain().SaveArmyList(m_lstPlayerDeployID);
		
		SendAgent.GetInstance().ReqInvadeFight(m_lTargetRoleID, m_lstPlayerDeployID);
		
		Hiden();
	}
	
	
    /// <summary>
    /// 刷新数据
    /// </summary>
    public override void Refresh()
    {
        base.Refresh();
    }
	
	/** 
	 * 
	 * [检测引导]
	 * 
	 **/
	public override bool CheckGuide()
	{
		bool bRet = base.CheckGuide();
		if( bRet && Singleton<GUIGuideManager>.GetInstance().CGuideTable.GuideGUIID == m_iID)
		{
			Singleton<GUIGuideManager>.GetInstance().StartGuide();
		}
		
		return bRet;
	}
}
