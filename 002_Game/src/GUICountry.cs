/*
 * Runs a tabbed country window. CreateGUI instantiates the main prefab under the centre anchor
 * once, caches the five tab buttons and the content parent, and wires their clicks. A tab click
 * highlights that tab and sends a request through SendAgent. The public Show and Refresh methods
 * hide every sub-panel, create the requested one under m_cParent on first use, and then show it.
 * Most of them also record it in m_cCurShowGUI so Update forwards frame updates to it. Sub-panels
 * are kept and reused until Destory drops them, and hiding moves the window off screen rather than
 * deactivating it.
 */
using UnityEngine;
using Game.Base;

public class GUICountry : GUIBase
{
	/// <summary>
	/// Looked up by a scene-wide GameObject.Find in CreateGUI, so an active object at this path
	/// must exist before the first Show.
	/// </summary>
	const string GUI_ANCHOR = "ROOT/Anchor_Center";
	const string RES_MAIN = "GUICountry/Country_Main";
	const string GUI_BTN_BASE = "All_Button/Tag/Base";
	const string GUI_BTN_ELECTION = "All_Button/Tag/Election";
	const string GUI_BTN_POLITICS = "All_Button/Tag/Politics";
	const string GUI_BTN_MILITARY = "All_Button/Tag/Military";
	const string GUI_BTN_REWARD = "All_Button/Tag/Reward";
	const string GUI_BTN_CLOSE = "All_Button/Close_Button";
	const string GUI_PARENT = "Parent";
	const string GUI_BTN_BACKGROUND = "Back";
	const string GUI_BTN_TEXT = "Text";
	/// <summary>
	/// Sprite names that SetTagBtnToPress swaps onto a tab's "Back" child to mark it unselected or
	/// selected.
	/// </summary>
	const string GUI_TAG_BACK_NORMAL_SPRITE = "Tab_page_n";
	const string GUI_TAG_BACK_PRESS_SPRITE = "Tab_page_chick";
	const string GUI_LABEL_LEFT_NUM = "";
	const string GUI_BTN_CALL_1 = "";
	const string GUI_BTN_CALL_2 = "";
	const string GUI_BTN_CALL_3 = "";
	const string GUI_LABEL_CITY_AND_TIME_1 = "";
	const string GUI_LABEL_CITY_AND_TIME_2 = "";
	const string GUI_LABEL_CITY_AND_TIME_3 = "";
	const string GUI_COUNTRY_MONEY = "";
	const string GUI_BTN_GOD = "";
	const string GUI_BTN_GET_SALARY = "";
	const string GUI_LABEL_OFFICE_POSITION = "";
	const string GUI_SPRITE_ITEM = "";
	const string GUI_LABEL_OFFICE_POSITION_SALARY_NUM = "";

	/// <summary>
	/// Each state uses a pair: the label colour and its effectColor (the tint). The NORMAL pair is
	/// for unselected tabs and the PRESS pair is for the selected tab.
	/// </summary>
	private readonly Color32 GUI_TAG_TEXT_NORMAL_COLOR  = new Color32 (196, 177, 152, 255);
	private readonly Color32 GUI_TAG_TEXT_NORMAL_COLOR_TINT = new Color32(130, 108, 80, 255);
	private readonly Color32 GUI_TAG_TEXT_PRESS_COLOR = new Color32 (217, 201, 177, 255);
	private readonly Color32 GUI_TAG_TEXT_PRESS_COLOR_TINT = new Color32 (137, 108, 80, 255);


	private GameObject m_cAnchor;
	private GameObject m_cBase;
	private GameObject m_cElection;
	private GameObject m_cElectionTime;
	private GameObject m_cPolitics;
	private GameObject m_cMilitary;
	private GameObject m_cReward;
	
	private GameObject m_cParent;
	private GameObject m_cBtnBase;
	private GameObject m_cBtnElection;
	private GameObject m_cBtnPolitics;
	private GameObject m_cBtnMilitary;
	private GameObject m_cBtnReward;
	private GameObject m_cBtnClose;

	/// <summary>
	/// The tab currently drawn as pressed. SetTagBtnToPress reverts this one before highlighting
	/// the next, and it is null only before the first call.
	/// </summary>
	private GameObject m_cCurTagBtn;
	
	/// <summary>
	/// Sub-panels are created lazily by the Show methods, all parented to m_cParent, and kept until
	/// Destory.
	/// </summary>
	GUICountryBase m_cGUICountryBase;
	GUICountryElectionTime m_cGUICountryElectionTime;
	GUICountryElection m_cGUICountryElection;
	GUICountryPolitics m_cGUICountryPolitics;
	GUICountryMilitary m_cGUICountryMilitary;
	GUICountryReward m_cGUICountryReward;
	
	/// <summary>
	/// The sub-panel that Update forwards to. HidenAllContain clears it, and a Show method sets it
	/// again.
	/// </summary>
	GUIBase m_cCurShowGUI;
	
	public GUICountry( GUIManager guiMgr)
		:base( guiMgr )
	{
	}

	/// <summary>
	/// Null until ShowMilitary or RefreshMilitary has run at least once, and null again after
	/// Destory.
	/// </summary>
	public GUICountryMilitary GUICountryMilitary
	{
		get
		{
			return m_cGUICountryMilitary;
		}
	}
	
	public override void Initialize()
	{
		m_eLayer = GUILAYER.GUI_PANEL;

	}
	
	/// <summary>
	/// Showing first guarantees the base panel exists and is the visible content before it reloads
	/// its data.
	/// </summary>
	public void RefreshCountryBase()
	{
		ShowCountryBase();
		
		if ( m_cGUICountryBase != null )
		{
			m_cGUICountryBase.Refresh();
		}
	}
	
	/// <summary>
	/// Hides every other content first, so only the base panel stays on screen.
	/// </summary>
	private void ShowCountryBase()
	{
		HidenAllContain();
		
		if ( m_cGUICountryBase == null )
		{
			m_cGUICountryBase = new GUICountryBase( m_cGUIMgr, m_cParent );
		}
		
		m_cGUICountryBase.Show();
		
		m_cCurShowGUI = m_cGUICountryBase;
	}
	
	public void CreateGUI()
	{
		// Makes CreateGUI idempotent; Show calls it on every open, but the prefab is built and
		// wired only once.
		if ( m_cGUIObject != null )
		{
			return;
		}
		
		m_cAnchor = GameObject.Find(GUI_ANCHOR);

		GameObject _goMain = Resources.Load(RES_MAIN) as GameObject;
		
		// Setting m_cGUIObject here is what makes later calls hit the early return above.
		m_cGUIObject = Object.Instantiate( _goMain ) as GameObject;
		
		SetParent(m_cAnchor.transform);
		
		m_cBtnClose = m_cGUIObject.transform.Find( GUI_BTN_CLOSE ).gameObject;
		m_cBtnBase = m_cGUIObject.transform.Find( GUI_BTN_BASE ).gameObject;
		m_cBtnElection = m_cGUIObject.transform.Find( GUI_BTN_ELECTION ).gameObject;
		m_cBtnPolitics = m_cGUIObject.transform.Find( GUI_BTN_POLITICS ).gameObject;
		m_cBtnMilitary = m_cGUIObject.transform.Find( GUI_BTN_MILITARY ).gameObject;
		m_cBtnReward = m_cGUIObject.transform.Find( GUI_BTN_REWARD ).gameObject;
		m_cParent = m_cGUIObject.transform.Find( GUI_PARENT ).gameObject;

		// All five tab labels start in the normal colours; the Base tab is then switched to
		// pressed at the end of this method.
		UILabel _lbText = m_cBtnBase.transform.Find( GUI_BTN_TEXT).GetComponent<UILabel>();
		_lbText.color = GUI_TAG_TEXT_NORMAL_COLOR;
		_lbText.effectColor = GUI_TAG_TEXT_NORMAL_COLOR_TINT;

		_lbText = m_cBtnElection.transform.Find( GUI_BTN_TEXT).GetComponent<UILabel>();
		_lbText.color = GUI_TAG_TEXT_NORMAL_COLOR;
		_lbText.effectColor = GUI_TAG_TEXT_NORMAL_COLOR_TINT;

		_lbText = m_cBtnPolitics.transform.Find( GUI_BTN_TEXT).GetComponent<UILabel>();
		_lbText.color = GUI_TAG_TEXT_NORMAL_COLOR;
		_lbText.effectColor = GUI_TAG_TEXT_NORMAL_COLOR_TINT;

		_lbText = m_cBtnMilitary.transform.Find( GUI_BTN_TEXT).GetComponent<UILabel>();
		_lbText.color = GUI_TAG_TEXT_NORMAL_COLOR;
		_lbText.effectColor = GUI_TAG_TEXT_NORMAL_COLOR_TINT;

		_lbText = m_cBtnReward.transform.Find( GUI_BTN_TEXT).GetComponent<UILabel>();
		_lbText.color = GUI_TAG_TEXT_NORMAL_COLOR;
		_lbText.effectColor = GUI_TAG_TEXT_NORMAL_COLOR_TINT;
		
		GUIComponentEvent _event = null;
		
		//注册关闭消息
		_event = m_cBtnClose.AddComponent <GUIComponentEvent> ();
		// Each button gets its own GUIComponentEvent, and every handler ignores input that is not
		// a CLICK.
		_event.AddIntputDelegate( new GUIComponentEvent.OnInputFunc( OnClose ) );

		_event = m_cBtnBase.AddComponent <GUIComponentEvent> ();
		_event.AddIntputDelegate( new GUIComponentEvent.OnInputFunc( OnShowBase ) );

		_event = m_cBtnElection.AddComponent <GUIComponentEvent> ();
		_event.AddIntputDelegate( new GUIComponentEvent.OnInputFunc( OnShowElection ) );

		_event = m_cBtnPolitics.AddComponent <GUIComponentEvent> ();
		_event.AddIntputDelegate( new GUIComponentEvent.OnInputFunc( OnShowPolitics ) );

		_event = m_cBtnMilitary.AddComponent <GUIComponentEvent> ();
		_event.AddIntputDelegate( new GUIComponentEvent.OnInputFunc( OnShowMilitary ) );

		_event = m_cBtnReward.AddComponent <GUIComponentEvent> ();
		_event.AddIntputDelegate( new GUIComponentEvent.OnInputFunc( OnShowReward ) );

		SetTagBtnToPress( m_cBtnBase );
	}

	/// <summary>
	/// Reverts the previous tab's sprite and label colours, then applies the pressed look to obj.
	/// If obj is already the current tab, it is reset and then pressed again, so it ends up
	/// pressed.
	/// </summary>
	void SetTagBtnToPress( GameObject obj )
	{
		if ( m_cCurTagBtn != null )
		{
			UISprite _sprback = m_cCurTagBtn.transform.Find( GUI_BTN_BACKGROUND ).GetComponent<UISprite>();
			_sprback.spriteName = GUI_TAG_BACK_NORMAL_SPRITE;

			UILabel _lbText = m_cCurTagBtn.transform.Find( GUI_BTN_TEXT).GetComponent<UILabel>();
			_lbText.color = GUI_TAG_TEXT_NORMAL_COLOR;
			_lbText.effectColor = GUI_TAG_TEXT_NORMAL_COLOR_TINT;
		}

		UISprite _sprback_n = obj.transform.Find( GUI_BTN_BACKGROUND ).GetComponent<UISprite>();
		_sprback_n.spriteName = GUI_TAG_BACK_PRESS_SPRITE;

		UILabel _lbText_n = obj.transform.Find( GUI_BTN_TEXT).GetComponent<UILabel>();
		_lbText_n.color = GUI_TAG_TEXT_PRESS_COLOR;
		_lbText_n.effectColor = GUI_TAG_TEXT_PRESS_COLOR_TINT;

		m_cCurTagBtn = obj;
	}

	/// <summary>
	/// Chooses a panel by NextElectionTime, which is read before anything is hidden. For example, a
	/// value of 0 shows GUICountryElection, and any other value, such as 120, shows
	/// GUICountryElectionTime.
	/// </summary>
	public void ShowElection ()
	{
		ulong time = Game.Base.Singleton<Country>.GetInstance().NextElectionTime;
		HidenAllContain();

		if ( time == 0 )
		{
        	if( m_cGUICountryElection == null )
        	{
        		m_cGUICountryElection = new GUICountryElection( m_cGUIMgr,m_cParent );
        	}

        	m_cGUICountryElection.Show();

        	m_cCurShowGUI = m_cGUICountryElection;
		}
		else
		{
        	if( m_cGUICountryElectionTime == null )
        	{
        		m_cGUICountryElectionTime = new GUICountryElectionTime( m_cGUIMgr,m_cParent );
        	}

        	m_cGUICountryElectionTime.Show();

        	m_cCurShowGUI = m_cGUICountryElectionTime;
		}
	}

	/// <summary>
	/// Refreshes every election panel that has been created, including the one ShowElection just
	/// hid.
	/// </summary>
	public void RefreshElection()
	{
		ShowElection();

		if ( m_cGUICountryElection != null )
		{
			m_cGUICountryElection.Refresh();
		}

		if ( m_cGUICountryElectionTime != null )
		{
			m_cGUICountryElectionTime.Refresh();
		}
	}

	public void ShowPolitics()
	{
		HidenAllContain();
		
		if( m_cGUICountryPolitics == null )
		{
			m_cGUICountryPolitics = new GUICountryPolitics( m_cGUIMgr,m_cParent );
		}

		m_cGUICountryPolitics.Show();
	}

	public void RefreshPolitics()
	{
		// ShowPolitics has just created the panel if it was missing, so the Refresh call cannot
		// hit a null reference.
		ShowPolitics();

		m_cGUICountryPolitics.Refresh();
	}
	/// <summary>
	/// Same pattern: ShowMilitary ensures m_cGUICountryMilitary exists before it is refreshed.
	/// </summary>
	public void RefreshMilitary()
	{
		ShowMilitary();
		
		m_cGUICountryMilitary.Refresh();
	}
	
	public void RefreshReward()
	{
		ShowReward();
		
		m_cGUICountryReward.Refresh();
	}
	
	/// <summary>
	/// Shows the reward panel first, creating it if needed, so StartGodItem runs on a visible,
	/// existing instance.
	/// </summary>
	public void StartGodItems()
	{
		ShowReward();
		
		m_cGUICountryReward.StartGodItem();
	}

	public void ShowMilitary()
	{
		HidenAllContain();
		
		if( m_cGUICountryMilitary == null )
		{
			m_cGUICountryMilitary = new GUICountryMilitary( m_cGUIMgr,m_cParent );
		}
		
		m_cGUICountryMilitary.Show();
		
		m_cCurShowGUI = m_cGUICountryMilitary;
	}
	
	public void ShowReward()
	{
		HidenAllContain();
		
		if( m_cGUICountryReward == null )
		{
			m_cGUICountryReward = new GUICountryReward( m_cGUIMgr,m_cParent );
		}
		
		m_cGUICountryReward.Show();
		
		m_cCurShowGUI = m_cGUICountryReward;
	}
	
	/// <summary>
	/// Null checks skip panels that were never created. Clearing m_cCurShowGUI stops Update
	/// forwarding until a Show method sets it again.
	/// </summary>
	void HidenAllContain()
	{
		if ( m_cGUICountryBase != null )
		{
			m_cGUICountryBase.Hiden();
		}

		if ( m_cGUICountryElection != null )
		{
			m_cGUICountryElection.Hiden();
		}

		if ( m_cGUICountryElectionTime != null )
		{
			m_cGUICountryElectionTime.Hiden();
		}

		if ( m_cGUICountryPolitics != null )
		{
			m_cGUICountryPolitics.Hiden();
		}

		if ( m_cGUICountryMilitary != null )
		{
			m_cGUICountryMilitary.Hiden();
		}

		if ( m_cGUICountryReward != null )
		{
			m_cGUICountryReward.Hiden();
		}

		m_cCurShowGUI = null;
	}
	
	/// <summary>
	/// Dropping the references means the next Show creates fresh sub-panels. base.Destory runs
	/// last, after the children are released.
	/// </summary>
	public override void Destory ()
	{
		m_cGUICountryBase = null;

		m_cGUICountryElectionTime = null;
		
		m_cGUICountryElection = null;

		m_cGUICountryPolitics = null;

		m_cGUICountryMilitary = null;

		m_cGUICountryReward = null;

		base.Destory ();
	}
	
	/// <summary>
	/// CreateGUI must run first because SetTagBtnToPress reads m_cBtnBase, and each reopen resets
	/// the highlight to the Base tab.
	/// </summary>
	public override void Show ()
	{
		CreateGUI ();

		SetTagBtnToPress( m_cBtnBase );

		SetLocalPos( 0, 0 );

		base.Show ();
	}
	
	/// <summary>
	/// Hides the children first, then moves the window to 65535 on each axis, which takes it off
	/// screen without destroying it.
	/// </summary>
	public override void Hiden ()
	{	
		HidenAllContain();

		SetLocalPos( Vector3.one * 65535 );

		base.Hiden ();
	}
	
	/// <summary>
	/// Forwards the frame to the active sub-panel before returning whatever the base Update
	/// reports.
	/// </summary>
	public override bool Update ()
	{
		if ( m_cCurShowGUI != null )
		{
			m_cCurShowGUI.Update();
		}
		return base.Update ();
	}
	
	/// <summary>
	/// Only highlights the tab, shows the loading indicator and requests base data; nothing here
	/// swaps the displayed content.
	/// </summary>
	void OnShowBase(  GUI_INPUT_INFO info, params object[] arg )
	{
		if( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
		{
			SetTagBtnToPress( m_cBtnBase );

			m_cGUIMgr.GetGUILoading().Show();

			Game.Base.Singleton<SendAgent>.GetInstance().GetCountryBase();
		}
	}

	/// <summary>
	/// Highlights the tab and requests election data; the content panel is not changed in this
	/// handler.
	/// </summary>
	void OnShowElection( GUI_INPUT_INFO info, params object[] arg )
	{
		if( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
		{
			SetTagBtnToPress( m_cBtnElection );

			Game.Base.Singleton<SendAgent>.GetInstance().GetCountryElection();
		}
	}

	void OnShowPolitics( GUI_INPUT_INFO info, params object[] arg )
	{
		if( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
		{
			SetTagBtnToPress( m_cBtnPolitics );

			Game.Base.Singleton<SendAgent>.GetInstance().GetCountryPolitics();
		}
	}

	/// <summary>
	/// Highlights the military tab and sends the military request through SendAgent, using that
	/// method's name as spelled.
	/// </summary>
	void OnShowMilitary( GUI_INPUT_INFO info, params object[] arg )
	{
		if( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
		{
			SetTagBtnToPress( m_cBtnMilitary );

			Game.Base.Singleton<SendAgent>.GetInstance().GetCountryMalitray();
		}
	}

	/// <summary>
	/// Highlights the reward tab and requests reward data.
	/// </summary>
	void OnShowReward( GUI_INPUT_INFO info, params object[] arg )
	{
		if( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
		{
			SetTagBtnToPress( m_cBtnReward );

			Game.Base.Singleton<SendAgent>.GetInstance().GetCountryReward();
		}
	}
	
	//关闭国家界面
	void OnClose( GUI_INPUT_INFO info, params object[] arg )
	{
		// Goes through Hiden, so the sub-panels are hidden along with the window.
		if( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
		{
			Hiden();
		}
	}
}
