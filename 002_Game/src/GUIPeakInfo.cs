/*
 * Shows a popup for one peak position, named by level and table ID. It shows who holds the
 * position, the expected wait, how many players are queued, the rewards, and the player's own
 * queue status. Callers set the properties before Show; Show builds the UI once and fills the
 * labels. It shows the defender as a player when a role name is set and as the level's monster
 * group when the name is empty. Update counts the player's remaining queue time down from the
 * moment LCurTime was set and asks the server again once it passes zero. Join sends a join-queue
 * request unless the player already waits on or holds this exact position; Hiden destroys the
 * reward rows.
 */
using System;
using UnityEngine;
using Game.Utili;
using Game.Base;

public class GUIPeakInfo  : GUIBase
{
	private const string RES_MAIN = "GUIHotseatRank/GUIPeakInfo";
	/// <summary>
	/// Loaded once as a template in CreateGUI and instantiated per reward in AddRewardItem.
	/// </summary>
	private const string RES_REWARD = "GUIHotseatRank/RewardItem";
	
	private const string GUI_BTN_JOIN			= "Buttons/Join";
	private const string GUI_BTN_CANCEL			= "Buttons/Cancel";
	
	private const string GUI_SPRITE_ICON		= "Info/Icon";
	private const string GUI_LABEL_NAME			= "Info/Name";
	private const string GUI_LABEL_LEVEL		= "Info/Level";
	private const string GUI_LABEL_FIGHT_POINT	= "Info/FightPoint";
	private const string GUI_LABEL_WAIT_TIME	= "Info/Time";
	private const string GUI_LABEL_ROLE_NUM		= "Info/RoleNum";
	
	private const string GUI_OBJ_REWARD_PARENT	= "RewardParent";
	
	private const string GUI_LABEL_CUR_TIME		= "Info/CurTime";
	private const string GUI_LABEL_RESOURCE		= "Info/Resource";
	
	// 道具奖励
	private const string GUI_SPRITE_REWARD_ICON		= "Icon";
	private const string GUI_LABEL_REWARD_NUM		= "Num";
	
	private GameObject		m_cResRewardItem;
	
	private UILabel			m_cResources;
	
	// 数据内容
	private UISprite		m_cIcon;
	private UILabel			m_cName;
	private UILabel			m_cLevel;
	private UILabel			m_cFightPoint;
	private UILabel			m_cWaitTime;
	private UILabel			m_cRoleNum;
	
	private UILabel			m_cCurTime;
	
	private GameObject		m_cObjRewardParent;
	
	/// <summary>
	/// Reward k, counted from 0 by m_iItemRewardIndex, is placed at y = -25 * k, e.g. the third at
	/// y = -50. Hiden resets the index to 0.
	/// </summary>
	private int				m_iItemRewardDis = -25;			///< 两个奖励之间的距离差
	/// 当前添加的奖励道具个数
	private int				m_iItemRewardIndex;
	
	// Data
	private int				m_iLevel;
	/// <summary>
	/// m_iLevel/m_iTableID name the position being viewed. m_iCurLevel/m_iCurTableID name the one
	/// the player queues for or holds. Both pairs equal means this position is the player's own.
	/// </summary>
	private int				m_iTableID;
	
	/// <summary>
	/// Must not be null before Show, which calls Equals on it; an empty string selects the monster
	/// defender.
	/// </summary>
	private string			m_strRoleName;
	private int				m_iRoleLevel;
	private string			m_strIcon;
	private long			m_lFightPoint;
	
	private long			m_lWaitTime;
	private int				m_iRoleNum;
	/// <summary>
	/// Parallel arrays: index i describes one reward. LstRewardNum and LstRewardTime must be at
	/// least as long as LstRewardID.
	/// </summary>
	private int[]			m_lstRewardID;
	private int[]			m_lstRewardNum;
	private int[]			m_lstRewardTime;
	private int				m_iResourceNum;
	private int				m_iResourceTime;
	
	/// <summary>
	/// Remaining wait at the moment LCurTime was set; m_fCurTime_Start is the GameRunTime value of
	/// that moment.
	/// </summary>
	private long			m_lCurTime;
	private float			m_fCurTime_Start;
	
	private int				m_iCurLevel;
	private int				m_iCurTableID;
	
	public GUIPeakInfo( GUIManager guiMgr ):base( guiMgr )
	{
		m_eLayer = GUILAYER.GUI_PANEL1;
	}
	
	public int ILevel
	{
		get{ return m_iLevel; }
		set{ m_iLevel = value; }
	}
	public int ITableID
	{
		get{ return m_iTableID; }
		set{ m_iTableID = value; }
	}
	public string StrRoleName
	{
		get{ return m_strRoleName; }
		set{ m_strRoleName = value; }
	}
	public int IRoleLevel
	{
		get{ return m_iRoleLevel; }
		set{ m_iRoleLevel = value; }
	}
	public string StrIcon
	{
		get{ return m_strIcon; }
		set{ m_strIcon = value; }
	}
	public long LFightPoint
	{
		get{ return m_lFightPoint; }
		set{ m_lFightPoint = value; }
	}
	public long LWaitTime
	{
		get{ return m_lWaitTime; }
		set{ m_lWaitTime = value; }
	}
	public int IRoleNum
	{
		get{ return m_iRoleNum; }
		set{ m_iRoleNum = value; }
	}
	public int[] LstRewardID
	{
		get{ return m_lstRewardID; }
		set{ m_lstRewardID = value; }
	}
	public int[] LstRewardNum
	{
		get{ return m_lstRewardNum; }
		set{ m_lstRewardNum = value; }
	}
	public int[] LstRewardTime
	{
		get{ return m_lstRewardTime; }
		set{ m_lstRewardTime = value; }
	}
	public int IResourceNum
	{
		get{ return m_iResourceNum; }
		set{ m_iResourceNum = value; }
	}
	public int IResourceTime
	{
		get{ return m_iResourceTime; }
		set{ m_iResourceTime = value; }
	}
	public long LCurTime
	{
		get{ return m_lCurTime; }
		// Setting through the property restarts the countdown base; Update writes m_lCurTime
		// directly, which leaves the base as it is.
		set{ m_lCurTime = value; m_fCurTime_Start = GameGUIUtility.GameRunTime(); }
	}
	public int ICurLevel
	{
		get{ return m_iCurLevel; }
		set{ m_iCurLevel = value; }
	}
	public int ICurTableID
	{
		get{ return m_iCurTableID; }
		set{ m_iCurTableID = value; }
	}
	
	//------ GUIBase ---------------------
	
	public override void Initialize(){}
	
	/// <summary>
	/// Remaining = m_lCurTime minus elapsed run time, e.g. 120 set at run time 50 shows 90 at run
	/// time 80. Going below zero sets m_lCurTime to 0, so the refresh request is sent once and
	/// ticking stops until LCurTime is set again.
	/// </summary>
	public override bool Update()
	{
		if( m_bShow && m_lCurTime > 0 )
		{
			float delta = GameGUIUtility.GameRunTime() - m_fCurTime_Start;
			long tmpCurTime = m_lCurTime - (long)delta;
			
			if( tmpCurTime < 0 )
			{
				m_lCurTime = 0;
				// 重新获取
				Singleton<SendAgent>.GetInstance().ReqPeakInfo( m_iLevel, m_iTableID );
			}
			if( m_iCurLevel == m_iLevel && m_iTableID == m_iCurTableID )
			{
				m_cCurTime.text = "正在当前队列等待:" + GameGUIUtility.UNIXTimeToTimeString(tmpCurTime);
			}
			else
			{
				m_cCurTime.text = "正在其他队列等待:" + GameGUIUtility.UNIXTimeToTimeString(tmpCurTime);
			}
		}
		return base.Update();
	}
	public override void Show()
	{
		CreateGUI();
		
		// The table for m_iLevel is looked up on every Show, but it is used only in the monster
		// branch.
		PeakTable table = Singleton<PeakTableManager>.GetInstance().GetCurPeakTable( m_iLevel );
		
		if( m_strRoleName.Equals(string.Empty) )
		{
			// The monster group's first hero supplies the name, level and icon; the fight point is
			// computed for the whole group and cut to int.
			MonsterGroupTable monsterGroup = Singleton<MonsterTableManager>.GetInstance().GetMonsterGroup( table.IMonsterID );
			HeroTable hero = Singleton<HeroTableManager>.GetInstance().GetHero( monsterGroup.LstHeros[0] );
			m_cName.text = hero.Name;
			m_cLevel.text = "等级:" + monsterGroup.LstHeroLevel[0].ToString();
			m_cFightPoint.text = "战斗力:" + ( (int)GameLogicManager.CalcMonsterFigthPoint( monsterGroup.ID ) ).ToString();
			GameGUIUtility.GUISetHeroIconBig( m_cIcon, hero.Icon, false );
		}
		else
		{
			m_cName.text = m_strRoleName;
			m_cLevel.text = "等级:" + m_iRoleLevel.ToString();
			m_cFightPoint.text = "战斗力:" + m_lFightPoint.ToString();
			GameGUIUtility.GUISetHeroIconBig( m_cIcon, m_strIcon, true );
		}
		
		m_cWaitTime.text = "需要等待时间:" + GameGUIUtility.UNIXTimeToTimeString( m_lWaitTime );
		m_cRoleNum.text = "进攻队列中有" + m_iRoleNum.ToString() + "个玩家";
		
		// Status text has three cases: queueing (positive remaining time), holding a position
		// (m_iCurLevel above 0), or neither. Each case checks whether it is this position.
		if( m_lCurTime > 0 )
		{
			if( m_iCurLevel == m_iLevel && m_iTableID == m_iCurTableID )
			{
				m_cCurTime.text = "正在当前队列等待:" + GameGUIUtility.UNIXTimeToTimeString(m_lCurTime);
			}
			else
			{
				m_cCurTime.text = "正在其他队列等待:" + GameGUIUtility.UNIXTimeToTimeString(m_lCurTime);
			}
		}
		else if( m_iCurLevel > 0 )
		{
			if( m_iCurLevel == m_iLevel && m_iTableID == m_iCurTableID )
			{
				m_cCurTime.text = "当前已经占领了当前位置";	
			}
			else
			{
				m_cCurTime.text = "当前已经占领了一个位置";	
			}
		}
		else
		{
			m_cCurTime.text = "没有占领任何位置";	
		}
		
		// Entries with ids below 1000 overwrite m_iResourceTime/m_iResourceNum. The resource label
		// is written after the loop, so it shows the last such entry, or the preset values if
		// there is none.
		for( int i = 0; i < m_lstRewardID.Length; i++ )
		{
			int id = m_lstRewardID[i];
			int num = m_lstRewardNum[i];
			int tmpTime = m_lstRewardTime[i];
			AddRewardItem( id, tmpTime, num );
		}
		
		m_cResources.text = "各种资源每" + m_iResourceTime + "秒获得" + m_iResourceNum;
		
		SetLocalPos( 0f, 0f );
		
		base.Show();
	}
	/// <summary>
	/// Needs CreateGUI to have run, since it reads m_cObjRewardParent. Resetting the index lets the
	/// next Show place its first reward at y = 0.
	/// </summary>
	public override void Hiden()
	{
		for( int i = 0; i < m_cObjRewardParent.transform.childCount; i++ )
			GameObject.Destroy( m_cObjRewardParent.transform.GetChild( i ).gameObject );
		
		m_iItemRewardIndex = 0;
		
		SetLocalPos( 10000f * Vector3.one );
		base.Hiden();
	}
	public override void Destory()
	{
		m_cResRewardItem = null;
		base.Destory();
	}
	
	//------ 私有方法 --------------------
	
	private void CreateGUI()
	{
		// Builds the popup and loads the reward template only on the first call.
		if( m_cGUIObject != null )
			return;
		GameObject parent = GameObject.Find( "ROOT/Anchor_Center" );
		m_cGUIObject = GameObject.Instantiate( Resources.Load( RES_MAIN ) ) as GameObject;
		m_cResRewardItem = Resources.Load( RES_REWARD ) as GameObject;
		SetParent( parent.transform );
		
		GameObject btnJoin = m_cGUIObject.transform.Find( GUI_BTN_JOIN ).gameObject;
		GameObject btnCancel = m_cGUIObject.transform.Find( GUI_BTN_CANCEL ).gameObject;
		
		m_cIcon = m_cGUIObject.transform.Find( GUI_SPRITE_ICON ).GetComponent<UISprite>();
		m_cName = m_cGUIObject.transform.Find( GUI_LABEL_NAME ).GetComponent<UILabel>();
		m_cLevel = m_cGUIObject.transform.Find( GUI_LABEL_LEVEL ).GetComponent<UILabel>();
		m_cFightPoint = m_cGUIObject.transform.Find( GUI_LABEL_FIGHT_POINT ).GetComponent<UILabel>();
		m_cWaitTime = m_cGUIObject.transform.Find( GUI_LABEL_WAIT_TIME ).GetComponent<UILabel>();
		m_cRoleNum = m_cGUIObject.transform.Find( GUI_LABEL_ROLE_NUM ).GetComponent<UILabel>();
		m_cObjRewardParent = m_cGUIObject.transform.Find( GUI_OBJ_REWARD_PARENT ).gameObject;
		
		m_cCurTime = m_cGUIObject.transform.Find( GUI_LABEL_CUR_TIME ).GetComponent<UILabel>();
		
		m_cResources = m_cGUIObject.transform.Find( GUI_LABEL_RESOURCE ).GetComponent<UILabel>();
		
		GUIComponentEvent kGUIEvent;
		
		kGUIEvent = btnJoin.AddComponent<GUIComponentEvent>();
		kGUIEvent.AddIntputDelegate( OnJoin );
		
		kGUIEvent = btnCancel.AddComponent<GUIComponentEvent>();
		kGUIEvent.AddIntputDelegate( OnCancel );
	}
	/// 添加一个奖励
	private void AddRewardItem( int itemID, int time, int itemNum )
	{
		if( itemID < 1000 )
		{
			// 是资源
			m_iResourceTime = time;
			m_iResourceNum = itemNum;
			return ;
		}
		
		ItemTable item = Singleton<ItemTableManager>.GetInstance().GetItem( itemID );
		
		if( item == null )
			return;
		
		GameObject go = GameObject.Instantiate( m_cResRewardItem ) as GameObject;
		
		UILabel labelNum = go.transform.Find( GUI_LABEL_REWARD_NUM ).GetComponent<UILabel>();
		
		UISprite icon = go.transform.Find( GUI_SPRITE_REWARD_ICON ).GetComponent<UISprite>();
		
		go.transform.parent = m_cObjRewardParent.transform;
		go.transform.localScale = Vector3.one;
		// Post-increment places the first item at y 0 and the second at y -25, then advances the
		// slot.
		go.transform.localPosition = new Vector3( 0f, m_iItemRewardDis * m_iItemRewardIndex++, 0f );
		
		icon.spriteName = item.Img;
		labelNum.text = "每" + time + "秒获得" + item.Name + itemNum + "个";
		
		// To update panel depth
		NGUITools.MarkParentAsChanged( go );
	}
	
	// 挑战排行
	private void OnJoin( GUI_INPUT_INFO info, params object[] args )
	{
		if( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
		{
			if( m_iCurLevel == m_iLevel && m_iTableID == m_iCurTableID )
			{
				m_cGUIMgr.GetMessage().ShowMessageYes( "正在当前位置等待进攻或者玩家已经占领这个位置" );
				return ;
			}
			
			Hiden();
			m_cGUIMgr.GetGUILoading().Show();
			Singleton<SendAgent>.GetInstance().ReqPeakJoinQueue( m_iLevel, m_iTableID );
		}
	}
	/// <summary>
	/// Only hides; no request is sent.
	/// </summary>
	private void OnCancel( GUI_INPUT_INFO info, params object[] args )
	{
		if( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
		{
			Hiden();
		}
	}
}
