/*
 * Runs the country base sub-panel. It builds its prefab once under the parent supplied at
 * construction and caches a king label, three manager inputs, a notice input, a last-event label,
 * three change buttons and a leave button. The input colliders start disabled. Refresh fills every
 * field from the Country singleton and enables the editing colliders only for the king. Clicking a
 * change button focuses its input, and submitting sends CountryAppoint or CountryNotice and clears
 * the field. Show and Hiden move the panel on and off screen.
 */
using UnityEngine;
using Game.Utili;
using Game.Base;
public class GUICountryBase : GUIBase
{

	const string RES_BASE = "GUICountry/Country_Base";
	const string GUI_INPUT_KING_NAME = "Dats/King";
	const string GUI_INPUT_COUNTRY_MANAGER_1 = "Dats/Manager1";
	const string GUI_INPUT_COUNTRY_MANAGER_2 = "Dats/Manager2";
	const string GUI_INPUT_COUNTRY_MANAGER_3 = "Dats/Manager3";
	const string GUI_INPUT_ANNOUNCEMENT = "Dats/Notice";
	const string GUI_LABEL_LAST_EVENT = "Dats/LastEvent";
	const string GUI_BTN_MESSAGE = "EventLog";
	const string GUI_BTN_LEAVE_COUNTRY = "EventLeaveCountry";
	const string GUI_BTN_CHANGE_MANAGER = "Dats/ChangeBtn";

	UILabel m_cKingName;
	/// <summary>
	/// The three manager arrays are parallel. Index 0, 1 or 2 picks the same slot in each, and that
	/// index is the argument passed to the manager handlers.
	/// </summary>
	UIInput[] m_cInputManager = new UIInput[3];
	UIInput  m_cNotice;
	UILabel m_cLastEvent;

	BoxCollider[] m_cColManager = new BoxCollider[3]; 
	BoxCollider m_cColNotice; 

	GameObject[] m_cChangeManager = new GameObject[3];
	GameObject m_objLeaveCountry;

	/// <summary>
	/// The content parent handed in by the owner; CreateCountryBase attaches the prefab under it.
	/// </summary>
	GameObject m_cParent;
	public GUICountryBase( GUIManager guiMgr, GameObject parent)
		:base( guiMgr )
	{
		m_cParent = parent;
	}
	
	public override void Initialize()
	{
	}
	
	private void CreateCountryBase()
	{
		// Guard that builds the prefab only once; Show calls this method every time it opens the
		// panel.
		if ( m_cGUIObject != null )
		{
			return;
		}
		GameObject _goBase = Resources.Load(RES_BASE) as GameObject;
		m_cGUIObject = Object.Instantiate( _goBase ) as GameObject;
		
		SetParent( m_cParent.transform );

		GameObject _btnEventLog = m_cGUIObject.transform.Find(GUI_BTN_MESSAGE).gameObject;
		m_objLeaveCountry = m_cGUIObject.transform.Find(GUI_BTN_LEAVE_COUNTRY).gameObject;

		m_cKingName = m_cGUIObject.transform.Find(GUI_INPUT_KING_NAME).GetComponent<UILabel>();
		m_cInputManager[0] = m_cGUIObject.transform.Find(GUI_INPUT_COUNTRY_MANAGER_1).GetComponent<UIInput>();
		m_cInputManager[1] = m_cGUIObject.transform.Find(GUI_INPUT_COUNTRY_MANAGER_2).GetComponent<UIInput>();
		m_cInputManager[2] = m_cGUIObject.transform.Find(GUI_INPUT_COUNTRY_MANAGER_3).GetComponent<UIInput>();
		m_cNotice = m_cGUIObject.transform.Find(GUI_INPUT_ANNOUNCEMENT).GetComponent<UIInput>();
		m_cLastEvent = m_cGUIObject.transform.Find(GUI_LABEL_LAST_EVENT).GetComponent<UILabel>();

		m_cColManager[0] = m_cInputManager[0].GetComponent<BoxCollider>();
		m_cColManager[1] = m_cInputManager[1].GetComponent<BoxCollider>();
		m_cColManager[2] = m_cInputManager[2].GetComponent<BoxCollider>();
		m_cColNotice =  m_cNotice.GetComponent<BoxCollider>();
		
		// String concatenation builds the child path, so index 0 looks up "Dats/ChangeBtn1", and
		// so on up to "Dats/ChangeBtn3".
		m_cChangeManager[0] = m_cGUIObject.transform.Find( GUI_BTN_CHANGE_MANAGER+1).gameObject;
		m_cChangeManager[1] = m_cGUIObject.transform.Find( GUI_BTN_CHANGE_MANAGER+2).gameObject;
		m_cChangeManager[2] = m_cGUIObject.transform.Find( GUI_BTN_CHANGE_MANAGER+3).gameObject;

		// Submitting an input triggers its handler, which sends the request for that slot.
		m_cInputManager[0].onSubmit = OnSubmit0;
		m_cInputManager[1].onSubmit = OnSubmit1;
		m_cInputManager[2].onSubmit = OnSubmit2;
		m_cNotice.onSubmit = OnSubmitNotice;

		// Disabled colliders keep the inputs from being clicked until Refresh or OnManagerChange
		// enables them.
		m_cColManager[0].enabled = false;
		m_cColManager[1].enabled = false;
		m_cColManager[2].enabled = false;
		m_cColNotice.enabled = false;

		GUIComponentEvent _event = null;

		_event = m_cColManager[0].gameObject.AddComponent<GUIComponentEvent>();
		// The trailing 0, 1 or 2 is registered with the delegate; OnManagerChange reads the same
		// kind of value back as arg[0].
		_event.AddIntputDelegate( new GUIComponentEvent.OnInputFunc( OnManagerInput ),0 );

		_event = m_cColManager[1].gameObject.AddComponent<GUIComponentEvent>();
		_event.AddIntputDelegate( new GUIComponentEvent.OnInputFunc( OnManagerInput ), 1 );

		_event = m_cColManager[2].gameObject.AddComponent<GUIComponentEvent>();
		_event.AddIntputDelegate( new GUIComponentEvent.OnInputFunc( OnManagerInput ), 2 );

		_event = m_cChangeManager[0].AddComponent<GUIComponentEvent>();
		_event.AddIntputDelegate( new GUIComponentEvent.OnInputFunc( OnManagerChange ),0  );

		_event = m_cChangeManager[1].AddComponent<GUIComponentEvent>();
		_event.AddIntputDelegate( new GUIComponentEvent.OnInputFunc( OnManagerChange ) , 1 );

		_event = m_cChangeManager[2].AddComponent<GUIComponentEvent>();
		_event.AddIntputDelegate( new GUIComponentEvent.OnInputFunc( OnManagerChange ), 2 );

		_event = m_cColNotice.gameObject.AddComponent<GUIComponentEvent>();
		_event.AddIntputDelegate( new GUIComponentEvent.OnInputFunc( OnNoticeInput ) );

		_event = _btnEventLog.AddComponent<GUIComponentEvent>();
		_event.AddIntputDelegate( new GUIComponentEvent.OnInputFunc ( OnEvents ) );

		_event = m_objLeaveCountry.AddComponent<GUIComponentEvent>();
		_event.AddIntputDelegate( new GUIComponentEvent.OnInputFunc ( OnLeaveCountry ) );
	}

	/// <summary>
	/// Sends slot 0's type with the typed name, then disables editing again and empties the field;
	/// the shown name comes back on a later Refresh.
	/// </summary>
	void OnSubmit0(string inputString)
	{
		Game.Base.Singleton<SendAgent>.GetInstance().CountryAppoint( (int)Country.MANAGER_TYPE_0, inputString );

		m_cColManager[0].enabled = false;
		m_cInputManager[0].text = string.Empty;
	}

	void OnSubmit1( string inputString )
	{
		Game.Base.Singleton<SendAgent>.GetInstance().CountryAppoint( (int)Country.MANAGER_TYPE_1,inputString );

		m_cColManager[1].enabled = false;
		m_cInputManager[1].text = string.Empty;
	}

	void OnSubmit2( string inputString )
	{
		Game.Base.Singleton<SendAgent>.GetInstance().CountryAppoint( (int)Country.MANAGER_TYPE_2,inputString );

		m_cColManager[2].enabled = false;
		m_cInputManager[2].text = string.Empty;
	}

	/// <summary>
	/// Unlike the manager handlers, this leaves the notice collider enabled after sending.
	/// </summary>
	void OnSubmitNotice( string inputString )
	{
		Game.Base.Singleton<SendAgent>.GetInstance().CountryNotice( inputString );

		m_cNotice.text = string.Empty;
	}

	void OnNoticeInput(  GUI_INPUT_INFO info, params object[] arg )
	{
		if( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
		{
		}
	}
	
	void OnEvents(  GUI_INPUT_INFO info, params object[] arg )
	{
		if( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
		{
			// Requests the event log with the arguments as given, then opens the events window.
			Game.Base.Singleton<SendAgent>.GetInstance().CountryEventLog( 0, 8 );
			m_cGUIMgr.GetGUICountryEvents().Show ();
		}
	}
	//退出国家
	public void OnLeaveCountry(  GUI_INPUT_INFO info, params object[] arg )
	{
		if( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
		{
			// Only sends the leave request; Show decides whether this button is enabled at all.
			Game.Base.Singleton<SendAgent>.GetInstance().SelectLeaveCountryReq();
		}
	}

	void OnManagerInput( GUI_INPUT_INFO info, params object [] arg )
	{
		if( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
		{
		}
	}

	/// <summary>
	/// Casts the registered index back to int. Only when the local role is king does it enable that
	/// slot's collider and select its input for typing.
	/// </summary>
	void OnManagerChange( GUI_INPUT_INFO info , params object [] arg)
	{
		if( info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
		{
			int index = (int)(arg[0]);
			if( Game.Base.Singleton<Country>.GetInstance().RoleIsKing( Role.ROLE.GetBaseProperty().ID ) )
			{
				m_cColManager[index].enabled = true;
				m_cInputManager[index].selected = true;
			}
		}
	}
	
	/// <summary>
	/// Each slot shows the stored name, or a placeholder text when the name is an empty string. The
	/// king label reads ManagerNames[0].
	/// </summary>
	override public void Refresh()
	{
		if ( Game.Base.Singleton<Country>.GetInstance().ManagerNames[0].Equals( string.Empty ) )
		{
			m_cKingName.text = "无";
		}
		else
		{
			m_cKingName.text = Game.Base.Singleton<Country>.GetInstance().ManagerNames[0];
		}

		if ( Game.Base.Singleton<Country>.GetInstance().ManagerNames[ (int)Country.MANAGER_TYPE_0].Equals( string.Empty ))
		{
			m_cInputManager[0].text = "无";
		}
		else
		{
			m_cInputManager[0].text = Game.Base.Singleton<Country>.GetInstance().ManagerNames[ (int)Country.MANAGER_TYPE_0];
		}

		if ( Game.Base.Singleton<Country>.GetInstance().ManagerNames[ (int)Country.MANAGER_TYPE_1].Equals( string.Empty ))
		{
			m_cInputManager[1].text = "无";
		}
		else
		{
			m_cInputManager[1].text = Game.Base.Singleton<Country>.GetInstance().ManagerNames[ (int)Country.MANAGER_TYPE_1];
		}
		
		if ( Game.Base.Singleton<Country>.GetInstance().ManagerNames[ (int)Country.MANAGER_TYPE_2].Equals( string.Empty ))
		{
			m_cInputManager[ 2 ].text = "无";
		}
		else
		{
			m_cInputManager[ 2 ].text = 
				Game.Base.Singleton<Country>.GetInstance().ManagerNames[ (int)Country.MANAGER_TYPE_2];
		}
		
		// The notice goes through ReplaceFilterTxt before it is displayed.
		m_cNotice.text = GameLogicManager.ReplaceFilterTxt( Game.Base.Singleton<Country>.GetInstance().Notice );
	
		m_cLastEvent.text = Game.Base.Singleton<Country>.GetInstance().LastEvent;

		// This branch only enables colliders, so for a role that is not king, the inputs disabled
		// in CreateCountryBase stay disabled.
		if ( Game.Base.Singleton<Country>.GetInstance().RoleIsKing( Role.ROLE.GetBaseProperty().ID ) )
		{
			m_cChangeManager[0].collider.enabled = true;
			m_cChangeManager[1].collider.enabled = true;
			m_cChangeManager[2].collider.enabled = true;
			m_cColManager[0].collider.enabled = true;
			m_cColManager[1].collider.enabled = true;
			m_cColManager[2].collider.enabled = true;
			m_cColNotice.enabled = true;
		}
		
		base.Refresh();

	}
	
	//显示界面
	public override void Show ()
	{	
		// The panel must exist before the leave button below can be toggled.
		CreateCountryBase();
		//如果是本国国王或者流浪者，禁用退出按钮
		if( Role.ROLE.GetBaseProperty().ChangedCountry || 	
			Game.Base.Singleton<Country>.GetInstance().RoleIsKing( Role.ROLE.GetBaseProperty().ID ) )
		{
			GameGUIUtility.SetGreenImageButtonEnable (m_objLeaveCountry, false );
		}
		else
		{			
			GameGUIUtility.SetGreenImageButtonEnable( m_objLeaveCountry, true );
		}
		
		
		// Moves the panel back to the origin of its parent to make it visible.
		SetLocalPos( 0, 0 );
	}
	
	//隐藏界面
	public override void Hiden()
	{
		// Moves the panel to 10000 on each axis, which takes it off screen while keeping the
		// instance for the next Show.
		SetLocalPos( Vector3.one * 10000 );
	}
	
	public override void Destory()
	{
		base.Destory();
	}
}
