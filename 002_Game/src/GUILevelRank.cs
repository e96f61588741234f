/*
 * Shows a two-tab ranking panel: one tab lists players by level and the other by war rank. Show
 * builds the UI once from a prefab and selects the level tab. Selecting a tab clears the rows,
 * restyles both tab buttons, shows the loading overlay and sends a server request for that tab.
 * When Refresh later runs, m_iCurTag decides whether m_lsLevelList or m_lsWarList is drawn as one
 * prefab row per entry, with the player's own rank from m_LevelIndex or m_WarIndex. Hiding moves
 * the panel off-screen instead of destroying it.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Base;
using Game.Utili;

public class GUILevelRank : GUIBase
{
	/// <summary>
	/// Tag indices are keys into m_mapTagObjs and cases in ShowCurTag and Refresh; -1 in m_iCurTag
	/// means no tag selected yet.
	/// </summary>
	private const int TAG_MAIN_RANKING			= 0;
	private const int TAG_MATCH					= 1;
	
	private const string	GUI_ANCHOR							= "Anchor_Center";
	
	private const string	RES_MAIN							= "GUIMainRanking/GUIMainRanking";
	private const string	RES_LINEINFO						= "GUIMainRanking/GUIMainRankingRole";
	
	private const string GUI_BTN_CLOSE				= "Buttons/Close";
	private const string GUI_BTN_TAG_MAIN_LEVEL		= "Buttons/Tag/Level";
	private const string GUI_BTN_TAG_BATTLE			= "Buttons/Tag/Battle";
	private const string GUI_OBJ_PARENT				= "Parent";
	private const string GUI_SPRITE_TAG_BACK		= "Back";
	private const string GUI_LABEL_TAG_TXT			= "Txt";
	private const string GUI_LABEL_LEVEL			= "Display/Level";
	private const string GUI_LABEL_SHENGWANG		= "Display/Shengwang";
	private const string GUI_LABEL_MINE				= "Display/MineRank";
	private const string GUI_RANKROLE_LEVEL			= "Level";
	private const string GUI_RANKROLE_COUNTRY		= "Country";
	private const string GUI_RANKROLE_NAME			= "Name";
	private const string GUI_RANKROLE_RANKING		= "Ranking";
	private const string GUI_RANKROLE_SHENGWANG		= "ShengWang";
	
	/// <summary>
	/// The plain colour goes to the tab label's text and the TINT colour to its effectColor, for
	/// both the normal and the pressed look.
	/// </summary>
	private readonly Color32 GUI_TAG_TEXT_NORMAL_COLOR			= new Color32( 196, 177, 152, 255 );
	private readonly Color32 GUI_TAG_TEXT_NORMAL_COLOR_TINT		= new Color32( 130, 108, 80, 255 );
	private readonly Color32 GUI_TAG_TEXT_PRESS_COLOR			= new Color32( 217, 201, 177, 255 );
	private readonly Color32 GUI_TAG_TEXT_PRESS_COLOR_TINT		= new Color32( 137, 108, 80, 255 );
	
	private const string GUI_BACK_NORMAL_SPRITE		= "Tab_page_n";
	private const string GUI_BACK_PRESS_SPRITE		= "Tab_page_chick";
	
	/// <summary>
	/// Stays -1 until the first SelectTag, which skips restoring the previous tab's look while it
	/// is -1.
	/// </summary>
	private int									m_iCurTag							= -1;
	private Dictionary<int, GameObject>			m_mapTagObjs;
	
	private List<RankingRoleInfo>				m_lstRankingRoleInfos;
	private List<RankingRoleInfo>				m_lstMatchRoleInfos;
	private int									m_iPlayerMatchNum;
	private int									m_iCurPlayerRanking;
	private bool								m_bIsCanReward;
	private bool								m_bIsRankingEnd;
	
	private UILabel 							m_labelLevel;
	private UILabel 							m_labelShengwang;
	private UILabel 							m_labelMine;
	
	/// <summary>
	/// These public lists and indices are only read in this file; the rows and the own-rank line
	/// come from whatever they hold when Refresh runs.
	/// </summary>
	public List<RoleLevelRankData> 				m_lsLevelList = new List<RoleLevelRankData> ();
	public List<RoleWarRankData> 				m_lsWarList = new List<RoleWarRankData> ();
    public int                                  m_LevelIndex;
    public int                                  m_WarIndex;
    GameObject 									containParent;
    /// <summary>
    /// Row offset: row i sits at y = -30 * i, so the third row (i = 2) is at y = -60.
    /// </summary>
    Vector3 m_cVectorNextItemDis 				= new Vector3( 0, -30, 0 );
    
	public GUILevelRank(GUIManager guiMgr) : base( guiMgr )
	{
		m_eLayer = GUILAYER.GUI_PANEL;
	}

	public override void Initialize ()
	{
	}
	/// <summary>
	/// CreateGUI must come first because SelectTag uses m_mapTagObjs and containParent, which it
	/// fills. Every Show resets to the level tab and sends a new request.
	/// </summary>
	public override void Show ()
	{
		CreateGUI();
		SelectTag(TAG_MAIN_RANKING);
		SetLocalPos( 0, 0 );
		base.Show();
	}
	/// <summary>
	/// Requests the current tab's data again without restyling the tabs or clearing rows.
	/// </summary>
	public override void Resume ()
	{
		ShowCurTag();
		SetLocalPos( 0, 0 );
		base.Resume();
	}
	/// <summary>
	/// The guard skips a second hide. Moving the panel 10000 units away keeps it and its rows alive
	/// for Resume.
	/// </summary>
	public override void Hiden ()
	{
		if( false == IsShow() )
			return;
		SetLocalPos( Vector3.one * 10000f );
		base.Hiden();
	}
	public override void Destory ()
	{
		m_mapTagObjs = null;
		
		base.Destory();
	}
	
	//------ 私有方法 ------------------------
	
	public void CreateGUI()
	{
		if( m_cGUIObject != null )
			return;
		GameObject parent = GameObject.Find( GUI_ANCHOR );
		m_cGUIObject = GameObject.Instantiate(Resources.Load( RES_MAIN )) as GameObject;
		SetParent( parent.transform );
		GameObject btn_close = m_cGUIObject.transform.Find( GUI_BTN_CLOSE ).gameObject;
		GameObject btn_tag_maintower = m_cGUIObject.transform.Find( GUI_BTN_TAG_MAIN_LEVEL ).gameObject;
		GameObject btn_tag_match = m_cGUIObject.transform.Find( GUI_BTN_TAG_BATTLE ).gameObject;
		containParent = m_cGUIObject.transform.Find( GUI_OBJ_PARENT ).gameObject;
		m_labelLevel = m_cGUIObject.transform.Find( GUI_LABEL_LEVEL ).gameObject.GetComponent<UILabel>();
        m_labelShengwang = m_cGUIObject.transform.Find( GUI_LABEL_SHENGWANG ).gameObject.GetComponent<UILabel>();
        m_labelMine = m_cGUIObject.transform.Find( GUI_LABEL_MINE ).gameObject.GetComponent<UILabel>();
        
		GUIComponentEvent kGUIEvent;
		kGUIEvent = btn_close.AddComponent<GUIComponentEvent>();
		kGUIEvent.AddIntputDelegate( OnClose );

		kGUIEvent = btn_tag_maintower.AddComponent<GUIComponentEvent>();
		// The tag index is passed as an extra argument and comes back to OnTag in arg[0].
		kGUIEvent.AddIntputDelegate( OnTag, TAG_MAIN_RANKING );
		kGUIEvent = btn_tag_match.AddComponent<GUIComponentEvent>();
		kGUIEvent.AddIntputDelegate( OnTag, TAG_MATCH );

		m_mapTagObjs = new Dictionary<int, GameObject>();
		m_mapTagObjs.Add( TAG_MATCH, btn_tag_match );
		m_mapTagObjs.Add( TAG_MAIN_RANKING, btn_tag_maintower );
		// Both tabs start in the unselected state; SelectTag then styles the chosen one.
		GameGUIUtility.SetTagState( btn_tag_maintower, false );
		GameGUIUtility.SetTagState( btn_tag_match, false );
		containParent.GetComponent<UIDraggablePanel>().ResetPosition();
	}
	/// <summary>
	/// Order: clear rows, restore the old tab's normal look, apply the pressed look to the new tab,
	/// store it, then request its data. Selecting the tab already shown restyles it and reloads it.
	/// Index must be -1 or a key in m_mapTagObjs, or the lookup throws. With -1 the old tab loses
	/// its pressed look but m_iCurTag keeps its value.
	/// </summary>
	public void SelectTag( int index )
	{
		ClearShowItems();
		if( m_iCurTag != -1 )
		{
			GameObject cur_tag = m_mapTagObjs[m_iCurTag];
			UISprite cur_back = cur_tag.transform.Find( GUI_SPRITE_TAG_BACK ).GetComponent<UISprite>();
			UILabel cur_text = cur_tag.transform.Find( GUI_LABEL_TAG_TXT ).GetComponent<UILabel>();
			cur_back.spriteName = GUI_BACK_NORMAL_SPRITE;
			cur_text.color = GUI_TAG_TEXT_NORMAL_COLOR;
			cur_text.effectColor = GUI_TAG_TEXT_NORMAL_COLOR_TINT;
		}

		if( index != -1 )
		{
			GameObject select_tag = m_mapTagObjs[ index ];
			UISprite select_back = select_tag.transform.Find( GUI_SPRITE_TAG_BACK).GetComponent<UISprite>();
			UILabel select_text = select_tag.transform.Find( GUI_LABEL_TAG_TXT ).GetComponent<UILabel>();
			select_back.spriteName = GUI_BACK_PRESS_SPRITE;
			select_text.color = GUI_TAG_TEXT_PRESS_COLOR;
			select_text.effectColor = GUI_TAG_TEXT_PRESS_COLOR_TINT;
			
			m_iCurTag = index;
			ShowCurTag();
		}
		containParent.GetComponent<UIDraggablePanel>().ResetPosition();
	}
	/// <summary>
	/// childCount is read once, and Destroy only takes effect at the end of the frame. The loop
	/// therefore walks stable indices, but the rows are still children for the rest of this frame.
	/// </summary>
	public void ClearShowItems()
	{
		int childCount = containParent.transform.childCount;
		for( int i = 0 ; i < childCount ; i++ )
		{
			GameObject item = containParent.transform.GetChild( i ).gameObject;
			GameObject.Destroy( item );
		}
	}
	/// <summary>
	/// Values other than the two tags request nothing.
	/// </summary>
	private void ShowCurTag()
	{
		HidenAllTagContain();
		switch( m_iCurTag )
		{
		case TAG_MAIN_RANKING:
			ShowLevel();
			break;
		case TAG_MATCH:
			ShowRank();
			break;
		}
	}
	/// <summary>
	/// Only sends the request; the rows and header texts are set later in LevelRefresh.
	/// </summary>
	public void ShowLevel()
	{
		m_cGUIMgr.GetGUILoading().Show();
		Singleton<SendAgent>.GetInstance().ReqLevelRankInfo();
	}
	/// <summary>
	/// The header texts set here are replaced with other texts by WarRefresh.
	/// </summary>
	public void ShowRank()
	{
		m_cGUIMgr.GetGUILoading().Show();
		Singleton<SendAgent>.GetInstance().ReqWarRankInfo();
		m_labelLevel.text = "战功";
    	m_labelShengwang.text = "声望";
    }
	
	/// <summary>
	/// With m_iCurTag at -1 no list is drawn, but base.Refresh still runs.
	/// </summary>
	public override void Refresh ()
	{
		switch( m_iCurTag )
		{
		case TAG_MAIN_RANKING:
			LevelRefresh();
		    break;
		case TAG_MATCH:
			WarRefresh();
		    break;
		}
		base.Refresh ();
	}
	
	/// <summary>
	/// Any index above 0 is printed as the rank, e.g. m_LevelIndex = 7 gives "我的当前排名: 7". Zero or a
	/// negative value shows the not-in-top-100 text.
	/// </summary>
	public void LevelRefresh()
	{
        int index = m_LevelIndex;

        if (index > 0)
        {
            m_labelMine.text = "我的当前排名: " + index;
        }
        else
        {
            m_labelMine.text = "我的当前排名: 暂未进入前100名";
        }
        m_labelLevel.text = "等级";
        m_labelShengwang.text = "声望";
    
        Vector3     posInit = Vector3.zero;       
        // Rows are appended without clearing; SelectTag is what empties containParent before a new
        // request.
        for( int i = 0; i < m_lsLevelList.Count; i++ ) {
            GameObject goLine = GameObject.Instantiate(Resources.Load( RES_LINEINFO )) as GameObject;
            goLine.transform.parent = containParent.transform;
            // Scale is reset after parenting because assigning transform.parent keeps the world
            // scale.
            goLine.transform.localScale = Vector3.one;
            goLine.transform.localPosition = posInit;
            posInit += m_cVectorNextItemDis;
            
            goLine.transform.Find( GUI_RANKROLE_LEVEL ).gameObject.GetComponent<UILabel>().text = m_lsLevelList[i].nLevel.ToString();
            goLine.transform.Find( GUI_RANKROLE_COUNTRY ).gameObject.GetComponent<UILabel>().text = m_lsLevelList[i].sCountry;
            goLine.transform.Find( GUI_RANKROLE_NAME ).gameObject.GetComponent<UILabel>().text = m_lsLevelList[i].sName;
            goLine.transform.Find( GUI_RANKROLE_RANKING ).gameObject.GetComponent<UILabel>().text = m_lsLevelList[i].nRankID.ToString();
            goLine.transform.Find( GUI_RANKROLE_SHENGWANG ).gameObject.GetComponent<UILabel>().text = m_lsLevelList[i].nShengWang.ToString();

        }
		
	}
	
	/// <summary>
	/// Works the same as LevelRefresh, but for the war list and m_WarIndex. The first column gets
	/// the string sLevel, not a number.
	/// </summary>
	public void WarRefresh()
	{
		
        int index = m_WarIndex;

        if (index > 0)
        {
            m_labelMine.text = "我的当前排名: " + index;
        }
        else
        {
            m_labelMine.text = "我的当前排名: 暂未进入前100名";
        }
        m_labelLevel.text = "军衔";
        m_labelShengwang.text = "战功";
    
        Vector3     posInit = Vector3.zero;       
        for( int i = 0; i < m_lsWarList.Count; i++ ) {
            GameObject goLine = GameObject.Instantiate(Resources.Load( RES_LINEINFO )) as GameObject;
            goLine.transform.parent = containParent.transform;
            goLine.transform.localScale = Vector3.one;
            goLine.transform.localPosition = posInit;
            posInit += m_cVectorNextItemDis;
            
            goLine.transform.Find( GUI_RANKROLE_LEVEL ).gameObject.GetComponent<UILabel>().text = m_lsWarList[i].sLevel;
            goLine.transform.Find( GUI_RANKROLE_COUNTRY ).gameObject.GetComponent<UILabel>().text = m_lsWarList[i].sCountry;
            goLine.transform.Find( GUI_RANKROLE_NAME ).gameObject.GetComponent<UILabel>().text = m_lsWarList[i].sName;
            goLine.transform.Find( GUI_RANKROLE_RANKING ).gameObject.GetComponent<UILabel>().text = m_lsWarList[i].nRankID.ToString();
            goLine.transform.Find( GUI_RANKROLE_SHENGWANG ).gameObject.GetComponent<UILabel>().text = m_lsWarList[i].nShengWang.ToString();
        }
    
    }
	
	private void HidenAllTagContain()
	{
	}
	
	//------ GUI相关 -------------------------

	private void OnClose( GUI_INPUT_INFO info, params object[] arg )
	{
		if( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
		{
			Hiden();
		}
	}
	private void OnTag( GUI_INPUT_INFO info, params object[] arg )
	{
		if( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
		{
			// Unboxes the tag index bound to this button in CreateGUI.
			int _index = (int)arg[0];
			SelectTag( _index );
		}
	}
		
	//------ 属性访问器 ----------------------

	public List<RankingRoleInfo> RankingRoleInfos
	{
		get
		{ 
			return m_lstRankingRoleInfos;
		}
		set
		{
			m_lstRankingRoleInfos = value;
		}
	}
	public List<RankingRoleInfo> MatchRoleInfos
	{
		get
		{ 
			return m_lstMatchRoleInfos;
		}
		set
		{
			m_lstMatchRoleInfos = value;
		}
	}
	public int MatchNum
	{
		get{ return m_iPlayerMatchNum; }	
		set{ m_iPlayerMatchNum = value; }
	}
	public int CurPlayerRanking
	{
		get{ return m_iCurPlayerRanking; }	
		set{ m_iCurPlayerRanking = value; }
	}
	public bool IsCanReward
	{
		get{ return m_bIsCanReward; }
		set{ m_bIsCanReward = value; }
	}
	public bool IsRankingEnd
	{
		get{ return m_bIsRankingEnd; }
		set{ m_bIsRankingEnd = value; }
	}
}
