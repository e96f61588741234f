/*
 * Runs the hero-search panel. Show builds the panel from a prefab once and requests the last
 * search through SendAgent. SetSearchResult stores the hero table IDs and a leave time, and
 * Refresh then redraws one row per hero plus, when LCurAppointHeroID is nonzero, the appointed
 * hero's odds. Rows live in m_mapResultHeroObjs and are placed from one scroll offset,
 * m_cCurStartPos, which both Refresh and drag events clamp to the same bounds. Update counts the
 * leave time down and asks for the search again when it runs out, and Hiden clears the rows and
 * the appointment.
 */
using UnityEngine;
using Game.Utili;
using System.Collections.Generic;
using Game.Base;

public class GUISearchHero : GUIBase
{
	/// <summary>
	/// Item table ID looked up in the role's items when the hire count is zero; if one is owned,
	/// OnPressMsgYesNo uses it and then searches.
	/// </summary>
	private const int SEARCH_NUM_ITEM_TABLE_ID = 50057;
	const int MAX_SEARCH_RESULT_HERO_NUM = 5;
	const string GUI_ANCHOR = "ROOT/Anchor_Center";
	const string RES_MAIN = "GUIHero/SearchHero/GUISearchHero";
	const string RES_HERO_INFO = "GUIHero/SearchHero/GUISearchHeroResultObj";
	
	const string GUI_BTN_SEARCH_NOMAL = "All_Button/Normal";
	const string GUI_BTN_CLOSE = "All_Button/Close";
	const string GUI_BTN_HELP = "All_Button/Help";
	const string GUI_BTN_APPOINT_HERO = "All_Button/Appoint";
	
	const string GUI_LABEL_NAME = "Dats/Name";
	const string GUI_SPRITE_ICON = "Dats/Icon";
	
	const string GUI_OBG_HEROINFO = "Dats/HeroInfo";
	const string GUI_LABEL_WRITEHERO = "Dats/HeroInfo/WriteHero";
	const string GUI_LABEL_GREENHERO = "Dats/HeroInfo/GreenHero";
	const string GUI_LABEL_PURPLEHERO = "Dats/HeroInfo/PurpleHero";
	const string GUI_LABEL_REMARKS = "Dats/Zhu";
	const string GUI_OBJ_PARENT = "Parent";
	
	const string GUI_LABEL_PRESS_TO_APPOINT = "All_Button/Appoint/PressToAppoint";
	
	const string GUI_LABEL_SEARCH_NUM = "Dats/SearchNum";
	
	/// <summary>
	/// The GUI_RESULT_HERO_* paths are relative to one instantiated result row, not the main panel,
	/// so Dats/Name and Dats/Icon resolve inside the row here; GUI_RESULT_HERO_BTN_GOLD_NUM is
	/// relative to the gold button.
	/// </summary>
	const string GUI_RESULT_HERO_NAME = "Dats/Name";
	const string GUI_RESULT_HERO_ICON = "Dats/Icon";
	const string GUI_RESULT_HERO_STRENGTH = "Dats/Strength";
	const string GUI_RESULT_HERO_INTELLIGENCE = "Dats/Intelligence";
	const string GUI_RESULT_HERO_SKILL = "Dats/Skill";
	const string GUI_RESULT_HERO_GENIUS_INFANTRY = "Dats/Genius_Infantry";
	const string GUI_RESULT_HERO_GENIUS_ANCHER = "Dats/Genius_Ancher";
	const string GUI_RESULT_HERO_GENIUS_KNIGHT = "Dats/Genius_Knight";
	const string GUI_RESULT_HERO_GENIUS_EQUIP = "Dats/Genius_Equip";
	const string GUI_RESULT_HERO_BTN_FIGHT = "All_Button/Fight";
	const string GUI_RESULT_HERO_BTN_GOLD = "All_Button/GiveGold";
	const string GUI_RESULT_HERO_BTN_GOLD_NUM = "Num";
	const string GUI_RESULT_HERO_BTN_HIRE = "All_Button/Hire";
	const string GUI_RESULT_HERO_LEVEL_TIME = "Dats/DianZiBiao/LevelTime";
	const string GUI_RESULT_HERO_LEVEL_TIME2 = "Dats/DianZiBiao/LevelTime2";
	
	const string GUI_HELP_EFFECT = "GUIHelp/wenhao";
	private GameObject m_cResHelp;
	private TDEffect m_cHelpEffect;
	
	GameObject m_cResHeroInfo;
	GameObject m_cSearchResultParent;
	
	
	UILabel m_cLabelName = null;
	UILabel m_cLabelWriteHero;
	UILabel m_cLabelGreenHero;
	UILabel m_cLabelPurpleHero;
	UISprite m_cSpriteIcon;
	GameObject m_cHeroInfo;
	UILabel m_cLabelRemarks;
	UILabel m_cLabelPressToAppoint;
	
	UILabel m_cLabelSearchNum;
	
	/// <summary>
	/// Set by SetSearchResult and reduced in milliseconds by Update; each row's two time labels
	/// show it formatted by UNIXTimeToSpecialTimeString.
	/// </summary>
	long m_lHeroLeaveTime = 0;
	Vector3 m_cVectorNextHeroObjPos = Vector3.zero;
	/// <summary>
	/// Row spacing: row i sits at m_cCurStartPos plus i times this, so with the start at zero the
	/// third row (i = 2) is at y = -280.
	/// </summary>
	Vector3 m_cVectorHeroObjDis = new Vector3(0,-140,0);
	
	/// <summary>
	/// Keyed by hero table ID, so a duplicate ID in the result list yields only one row because
	/// AddSearchResultHero returns early for a key already present.
	/// </summary>
	Dictionary<int,GameObject> m_mapResultHeroObjs = new Dictionary<int, GameObject>();
	/// <summary>
	/// Hero table IDs as received; RefreshResultHeros sorts this list in place before building
	/// rows.
	/// </summary>
	List<int> m_lstSearchResultHero = new List<int>();
	
	/// <summary>
	/// Vertical scroll bounds for m_cCurStartPos, recomputed on every refresh and every drag from
	/// the row count and the panel clip height.
	/// </summary>
	float m_fDragMin = 0.0f;
	float m_fDragMax = 0.0f;
	
	/// <summary>
	/// Zero means no hero is appointed: Refresh skips the appointed-hero view and the search button
	/// shows a message instead of searching. Hiden resets it to zero.
	/// </summary>
	long m_lCurAppointHeroID = 0;
	public long LCurAppointHeroID
	{
		get { return m_lCurAppointHeroID; }
		set { m_lCurAppointHeroID = value; }
	}
	
	/// <summary>
	/// m_iID is also what CheckGuide compares against the current guide's target GUI.
	/// </summary>
	public GUISearchHero(GUIManager mgr):base(mgr)
	{
		m_eLayer = GUILAYER.GUI_PANEL;
		m_iID = GUI_DEFINE.GUI_SEARCH_HERO;
	}
	
	public override void Initialize()
	{
		
	}
	
	/// <summary>
	/// Runs once; later calls return at the guard because m_cGUIObject stays set while the panel is
	/// only moved off-screen. Every Find here expects the prefab to contain that path, otherwise
	/// the following .gameObject or GetComponent call throws a NullReferenceException.
	/// </summary>
	void CreateGUI()
	{
		if(m_cGUIObject != null)
			return;
		
		GameObject cResParent = GameObject.Find(GUI_ANCHOR);
		GameObject cResGUI = Resources.Load(RES_MAIN) as GameObject;
		GameObject cResHeroInfo = Resources.Load(RES_HERO_INFO) as GameObject;
		// Kept so AddSearchResultHero can instantiate one copy per result hero.
		m_cResHeroInfo = cResHeroInfo;
		
		m_cGUIObject = GameObject.Instantiate(cResGUI) as GameObject;
		// SetParent works on m_cGUIObject, so it has to follow the Instantiate above.
		SetParent(cResParent.transform);
		
		GameObject cBtnAppointHero = m_cGUIObject.transform.Find(GUI_BTN_APPOINT_HERO).gameObject;
		GameObject cBtnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
		GameObject cBtnHelp = m_cGUIObject.transform.Find(GUI_BTN_HELP).gameObject;
		GameObject cBtnSearch = m_cGUIObject.transform.Find(GUI_BTN_SEARCH_NOMAL).gameObject;
		
		m_cSpriteIcon = m_cGUIObject.transform.Find(GUI_SPRITE_ICON).GetComponent<UISprite>();
		m_cLabelName = m_cGUIObject.transform.Find(GUI_LABEL_NAME).GetComponent<UILabel>();
		
		m_cHeroInfo = m_cGUIObject.transform.Find(GUI_OBG_HEROINFO).gameObject;
		m_cLabelWriteHero = m_cGUIObject.transform.Find(GUI_LABEL_WRITEHERO).GetComponent<UILabel>();
		m_cLabelGreenHero = m_cGUIObject.transform.Find(GUI_LABEL_GREENHERO).GetComponent<UILabel>();
		m_cLabelPurpleHero = m_cGUIObject.transform.Find(GUI_LABEL_PURPLEHERO).GetComponent<UILabel>();
		m_cLabelRemarks = m_cGUIObject.transform.Find(GUI_LABEL_REMARKS).GetComponent<UILabel>();
		m_cLabelPressToAppoint = m_cGUIObject.transform.Find(GUI_LABEL_PRESS_TO_APPOINT).GetComponent<UILabel>();
		
		m_cLabelSearchNum = m_cGUIObject.transform.Find(GUI_LABEL_SEARCH_NUM).GetComponent<UILabel>();
		
		m_cSearchResultParent = m_cGUIObject.transform.Find(GUI_OBJ_PARENT).gameObject;
		
		m_cResHelp = Resources.Load(GUI_HELP_EFFECT) as GameObject;
		// The help effect hangs off the help button at offset (0, 20, -20) and loops its idle
		// animation; Update advances it only while the panel is shown.
		m_cHelpEffect = new TDEffect(cBtnHelp.transform, m_cResHelp.GetComponent<UIAtlas>());
		m_cHelpEffect.SetLocalPos(new Vector3(0.0f, 20.0f, -20.0f));	
		m_cHelpEffect.PlayAnimation("idle", TDAnimationMode.Loop, 0.5f);
		
		// Starting state with no appointed hero: hero info and name, odds and icon are hidden and
		// the remark and press-to-appoint prompts are shown. Hiden restores this same state and
		// RefreshAppointHero inverts it.
		m_cHeroInfo.SetActiveRecursively(false);
		m_cLabelRemarks.enabled = true;
		m_cLabelName.enabled = false;
		m_cLabelWriteHero.enabled = false;
		m_cLabelGreenHero.enabled = false;
		m_cLabelPurpleHero.enabled = false;
		m_cSpriteIcon.enabled = false;
		m_cLabelPressToAppoint.enabled = true;
		
		//AddComponentEvent
		GUIComponentEvent guiEvent = cBtnClose.AddComponent<GUIComponentEvent>();
		guiEvent.AddIntputDelegate(OnCloseButton);
		
		guiEvent = cBtnHelp.AddComponent<GUIComponentEvent>();
		guiEvent.AddIntputDelegate(OnHelpButton);
		
		guiEvent = cBtnAppointHero.AddComponent<GUIComponentEvent>();
		guiEvent.AddIntputDelegate(OnButtonAppointHero);
		
		guiEvent = cBtnSearch.AddComponent<GUIComponentEvent>();
		guiEvent.AddIntputDelegate(OnSearchNomal);
	}
	
	/// <summary>
	/// CreateGUI must come first so the fields exist, and SetLocalPos(0, 0) undoes the 65535 offset
	/// Hiden applies. The result list itself is drawn only when Refresh runs.
	/// </summary>
	public override void Show()
	{
		CreateGUI();
		
		Game.Base.Singleton<SendAgent>.GetInstance().GetLastSearchHero();
		SetLocalPos(0, 0);
		base.Show();
	}
	
	/// <summary>
	/// Rows are always rebuilt, but the appointed-hero view only when an ID is set;
	/// RefreshResultHeros also writes the remaining-search label, so it ends up with the same hire
	/// count twice.
	/// </summary>
	public override void Refresh()
	{
		RefreshResultHeros();
		if(m_lCurAppointHeroID != 0)
		{
			RefreshAppointHero();	
		}
		
		int iHireNum = Role.ROLE.GetHeroProperty().HireNum;
		m_cLabelSearchNum.text = "剩余搜索" + iHireNum + "次";
	}
	
	/// <summary>
	/// The panel is not destroyed: it is reset and moved to 65535 on every axis so the next Show
	/// can reuse it. The guard covers a Hiden before the first Show.
	/// </summary>
	public override void Hiden()
	{
		if(m_cGUIObject == null)
			return;
		
		m_lCurAppointHeroID = 0;
		m_cHeroInfo.SetActiveRecursively(false);
		m_cLabelRemarks.enabled = true;
		m_cLabelName.enabled = false;
		m_cLabelWriteHero.enabled = false;
		m_cLabelGreenHero.enabled = false;
		m_cLabelPurpleHero.enabled = false;
		m_cSpriteIcon.enabled = false;
		m_cLabelPressToAppoint.enabled = true;
		
		foreach( GameObject obj in m_mapResultHeroObjs.Values)
		{
			// DestroyImmediate removes the rows at once, before the map that tracks them is
			// cleared.
			GameObject.DestroyImmediate(obj);
		}
		m_cVectorNextHeroObjPos = Vector3.zero;
		m_mapResultHeroObjs.Clear();
		
		SetLocalPos(Vector3.one * 65535);
		base.Hiden();
	}
	
	/// <summary>
	/// Only the help effect is released here; the rest is left to the base class.
	/// </summary>
	public override void Destory ()
	{
		if(m_cHelpEffect != null)
		{
			m_cHelpEffect.Destory();
			m_cHelpEffect = null;
		}
		base.Destory ();
	}
	
	/// <summary>
	/// Countdown example with a fixed step of 0.02 s: each call subtracts 20, so 30 goes to 10,
	/// then to -10, which is clamped to 0 and triggers a new GetLastSearchHero. Only a negative
	/// result triggers it, so a value that lands exactly on 0 stops the countdown without a
	/// request.
	/// </summary>
	public override bool Update ()
	{
		if(m_bShow == true)
		{
			if(m_lHeroLeaveTime > 0)
			{
				m_lHeroLeaveTime -= (long)(Time.fixedDeltaTime * 1000);		
				if(m_lHeroLeaveTime < 0) 
				{
					m_lHeroLeaveTime = 0;
					Singleton<SendAgent>.GetInstance().GetLastSearchHero();
				}
				UpdateLevelTime();
			}
			if(m_cHelpEffect != null && m_cHelpEffect.IsPlay())
			{
				m_cHelpEffect.Update();
			}
		}
		return base.Update ();
	}
	
	#region GUIGuide
	/// <summary>
	/// The guide starts only when the base check passes and the current guide targets this panel's
	/// ID.
	/// </summary>
	public override bool CheckGuide ()
	{
		bool bRet = base.CheckGuide ();
		if(bRet && Game.Base.Singleton<GUIGuideManager>.GetInstance().CGuideTable.GuideGUIID == m_iID)
		{
			Game.Base.Singleton<GUIGuideManager>.GetInstance().StartGuide();
		}
		return bRet;
	}
	#endregion
	/// <summary>
	/// Only stores data and draws nothing, so callers must call Refresh afterward. A null array
	/// leaves an empty list, and time is counted down in milliseconds by Update.
	/// </summary>
	public void SetSearchResult(int[] heroTables, long time)
	{
		m_lHeroLeaveTime = time;

		m_lstSearchResultHero.Clear();
		
		if(heroTables != null)
		{
			for(int i = 0; i < heroTables.Length; i ++)
			{
				m_lstSearchResultHero.Add(heroTables[i]);
			}
		}
	}
	
	
	#region Events
	/// <summary>
	/// Only a click closes the panel; other input types on the close button are ignored.
	/// </summary>
	void OnCloseButton(GUI_INPUT_INFO info, params object[] arg)
	{
		switch(info.m_eType)
		{
		case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
			Hiden();
			break;
		}
	}
	
	void OnHelpButton(GUI_INPUT_INFO info, params object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			// The shared help panel is reused, so its resource path is set before each Show.
			GUIHelp guiHelp = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIHelp();
			guiHelp.StrResPath = "GUIHelp/Help_Hero";
			guiHelp.Show();
		}
	}
	
	/// <summary>
	/// Sort comparator: higher Quality first, then lower table ID, and 0 only for the same ID.
	/// Example: (quality 3, ID 10), (quality 5, ID 20) and (quality 3, ID 5) sort to 20, 5, 10.
	/// </summary>
	int OnCompareHero(int hero1ID, int hero2ID)
	{
		HeroTable hero1 = Game.Base.Singleton<HeroTableManager>.GetInstance().GetHero(hero1ID);
		HeroTable hero2 = Game.Base.Singleton<HeroTableManager>.GetInstance().GetHero(hero2ID);
		int iRtn = 0;
		if(hero1.Quality > hero2.Quality)
			iRtn = -1;
		else if(hero1.Quality < hero2.Quality)
			iRtn = 1;
		else if(hero1.ID < hero2.ID)
			iRtn = -1;
		else if(hero1.ID > hero2.ID)
			iRtn = 1;
		return iRtn;
	}
	/// <summary>
	/// Hiden runs first, so m_lCurAppointHeroID is already 0 when the appoint panel opens and
	/// refreshes.
	/// </summary>
	void OnButtonAppointHero(GUI_INPUT_INFO info, params object[] arg)
	{
		switch(info.m_eType)
		{
		case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
			
			Hiden();
			GUIAppointHeroSearch appointHeroSEarch = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAppointHeroSearch();
			
			appointHeroSEarch.Show();
			appointHeroSEarch.Refresh();
			break;
		}
	}
	
	/// <summary>
	/// Three outcomes: with no appointed hero a message appears and nothing is sent; with a hire
	/// count of 0 a yes/no prompt goes to OnPressMsgYesNo; otherwise a search for the appointed
	/// hero is sent and the loading screen shown.
	/// </summary>
	void OnSearchNomal(GUI_INPUT_INFO info, params object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			if(m_lCurAppointHeroID == 0)
			{
				string str = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(1607).MessageText;
				m_cGUIMgr.GetMessage().ShowMessageYes(str);
				return;	
			}
			else if(Role.ROLE.GetHeroProperty().HireNum == 0)
			{
				string str = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4107).MessageText;
				
				m_cGUIMgr.GetMessage().ShowMessageYesNo(str, OnPressMsgYesNo, null);
			}else
			{
				Singleton<SendAgent>.GetInstance().SearchHero(m_lCurAppointHeroID, 0);
				m_cGUIMgr.GetGUILoading().Show();
			}
		}
	}
	
	/// <summary>
	/// Only Yes acts. If the role owns item SEARCH_NUM_ITEM_TABLE_ID, one is used and the search
	/// sent straight after; otherwise a message appears. No does nothing.
	/// </summary>
	private void OnPressMsgYesNo(bool isYes,params object[] arg)
	{
		if(isYes)
		{
			ItemBase item = Role.ROLE.GetItemProperty().GetItemByTableID(SEARCH_NUM_ITEM_TABLE_ID);
			if(item != null)
			{
				m_cGUIMgr.GetGUILoading().Show();
				// The item-use request is sent before the search request for the same appointed
				// hero.
				Game.Base.Singleton<SendAgent>.GetInstance().ReqItemUse(item.ID, 0, false);
				Game.Base.Singleton<SendAgent>.GetInstance().SearchHero(m_lCurAppointHeroID, 0);
				m_cGUIMgr.GetGUILoading().Show();
			}
			else
			{
				string str = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4108).MessageText;		
				m_cGUIMgr.GetMessage().ShowMessageYes(str);
				return;
			}
		}
	}
	
	/// <summary>
	/// Shows the appointed hero and the chance of finding each quality. The chances are derived
	/// from the hero's Intelligence and the number of legendary heroes already owned. lstProb must
	/// hold at least three entries, and each is shown truncated to an integer percent.
	/// </summary>
	public void RefreshAppointHero()
	{
		// Called from Refresh only after m_lCurAppointHeroID has been checked as nonzero; the hero
		// is looked up among the role's own heroes.
		Hero cHero = Role.ROLE.GetHeroProperty().GetHero(m_lCurAppointHeroID);
		m_cHeroInfo.SetActiveRecursively(true);
		m_cLabelRemarks.enabled = false;
		m_cLabelName.enabled = true;
		m_cLabelWriteHero.enabled = true;
		m_cLabelGreenHero.enabled = true;
		m_cLabelPurpleHero.enabled = true;
		m_cSpriteIcon.enabled = true;
		m_cLabelPressToAppoint.enabled = false;
		bool isPlayer = cHero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
		GameGUIUtility.GUISetHeroIconBig(m_cSpriteIcon, cHero.Icon, isPlayer);
		m_cLabelName.text = cHero.GetHeroQualityColor() + cHero.Name;
		m_cLabelName.effectColor = Hero.GetHeroQualityOutLineColor(cHero.Quality);
		// The number of legendary heroes the role already owns is the second input to the
		// probability calculation.
		int courtierNum = Role.ROLE.GetHeroProperty().GetHero_Quality(GAME_DEFINE.HERO_QUALITY_LENGEND).Count;
		
		List<int> lstProb = GameLogicManager.CalcSearchHeroProbability(cHero.Intelligence, courtierNum);
		m_cLabelWriteHero.text = lstProb[0] + "%";
		m_cLabelGreenHero.text = lstProb[1] + "%";
		m_cLabelPurpleHero.text = lstProb[2] + "%";
	}
	
	/// <summary>
	/// Rebuilds the list from scratch: it destroys the old rows, sorts the IDs, adds one row each,
	/// then recomputes the scroll bounds and places every row.
	/// </summary>
	public void RefreshResultHeros()
	{
		foreach(GameObject obj in m_mapResultHeroObjs.Values)
		{
			GameObject.DestroyImmediate(obj);
		}
		m_cVectorNextHeroObjPos = Vector3.zero;
		m_mapResultHeroObjs.Clear();
		
		// Sorting before adding means rows are created best quality first, and row names carry the
		// sorted index.
		m_lstSearchResultHero.Sort(OnCompareHero);
		
		if(m_lstSearchResultHero.Count > 0)
		{
			for(int i = 0; i < m_lstSearchResultHero.Count; i ++)
			{
				int heroTableID = m_lstSearchResultHero[i];
				AddSearchResultHero(i, heroTableID);
			}
		}
		
		int iHireNum = Role.ROLE.GetHeroProperty().HireNum;
		m_cLabelSearchNum.text = "剩余搜索" + iHireNum + "次";
		
		
		float fClipSize = m_cSearchResultParent.GetComponent<UIPanel>().clipRange.w;
		float fObjectsSize = m_mapResultHeroObjs.Count * m_cVectorHeroObjDis.y;
		m_fDragMin = 0;
		// Example: 5 rows at 140 each span 700; with a clip height of 400 the bounds are 0 to 700
		// - 400 + 10 = 310. Scrolling only applies when the span exceeds the clip height.
		m_fDragMax = m_mapResultHeroObjs.Count * Mathf.Abs(m_cVectorHeroObjDis.y)-fClipSize+10;
		
		if(m_mapResultHeroObjs.Count * Mathf.Abs(m_cVectorHeroObjDis.y) > fClipSize)
		{
			// The offset kept from earlier drags is clamped to the new bounds, so a shorter list
			// is not left scrolled past its end.
			if(m_cCurStartPos.y <= m_fDragMin)
				m_cCurStartPos.y = m_fDragMin;
			if(m_cCurStartPos.y >= m_fDragMax)
				m_cCurStartPos.y = m_fDragMax;
		}
		else
		{
			// When every row fits, the offset resets so the list starts at the top.
			m_cCurStartPos = Vector3.zero;
		}
		
		int i1 = 0;
		foreach(GameObject obj in m_mapResultHeroObjs.Values)
		{
			// Each row is placed at the offset plus its index times the spacing, with the index
			// counted in map enumeration order.
			obj.transform.localPosition = m_cCurStartPos + m_cVectorHeroObjDis * i1 ++;
		}
	}
	
	Vector3 m_cCurStartPos = Vector3.zero;
	
	/// <summary>
	/// i only names the row object; the dictionary key is heroTableID.
	/// </summary>
	void AddSearchResultHero(int i, int heroTableID)
	{
		if(m_mapResultHeroObjs.ContainsKey(heroTableID))
			return;
		GameObject heroInfoObj = GameObject.Instantiate(m_cResHeroInfo) as GameObject;
		heroInfoObj.name = i + "";
		
		HeroTable heroTable = Game.Base.Singleton<HeroTableManager>.GetInstance().GetHero(heroTableID);
		
		heroInfoObj.transform.parent = m_cSearchResultParent.transform;
		heroInfoObj.transform.localScale = Vector3.one; 
		
		UILabel cLabelName = heroInfoObj.transform.Find(GUI_RESULT_HERO_NAME).GetComponent<UILabel>();
		UISprite cSpriteIcon = heroInfoObj.transform.Find(GUI_RESULT_HERO_ICON).GetComponent<UISprite>();
		UILabel cLabelStrength = heroInfoObj.transform.Find(GUI_RESULT_HERO_STRENGTH).GetComponent<UILabel>();
		UILabel cLabelIntelligence = heroInfoObj.transform.Find(GUI_RESULT_HERO_INTELLIGENCE).GetComponent<UILabel>();
		UILabel cLabelSkill = heroInfoObj.transform.Find(GUI_RESULT_HERO_SKILL).GetComponent<UILabel>();
		UILabel cLabelGeniusInfantry = heroInfoObj.transform.Find(GUI_RESULT_HERO_GENIUS_INFANTRY).GetComponent<UILabel>();
		UILabel cLabelGeniusAncher = heroInfoObj.transform.Find(GUI_RESULT_HERO_GENIUS_ANCHER).GetComponent<UILabel>();
		UILabel cLabelGeniusKnight = heroInfoObj.transform.Find(GUI_RESULT_HERO_GENIUS_KNIGHT).GetComponent<UILabel>();
		UILabel cLabelGeniusEquip = heroInfoObj.transform.Find(GUI_RESULT_HERO_GENIUS_EQUIP).GetComponent<UILabel>();
		UILabel cLabelLevelTime = heroInfoObj.transform.Find(GUI_RESULT_HERO_LEVEL_TIME).GetComponent<UILabel>();
		UILabel cLabelLevelTime2 = heroInfoObj.transform.Find(GUI_RESULT_HERO_LEVEL_TIME2).GetComponent<UILabel>();
		
		GameObject cButtonFight = heroInfoObj.transform.Find(GUI_RESULT_HERO_BTN_FIGHT).gameObject;
		GameObject cButtonGiveGold = heroInfoObj.transform.Find(GUI_RESULT_HERO_BTN_GOLD).gameObject;
		UILabel cLabelButtonGoldNum = cButtonGiveGold.transform.Find(GUI_RESULT_HERO_BTN_GOLD_NUM).GetComponent<UILabel>();
		GameObject cButtonHire = heroInfoObj.transform.Find(GUI_RESULT_HERO_BTN_HIRE).gameObject;
		
		// Only legendary heroes get the challenge and gold buttons. Every other quality gets the
		// hire button instead.
		if(heroTable.Quality == GAME_DEFINE.HERO_QUALITY_LENGEND)
		{
			cButtonFight.SetActiveRecursively(true);
			cButtonGiveGold.SetActiveRecursively(true);
			cButtonHire.SetActiveRecursively(false);
		}
		else
		{
			cButtonFight.SetActiveRecursively(false);
			cButtonGiveGold.SetActiveRecursively(false);
			cButtonHire.SetActiveRecursively(true);
		}
		
		cLabelName.text = Hero.GetHeroQualityColor(heroTable.Quality) + heroTable.Name;
		cLabelName.effectColor = Hero.GetHeroQualityOutLineColor(heroTable.Quality);
		bool isPlayer = heroTable.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
		GameGUIUtility.GUISetHeroIconMiddle(cSpriteIcon, heroTable.Icon, isPlayer);
		cLabelStrength.text = heroTable.Strength+"";
		cLabelIntelligence.text = heroTable.Intelligence+"";
		// Shows the first skill and four gift values, so Skill needs at least one entry and Gift
		// at least four.
		cLabelSkill.text = Game.Base.Singleton<SkillTableManager>.GetInstance().GetSkill(heroTable.Skill[0]).Name;
		cLabelGeniusInfantry.text = heroTable.Gift[0] + "%";
		cLabelGeniusAncher.text = heroTable.Gift[1] + "%";
		cLabelGeniusKnight.text = heroTable.Gift[2] + "%";
		cLabelGeniusEquip.text = heroTable.Gift[3] + "%";
		// Both time labels show the same formatted leave time, and UpdateLevelTime keeps them
		// current.
		cLabelLevelTime.text = GameGUIUtility.UNIXTimeToSpecialTimeString(m_lHeroLeaveTime);
		cLabelLevelTime2.text = GameGUIUtility.UNIXTimeToSpecialTimeString(m_lHeroLeaveTime);
		cLabelButtonGoldNum.text = "×" + heroTable.GiveGold;
		
		// All three buttons get handlers whatever their visibility, each carrying heroTableID,
		// which the handlers read back as arg[0].
		GUIComponentEvent guiEvent = cButtonFight.AddComponent<GUIComponentEvent>();
		guiEvent.AddIntputDelegate(OnThreaten, heroTableID);
		
		guiEvent = cButtonGiveGold.AddComponent<GUIComponentEvent>();
		guiEvent.AddIntputDelegate(OnGiveGold, heroTableID);
		
		guiEvent = cButtonHire.AddComponent<GUIComponentEvent>();
		guiEvent.AddIntputDelegate(OnHire, heroTableID);
		
		// A handler on the row itself receives drag input, so dragging any row scrolls the whole
		// list.
		guiEvent = heroInfoObj.AddComponent<GUIComponentEvent>();
		guiEvent.AddIntputDelegate(OnHeroButton);
		
		m_mapResultHeroObjs.Add(heroTableID, heroInfoObj);
	}
	
	/// <summary>
	/// Runs on every Update while the leave time is positive, finding both labels by path in each
	/// row every time.
	/// </summary>
	void UpdateLevelTime()
	{
		foreach( GameObject obj in m_mapResultHeroObjs.Values)
		{
			UILabel cLabelLevelTime = obj.transform.Find(GUI_RESULT_HERO_LEVEL_TIME).GetComponent<UILabel>();
			cLabelLevelTime.text = GameGUIUtility.UNIXTimeToSpecialTimeString(m_lHeroLeaveTime);
			
			UILabel cLabelLevelTime2 = obj.transform.Find(GUI_RESULT_HERO_LEVEL_TIME2).GetComponent<UILabel>();
			cLabelLevelTime2.text = GameGUIUtility.UNIXTimeToSpecialTimeString(m_lHeroLeaveTime);
		}
	}
	
	/// <summary>
	/// After the hero-count check, opens the battle deploy panel for this hero, requests the
	/// armies, then hides this panel, which clears its rows and appointment.
	/// </summary>
	void OnThreaten(GUI_INPUT_INFO info, params object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			if(!CheckHeroNum()) return ;
			int heroTableID = (int)arg[0];
			GUIThreatenHeroBattleDeploy guiAccessDeploy = m_cGUIMgr.GetGUIThreatenHeroBattleDeploy();
			guiAccessDeploy.IHeroTableID = heroTableID;
			guiAccessDeploy.Show();
			
			Singleton<SendAgent>.GetInstance().SearchHeroGetArmys();
			Hiden();
		}
		return;
	}
	
	/// <summary>
	/// Sends the gold request for this hero with no loading screen.
	/// </summary>
	void OnGiveGold(GUI_INPUT_INFO info, params object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			if(!CheckHeroNum()) return ;
			int heroTableID = (int)arg[0];
			Singleton<SendAgent>.GetInstance().GiveSearchHeroGold(heroTableID);
		}
	}
	
	/// <summary>
	/// Only drag input acts. The drag's y delta moves the offset; example: offset 300, delta 20 and
	/// max 310 give 310 after clamping.
	/// </summary>
	void OnHeroButton(GUI_INPUT_INFO info, params object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
		{
			float fClipSize = m_cSearchResultParent.GetComponent<UIPanel>().clipRange.w;
			float fObjectsSize = m_mapResultHeroObjs.Count * m_cVectorHeroObjDis.y;
			m_fDragMin = 0;
			m_fDragMax = m_mapResultHeroObjs.Count * Mathf.Abs(m_cVectorHeroObjDis.y)-fClipSize+10;

			if(m_mapResultHeroObjs.Count * Mathf.Abs(m_cVectorHeroObjDis.y) > fClipSize)
			{
				m_cCurStartPos = m_cCurStartPos + new Vector3(0,info.m_vecDelta.y,0);
				
				if(m_cCurStartPos.y < m_fDragMin)
					{
						m_cCurStartPos.y = m_fDragMin;
					}
				if(m_cCurStartPos.y > m_fDragMax)
				{
					m_cCurStartPos.y = m_fDragMax;
				}
			}
			else
			{
				m_cCurStartPos = Vector3.zero;
			}
			
			int i = 0;
			foreach(GameObject obj in m_mapResultHeroObjs.Values)
			{
				obj.transform.localPosition = m_cCurStartPos + m_cVectorHeroObjDis * i ++;
			}
		}
	}
	/// <summary>
	/// Sends the hire request and shows the loading screen once the hero-count check passes.
	/// </summary>
	void OnHire(GUI_INPUT_INFO info, params object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			if(!CheckHeroNum()) return ;
			int heroTableID = (int)arg[0];
			
			Game.Base.Singleton<SendAgent>.GetInstance().HireSearchHero(heroTableID);
			m_cGUIMgr.GetGUILoading().Show();
		}
	}
	
	/// <summary>
	/// True when the owned hero count is below the current level's MaxHeroNum. At or over the limit
	/// it scans higher levels up to 60 for the first with a larger maximum and names that level in
	/// a message. Example: at level 10 with max 8 and 8 owned, if level 12 is the first with 9, the
	/// message names level 12. If no level raises the cap, it returns false without a message.
	/// </summary>
	bool CheckHeroNum()
	{
		int iHeroNum = Role.ROLE.GetHeroProperty().GetHeros().Count;
		int iRoleLv = Role.ROLE.GetBaseProperty().Level;
		RoleLevelExTable t = Game.Base.Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(iRoleLv);
		int iMaxHeroNum = t.MaxHeroNum;
		if(iMaxHeroNum <= iHeroNum)
		{
			for(int iLv = iRoleLv+1; iLv <= 60; iLv ++)
			{
				RoleLevelExTable tt = Game.Base.Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(iLv);
				if(iMaxHeroNum < tt.MaxHeroNum)
				{
					Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes("当前等级英雄数量到达上限，当到达[ " + iLv + " 级]可再召募英雄");
					return false;
				}
			}
			return false;
		}
		return true;
	}
	
	#endregion
}
