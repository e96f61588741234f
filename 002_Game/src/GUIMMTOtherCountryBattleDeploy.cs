/*
 * Deployment panel for attacking a city of another country. Callers set ICountryID and ICityIndex.
 * Show builds and centres the panel with the enemy display open. The fight button sends ReqPvpWar
 * after checking that some slot holds an army. Hiding leaves both fields as they are, so they
 * persist until the caller changes them.
 */
using UnityEngine;
using Game.Base;

/// <summary>
/// 其他国家攻城界面
/// </summary>
public class  GUIMMTOtherCountryBattleDeploy:GUIArmyDeployBase
{
	private int m_iCountryID;			// 玩家所属国家ID
	private int m_iCityIndex;			// 攻打城市

	public GUIMMTOtherCountryBattleDeploy(GUIManager guiMgr):base(guiMgr)
	{
		m_eLayer = GUILAYER.GUI_PANEL2;
	}

    /// <summary>
    /// 玩家所属国家ID
    /// </summary>	
	public int ICountryID
	{
		get{return m_iCountryID;}
		set{m_iCountryID=value;}
	}

    /// <summary>
    /// 攻打城市
    /// </summary>	
	public int ICityIndex
	{
		get{return m_iCityIndex;}
		set{m_iCityIndex=value;}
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
		// The base creation result decides whether the quit and fight listeners are added; the
		// method returns true in both cases.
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
		// Any non-zero ID counts as a chosen army. With none, error message 4102 is shown and the
		// method returns before saving or sending.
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
		
		// The country ID, the city index, the fixed value 20 and the deploy list are passed in
		// that order. The panel hides without waiting for a reply.
		SendAgent.GetInstance().ReqPvpWar(m_iCountryID, m_iCityIndex, 20, m_lstPlayerDeployID);
			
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
