/*
 * Shows a country's city map as a draggable background with one button per city. Cities are locked
 * by player level and, in Refresh, also by an open-level threshold for the player's own country or
 * by per-city attacked flags for other countries. CreateGUI builds the prefab once and fills
 * m_mapCityBtns. Show and ShowCountry build it, re-enable every button and place the panel;
 * Refresh then recolors the buttons from the public state properties, so those should be set
 * first. A city click hands its one-based index and the viewed country to the message panel.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Utili;
using Game.Base;

public class GUIMMTCityList : GUIBase
{
	private const string RES_MAIN = "GUIMMT/CityList" ;

	private const string GUI_CITY = "City" ;
	private const string GUI_BACK = "Back" ;
	private const string GUI_ROOT = "ROOT" ;
	private const string GUI_LABEL_CITY_NAME = "Name" ;
	private const string GUI_LABEL_CITY_LV = "Lv";

	/// <summary>
	/// Background object inside the prefab; OnDrag reads its localScale as the image size when it
	/// computes the drag limits.
	/// </summary>
	private GameObject m_cback = null ;
	private GameObject m_cParent = null ;
	/// <summary>
	/// Scene UIRoot, used only for its pixelSizeAdjustment, which turns screen pixels into UI units
	/// in OnDrag.
	/// </summary>
	private UIRoot m_cRoot = null ;
	/// <summary>
	/// Keyed by zero-based city index, while click delegates carry index + 1. Refresh and
	/// ClearButColor walk keys 0 to Count - 1, so the keys must stay contiguous.
	/// </summary>
	private Dictionary<int,GameObject> m_mapCityBtns = new Dictionary<int, GameObject>();
	/// <summary>
	/// Country being viewed. A value of 0 makes CreateCity fall back to the player's own country,
	/// and Refresh compares this value with the player's country to choose its branch.
	/// </summary>
	private int m_iCurShowCountryID = 0 ;
	private int m_iCurAttCityID = -1 ;
	/// <summary>
	/// Threshold for the player's own country: city i stays locked while i &lt; m_iOpenLevel - 1. A
	/// negative value makes Refresh leave the buttons as they are.
	/// </summary>
	private int m_iOpenLevel = 0;
	/// <summary>
	/// Per-city flags for another country, indexed like m_mapCityBtns; a true entry locks that
	/// city. The other-country branch of Refresh needs at least one entry per button.
	/// </summary>
	private bool[] m_lstHasAttacked = null;

	private long m_lLeftAttackTime = 0 ;

	private float m_fStartTime = 0f ;

	public GUIMMTCityList(GUIManager guiMgr,GameObject parent) : base(guiMgr)
	{
		m_cParent = parent ;
		m_iID = GUI_DEFINE.GUI_PVE_MMT_CITY ;
	}

	public int ICurShowCountryID
	{
		get{return m_iCurShowCountryID;}
		set{m_iCurShowCountryID = value ;}
	}

	public int IOpenLevel
	{
		get{return m_iOpenLevel;}
		set{m_iOpenLevel = value;}
	}

	public bool[] LstHasAttacked
	{
		get{return m_lstHasAttacked;}
		set{m_lstHasAttacked = value;}
	}

	public int ICurAttCityID
	{
		get{return m_iCurAttCityID;}
		set{m_iCurAttCityID = value;}
	}
	
	public long LLeftAttackTime
	{
		get{return m_lLeftAttackTime;}
		set{m_lLeftAttackTime = value;}
	}

	public float FStartTime
	{
		get{return m_fStartTime;}
		set{m_fStartTime = value;}
	}

	public override void Initialize ()
	{

	}

	public override void Show ()
	{
		// CreateGUI must run first so ClearButColor has buttons to reset; every city starts white
		// and clickable until Refresh applies locks.
		CreateGUI ();
		ClearButColor();
		SetLocalPos (0f, 660f);
		base.Show ();
	}

	public void ShowCountry(int nCountryID)
	{	
		// Clears the main MMT panel's containers before this list is shown.
		Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMain().HidenAllContain();

		CreateGUI();
		ClearButColor();
		CreateCity ();

		SetLocalPos (0f, 660f);
		base.Show ();
	}

	public override void Hiden ()
	{
		// Clears any drag offset stored in the prefab's local position before SetLocalPos parks
		// the panel at 100000 on each axis.
		if (m_cGUIObject != null)
		{
			m_cGUIObject.transform.localPosition = Vector3.zero ;
		}

		SetLocalPos (Vector3.one * 100000f);
		base.Hiden ();
	}

	public void CreateGUI()
	{
		// The prefab, its buttons and their listeners are built once; later calls keep the
		// existing objects.
		if (m_cGUIObject != null) 
		{
			return;
		}

		m_cRoot = GameObject.Find(GUI_ROOT).GetComponent("UIRoot") as UIRoot;

		GameObject resuiPrefab = Resources.Load(RES_MAIN) as GameObject;		
		m_cGUIObject = GameObject.Instantiate(resuiPrefab) as GameObject;
		SetParent (m_cParent.transform);
		
		m_cback = m_cGUIObject.transform.Find(GUI_BACK).gameObject ;
		UITexture texture = m_cback.GetComponent("UITexture") as UITexture;
	

		GUIComponentEvent cp;
		// Button slots and lock labels come from the player's own country, not
		// m_iCurShowCountryID. Row i binds to the child named City plus i + 1, so index 0 uses
		// City1, and the prefab needs one such child per row.
		List<GameLevelTable> lstCity = GameLevelTableManager.GetInstance().GetCountryCity(Role.ROLE.GetBaseProperty().CountryID);
		for (int i = 0; i < lstCity.Count; i++) 
		{
			CityTable cityData = CityTableManager.GetInstance().GetCity(lstCity[i].CityID);
			string str = cityData.Name;

			GameObject city = m_cGUIObject.transform.Find(GUI_CITY+(i+1)).gameObject;
			UILabel lbcityLv = city.transform.Find(GUI_LABEL_CITY_LV).GetComponent<UILabel>();
			// A player below the row's MinLevel sees a lock text built from that level; otherwise
			// the label is emptied.
			if(Role.ROLE.GetBaseProperty().Level < lstCity[i].MinLevel)
			{
				str = "声望" + lstCity[i].MinLevel + "级开启";
			}
			else
			{
				str = string.Empty;
			}
			lbcityLv.text = str;			
			cp = city.AddComponent("GUIComponentEvent") as GUIComponentEvent;
			// The click argument is one-based (i + 1), unlike the map key i.
			cp.AddIntputDelegate(OnCountry,i+1);
			m_mapCityBtns.Add(i,city);
		}

		// Drags on the background move the whole prefab instance, not only the background.
		cp = m_cback.AddComponent("GUIComponentEvent") as GUIComponentEvent;
		cp.AddIntputDelegate(OnDrag);
	}

	void OnDrag(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
		{
			float fBacksizeX = m_cback.transform.localScale.x ;
			float fBackSizeY = m_cback.transform.localScale.y ;

			// Example: a screen width of 960 units and a background width of 1280 give fMinX -160
			// and fMaxX 160. A background no wider than the screen gives 0 and 0, which pins x.
			// Height yields the same bounds for y.
			float fScreenWith = Screen.width * m_cRoot.pixelSizeAdjustment;
			float fScreenHeight = Screen.height * m_cRoot.pixelSizeAdjustment;

			//限制背景图拖动范围，让他不会超过屏幕
			float fMinX = (fScreenWith <= fBacksizeX) ? (fScreenWith - fBacksizeX) / 2f : 0f ; 
			float fMaxX = (fScreenWith <= fBacksizeX) ? (fScreenWith - fBacksizeX) / -2f : 0f ;

			float fMinY = (fScreenHeight <= fBackSizeY) ? (fBackSizeY -fScreenHeight) / -2f : 0f ;
			float fMaxY = (fScreenHeight <= fBackSizeY) ? (fBackSizeY - fScreenHeight) / 2f : 0f;

			Vector3 vecCurPos = m_cGUIObject.transform.localPosition;

			// The drag delta is added to the current position and then clamped on each axis, so a
			// drag past an edge stops at that edge.
			float fNextPosX = vecCurPos.x + info.m_vecDelta.x;

			float fNextPosY = vecCurPos.y + info.m_vecDelta.y;

			if(fNextPosX >= fMaxX)
			{
				fNextPosX = fMaxX;
			}
			if(fNextPosX <= fMinX)
			{
				fNextPosX = fMinX;
			}
			if(fNextPosY >= fMaxY)
			{
				fNextPosY = fMaxY;
			}
			if(fNextPosY <= fMinY)
			{
				fNextPosY = fMinY;
			}

			vecCurPos.x = fNextPosX;
			vecCurPos.y = fNextPosY;

			m_cGUIObject.transform.localPosition = vecCurPos;
		}
	}

	public void CreateCity()
	{
		// Uses the viewed country, or the player's own when m_iCurShowCountryID is 0, and reads
		// each city row's pass ID, city ID and name.
		int nCountryID = 0;
		if (m_iCurShowCountryID != 0)
		{
			nCountryID =  m_iCurShowCountryID ;		
		}
		else
		{
			nCountryID =  Role.ROLE.GetBaseProperty().CountryID ;
		}
		

		List<GameLevelTable> lstCity = GameLevelTableManager.GetInstance ().GetCountryCity (nCountryID);
		for (int i = 0; i < lstCity.Count;i++) 
		{
			CityTable cityData = CityTableManager.GetInstance().GetCity(lstCity[i].CityID);
			string str =lstCity[i].PassID+":"+lstCity[i].CityID+":"+cityData.Name;
		}
	}

	void OnCountry (GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			// This is the one-based index bound in CreateGUI; it goes to the message panel
			// together with the current country before that panel is shown.
			int nCityindex = (int)arg[0];
			GUIMMTMsgInfo msgCity = m_cGUIMgr.GetGUIMMTMsgInfo() ;
            msgCity.ISelectCityIndex = nCityindex ;
            msgCity.ICurShowCountryID = m_iCurShowCountryID;
			msgCity.Show();
		}
	}

	public override void Refresh ()
	{
		// For the own country, cities unlock by level and open-level threshold; for any other
		// country, by level and a false attacked flag.
		if(m_iCurShowCountryID == Role.ROLE.GetBaseProperty().CountryID)
		{
			if(m_iOpenLevel >= 0)
			{
				int nCountryID = 0;
				if (m_iCurShowCountryID != 0)
				{
					nCountryID =  m_iCurShowCountryID ;		
				}
				else
				{
					nCountryID =  Role.ROLE.GetBaseProperty().CountryID ;
				}

				List<GameLevelTable> lstCity = GameLevelTableManager.GetInstance().GetCountryCity(nCountryID);
				// lstCity is indexed by button index, so it must hold at least as many rows as
				// m_mapCityBtns.
				for(int i = 0; i < m_mapCityBtns.Count; i++)
				{
					// Example: m_iOpenLevel 3 gives a threshold of 2, so indices 0 and 1 stay gray
					// and index 2 onward turns white if the player meets MinLevel. A value of 0 or
					// 1 opens every level-qualified city.
					if((lstCity[i].MinLevel <= Role.ROLE.GetBaseProperty().Level) && (m_iOpenLevel - 1 <= i))
					{
						GameGUIUtility.SetGameObjectColor(m_mapCityBtns[i] , Color.white );
						m_mapCityBtns[i].collider.enabled = true;
						UILabel lbcityLV = m_mapCityBtns[i].transform.Find(GUI_LABEL_CITY_LV).GetComponent<UILabel>();
						lbcityLV.text = string.Empty ;
					}
					else
					{
						// Locked cities are grayed and lose their collider, so they take no
						// clicks. The label shows the lock text only when the level is too low,
						// and stays empty when the lock comes from the threshold.
						GameGUIUtility.SetGameObjectColor(m_mapCityBtns[i] , Color.gray );
						m_mapCityBtns[i].collider.enabled = false;
						UILabel lbcityLV = m_mapCityBtns[i].transform.Find(GUI_LABEL_CITY_LV).GetComponent<UILabel>();
						string str =string.Empty;
						if(Role.ROLE.GetBaseProperty().Level < lstCity[i].MinLevel )
						{
							str = "声望" + lstCity[i].MinLevel + "级开启";
						}
						lbcityLV.text = str ;
					}
				}
			}

		}
		else
		{
			int nCountryID = 0;
			if (m_iCurShowCountryID != 0)
			{
				nCountryID =  m_iCurShowCountryID ;		
			}
			else
			{
				nCountryID =  Role.ROLE.GetBaseProperty().CountryID ;
			}

			List<GameLevelTable> lstCity = GameLevelTableManager.GetInstance().GetCountryCity(nCountryID);
			for(int i = 0; i < m_mapCityBtns.Count; i++)
			{
				// A city that meets MinLevel but is flagged as attacked is still grayed, with an
				// empty label.
				if((lstCity[i].MinLevel <= Role.ROLE.GetBaseProperty().Level) && (!m_lstHasAttacked[i]))
				{
					GameGUIUtility.SetGameObjectColor(m_mapCityBtns[i] , Color.white );
					m_mapCityBtns[i].collider.enabled = true;
					UILabel lbcityLV = m_mapCityBtns[i].transform.Find(GUI_LABEL_CITY_LV).GetComponent<UILabel>();
					lbcityLV.text = string.Empty ;
				}
				else
				{
					GameGUIUtility.SetGameObjectColor(m_mapCityBtns[i] , Color.gray );
					m_mapCityBtns[i].collider.enabled = false;
					UILabel lbcityLV = m_mapCityBtns[i].transform.Find(GUI_LABEL_CITY_LV).GetComponent<UILabel>();
					string str =string.Empty;
					if(Role.ROLE.GetBaseProperty().Level < lstCity[i].MinLevel )
					{
						str = "声望" + lstCity[i].MinLevel + "级开启";
					}
					lbcityLV.text = str ;
				}
			}
		}

		// After the recoloring, a pending guide may start, and then base.Update runs.
		CheckGuide();
        base.Update();
	}

	/// <summary>
	/// Resets every button to white and clickable, undoing the locks from an earlier Refresh.
	/// </summary>
	public void ClearButColor()
	{
		for(int i = 0; i < m_mapCityBtns.Count; i++)
		{
			GameGUIUtility.SetGameObjectColor(m_mapCityBtns[i] , Color.white );
			m_mapCityBtns[i].collider.enabled = true;
		}
	}

	/// <summary>
	/// Destroys the city buttons and empties the map; CreateGUI will not refill it while
	/// m_cGUIObject still exists.
	/// </summary>
	public void ClearAllCity()
	{
		foreach (GameObject gameObj in m_mapCityBtns.Values) 
		{
			GameObject.Destroy (gameObj);
		}

		m_mapCityBtns.Clear ();
	}

	public override bool CheckGuide()
	{
		bool bRet;
		// Starts the guide whenever the base check passes, without comparing the guide's GUI ID.
		if(bRet = base.CheckGuide())
		{
			Game.Base.Singleton<GUIGuideManager>.GetInstance().StartGuide();;
		}

		return bRet;
	}

	public override void Destory ()
	{
		ClearAllCity ();
		base.Destory ();
	}

    public override bool Update()
    {
        return base.Update();
    }
	
}
