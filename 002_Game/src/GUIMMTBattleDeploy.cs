/*
 * Army deployment panel for an attack chosen on the MMT main screen. Callers set the target
 * through the properties. Show then builds the GUI, opens the enemy display and centres the panel.
 * The fight button needs at least one non-zero army ID. It saves the list on the MMT main panel
 * and sends a PVE war request only when that panel's m_iShowMonster is 1. In every other case the
 * panel just closes.
 */
using UnityEngine;
using Game.Base;


public class  GUIMMTBattleDeploy:GUIArmyDeployBase
{
	private int m_iShowCountryID;
	private int m_iRoleID;						// 打谁
	private int m_iPoint;						// 打的据点
	private int m_iCity;						// 打的城市
		
	public GUIMMTBattleDeploy(GUIManager guiMgr):base(guiMgr)
	{
		m_eLayer = GUILAYER.GUI_PANEL2;
		m_iID = GUI_DEFINE.GUI_PVE_MMT_DEPLOY;
	}
	
	public int IShowCountryID
	{
		get{return m_iShowCountryID;}
		set{m_iShowCountryID=value;}
	}
	
	public int IRoleID
	{
		get{return m_iRoleID;}
		set{m_iRoleID=value;}
	}
	
	public int IPoint
	{
		get{return m_iPoint;}
		set{m_iPoint=value;}
	}
	
	public int ICity
	{
		get{return m_iCity;}
		set{m_iCity=value;}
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
		// The quit and fight listeners are added only when the base creation reports true. This
		// method returns true either way.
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
		base.Show();
	}
	
	/**
	 * 隐藏
	 **/	
	public override void Hiden()
	{
		// The role is cleared so a later opening does not reuse this target unless it is set
		// again. The panel is then moved 10000 units along each axis rather than destroyed.
		m_iRoleID = 0;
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
		// One non-zero entry is enough, since zero marks an empty slot. An all-zero list shows
		// error message 4102 and keeps the panel open.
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
		
		m_cGUIMgr.GetGUIMMTMain().SaveArmyList(m_lstPlayerDeployID);
		
		GUIMMTMain mmtMain = m_cGUIMgr.GetGUIMMTMain();
		// 根据目前数据判断是攻打要塞据点还是怪物据点
		if ( m_cGUIMgr.GetGUIMMTMain().m_iShowMonster == 1)
		{
			m_cGUIMgr.GetGUILoading().Show();
			// The request carries ICity and the SP list's m_iSelectSPIndex after the loading view
			// appears.
			SendAgent.GetInstance().ReqPveWar(ICity, mmtMain.CGUISPList.m_iSelectSPIndex, m_lstPlayerDeployID);
		}
		
		Hiden();
	}
	
	
    /// <summary>
    /// 刷新数据
    /// </summary>
    public override void Refresh()
    {
        base.Refresh();
		
		CheckGuide();
    }
	
	/** 
	 * 
	 * [检测引导]
	 * 
	 **/
	public override bool CheckGuide()
	{
		bool bRet = base.CheckGuide();
		// The guide starts only when the base check passes and the guide table names this panel's
		// ID.
		if( bRet && Singleton<GUIGuideManager>.GetInstance().CGuideTable.GuideGUIID == m_iID)
		{
			Singleton<GUIGuideManager>.GetInstance().StartGuide();
		}
		
		return bRet;
	}
}
