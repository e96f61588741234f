/*
 * Lists the role's heroes as buttons and shows one selected hero in either an info pane or a train
 * pane, switched by two tabs. Show builds the GUI once through CreateGUI, highlights the first
 * tab, calls Refresh to rebuild the sorted button list, then selects a button and opens the info
 * pane for m_lCurShowHero. Clicking a hero button stores its id in m_lCurShowHero and re-shows
 * whichever pane is visible; tab clicks and ShowTag read that id when they switch panes.
 * m_mapHeroBtns holds the live buttons keyed by hero id, and Refresh and Hiden destroy and clear
 * them.
 */
using System.Collections.Generic;

using Game.Utili;
using Game.Base;

using UnityEngine;

/// <summary>
/// 主角英雄信息
/// </summary>
public class GUIRoleHerosInfo : GUIBase
{
    #region INSTANCE MEMBER

    #region CONST

    /// <summary>
    /// RES_ constants are Resources.Load paths; GUI_ constants are child paths searched under the
    /// instantiated panel or under one hero button.
    /// </summary>
    private const string RES_HERO_INFO_BUTTON   = "GUIHero/HeroListButton";
    private const string RES_MAIN               = "GUIHero/HeroInfoAndTrain/HeroInfoAndTrain";
    private const string GUI_HERO_LIST_BUTTON_PARENT = "Dats/HeroParent";
    private const string GUI_TAG_PARENT         = "Dats/TagParent";

    private const string GUI_TIPS               = "Dats/Tip";
    private const string GUI_CLOSE_BUTTON       = "Buttons/Close";
    private const string GUI_TAG_INFO           = "Tags/Info";
	private const string GUI_TAG_TRAIN          = "Tags/Train";
    private const string GUI_LABEL_HEROS_NUM    = "Dats/HeroNum";

    private const string GUI_SELECT             = "Select";
    private const string GUI_NAME               = "Name";
    private const string GUI_LEVEL              = "Level";
    private const string GUI_BUSY               = "Busy";

    #endregion

    #region MEMBER



    /// <summary>
    /// Button prefab loaded in CreateGUI and cloned once per hero by AddHeroButton.
    /// </summary>
    GameObject m_cResHeroInfoBtn;

    GameObject m_cTagParent;
    GameObject m_cParentHeroBtn;

    UILabel m_cLabelHeroNum;

    /// <summary>
    /// Tab objects in a fixed order: index 0 is the info tab and index 1 the train tab; Show and
    /// ShowTag index into this list by position.
    /// </summary>
    List<GameObject> m_lstTags = new List<GameObject>();

    /// <summary>
    /// Vertical step between list buttons in local units, so the third button sits at y = -56.
    /// </summary>
    float m_f_heroListButtonDistance = -28;

    /// <summary>
    /// Position for the next button; ClearAllHeroListButton and Refresh reset it to zero.
    /// </summary>
    Vector3 m_vct_heroListNextPos = Vector3.zero;

    UIDraggablePanel m_cHeroListDragPanel;

    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so the map must be cleared before buttons are
    /// rebuilt.
    /// </summary>
    Dictionary<long, GameObject> m_mapHeroBtns = new Dictionary<long, GameObject>();

    TagHeroInfo m_cTagHeroInfo;
	TagHeroGrow m_cTagHeroGrow;
	/// <summary>
	/// -1 means no hero has been chosen yet; Show then falls back to the first hero in the list.
	/// </summary>
	long m_lCurShowHero = -1;

	internal TagHeroInfo TagHeroInfo
	{
		get { return m_cTagHeroInfo; }
	}

	public TagHeroGrow TagHeroGrow {
		get { return m_cTagHeroGrow; }
	}

	public long LCurShowHero {
		set { m_lCurShowHero = value; }
		get { return m_lCurShowHero; }
	}

    #endregion
    #endregion

   public GUIRoleHerosInfo( GUIManager mgr )
		: base( mgr ) 
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

	#region INIT

	public override void Initialize()
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    /// <summary>
    /// The early return makes this run only once per panel object, so Show can call it every time;
    /// Hiden parks the panel instead of destroying it, and later Shows reuse it.
    /// </summary>
    void  CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }

        GameObject parent = GameObject.Find("ROOT/Anchor_Center");
        GameObject obj = Resources.Load(RES_MAIN) as GameObject;
        m_cGUIObject = GameObject.Instantiate(obj) as GameObject;

		// Both tab panes are created together here and shown later by Show, ShowTag and the tab
		// handlers.
		m_cTagHeroInfo = new TagHeroInfo( m_cGUIMgr );
		m_cTagHeroGrow = new TagHeroGrow( m_cGUIMgr );

        SetParent(parent.transform);

        m_cResHeroInfoBtn = Resources.Load(RES_HERO_INFO_BUTTON) as GameObject;

        
        m_cTagParent = m_cGUIObject.transform.Find(GUI_TAG_PARENT).gameObject;
        m_cParentHeroBtn = m_cGUIObject.transform.Find(GUI_HERO_LIST_BUTTON_PARENT).gameObject;
        m_cHeroListDragPanel = m_cParentHeroBtn.GetComponent<UIDraggablePanel>();

        m_cLabelHeroNum = m_cGUIObject.transform.Find(GUI_LABEL_HEROS_NUM).GetComponent<UILabel>();

        GameObject cBtnClose = m_cGUIObject.transform.Find(GUI_CLOSE_BUTTON).gameObject;
		GameObject cTagInfo = m_cGUIObject.transform.Find( GUI_TAG_INFO ).gameObject;
		GameObject cTagTrain = m_cGUIObject.transform.Find( GUI_TAG_TRAIN ).gameObject;

        // Adding info before train fixes the index order that ShowTag and Show rely on.
        m_lstTags.Add(cTagInfo);
        m_lstTags.Add(cTagTrain);

        GUIComponentEvent cComponent = null;

        cComponent = cBtnClose.AddComponent<GUIComponentEvent>();
        cComponent.AddIntputDelegate(OnCloseButton);

        cComponent = cTagInfo.AddComponent<GUIComponentEvent>();
		// The tab object is passed as the handler argument so the handler can highlight it through
		// arg[0].
		cComponent.AddIntputDelegate( OnTagInfo, cTagInfo );

        cComponent = cTagTrain.AddComponent<GUIComponentEvent>();
		cComponent.AddIntputDelegate( OnTagTrain, cTagTrain );
    }

    #endregion

    #region SHOW

   public override void Show() 
    {
        CreateGUI();

       foreach(GameObject tag in m_lstTags)
       {
           GameGUIUtility.SetTagState(tag, false);
       }

       GameGUIUtility.SetTagState(m_lstTags[ 0 ], true);

        // Refresh must run before SetHeroBtnSelect, which looks up the buttons it just added to
        // m_mapHeroBtns.
        Refresh();

		List<Hero> herolist = Role.ROLE.GetHeroProperty().GetHeros();

        Debug.Log("herolist.Count = " + herolist.Count);
		if (herolist != null && herolist.Count >= 1)
		{
            SetHeroBtnSelect(herolist[0].Id);

			// A hero set earlier through LCurShowHero is kept; only the -1 default is replaced by
			// the first hero.
			if(m_lCurShowHero == -1)
		 		m_lCurShowHero = herolist[ 0 ].Id;

			m_cTagHeroInfo.LCurHeroID = m_lCurShowHero;
			m_cTagHeroInfo.Show();

			m_cTagHeroInfo.SetParent( m_cTagParent.transform );

			m_cTagHeroInfo.SetLocalPos( 0, 0 );
        }
        else
        {
            // With an empty list the panel hides itself, but base.Show below still runs.
            GameLog.LogError("主角英雄没找到");
            Hiden();
        }
       
        base.Show();
    }

    public override void Refresh()
    {        
        // The role-level table supplies MaxHeroNum, the cap shown beside the hero count.
        RoleLevelExTable cLevel = Singleton<RoleTableManager>.GetInstance().GetRoleLevelExTable(Role.ROLE.GetBaseProperty().Level);

        // Clearing first destroys the old buttons and avoids duplicate-key errors when the same
        // heroes are added again.
        ClearAllHeroListButton();

        List<Hero> heroList = Role.ROLE.GetHeroProperty().GetHeros();

        // Sorts the list in place with OnCompare, so buttons are added in ranked order.
        heroList.Sort(OnCompare);

        if (heroList == null)
        {
            return;
        }
        
        foreach (Hero hero in heroList)
        {
            AddHeroButton(hero);
        }

        // For example, 5 heroes with MaxHeroNum 10 shows "5/10".
        m_cLabelHeroNum.text = heroList.Count.ToString() + "/" + cLevel.MaxHeroNum;

        m_cHeroListDragPanel.ResetPosition();

        // Second layout pass: it resets the position and places each button in the map's
        // enumeration order at 0, -28, -56, overriding the positions AddHeroButton set.
        m_vct_heroListNextPos = Vector3.zero;
        
        foreach (GameObject btn in m_mapHeroBtns.Values)
        {
            btn.transform.localPosition = m_vct_heroListNextPos;
            m_vct_heroListNextPos += new Vector3(0, m_f_heroListButtonDistance);
        }

       

        // Moves the panel back to the origin after Hiden parked it far away.
        SetLocalPos(0, 0);

        base.Refresh();
    }

    /// <summary>
    /// Hides by moving the panel to (10000, 10000, 10000) rather than destroying it; both panes are
    /// hidden and the buttons destroyed.
    /// </summary>
    public override void Hiden()
    {
        ClearAllHeroListButton();
        m_cTagHeroInfo.Hiden();
		m_cTagHeroGrow.Hiden();

        SetLocalPos(Vector3.one * 10000);

        base.Hiden();
    }

    /// <summary>
    /// Empties the tab list before the base class tears down the panel.
    /// </summary>
    public override void Destory()
    {
        m_lstTags.Clear();
        base.Destory();
    }

    #endregion

    #region UTIL

    GameObject AddHeroButton(Hero hero)
    {
        GameObject btn = GameObject.Instantiate(m_cResHeroInfoBtn) as GameObject;

        btn.transform.parent = m_cParentHeroBtn.transform;

        btn.transform.localPosition = m_vct_heroListNextPos;

        btn.transform.localScale = Vector3.one;

        UILabel name = btn.GetComponentInChildren<UILabel>();
        string heroname = hero.Name;
        // Names longer than 4 characters are cut to their first 3 plus "...", so a 6-character
        // name shows 3 characters and "..."; names of 4 or fewer stay whole.
        if (heroname.Length > 4)
        {
            heroname = heroname.Substring(0, 3);
            heroname += "...";
        }
        // The quality color string is put in front of the name text, and the outline color also
        // comes from the hero's quality.
        name.text = hero.GetHeroQualityColor() + heroname;
        name.effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);

        GameObject Select = btn.transform.Find(GUI_SELECT).gameObject;
        // Every new button starts unselected; SetHeroBtnSelect turns one marker on.
        Select.SetActiveRecursively(false);

        UILabel level = btn.transform.Find(GUI_LEVEL).GetComponent<UILabel>();
        level.text = hero.Level + "级";

        UISprite busy = btn.transform.Find(GUI_BUSY).GetComponent<UISprite>();
        // A hero that is appointed or armying gets the "Mang" sprite, any other hero "KongXian".
        busy.spriteName = hero.IsAppoint || hero.IsArmying ? "Mang": "KongXian";
        m_vct_heroListNextPos += new Vector3(0, m_f_heroListButtonDistance);

        m_mapHeroBtns.Add(hero.Id, btn);

        GUIComponentEvent cComponent = btn.AddComponent<GUIComponentEvent>();
        // The hero id is passed as the handler argument and read back as arg[0] in
        // OnHeroListButton.
        cComponent.AddIntputDelegate(OnHeroListButton, hero.Id);

        return btn;
    }

    /// <summary>
    /// Destroys every list button, empties the map and resets the next-button position to zero.
    /// </summary>
    void ClearAllHeroListButton()
    {
        foreach (GameObject btn in m_mapHeroBtns.Values)
        {
            GameObject.Destroy(btn);
        }

        m_mapHeroBtns.Clear();
        m_vct_heroListNextPos = Vector3.zero;
    }

    
	/// <summary>
	/// Index 0 opens the info pane and any other value the train pane; the pane not chosen is moved
	/// to 10000 so only one stays visible.
	/// </summary>
	public void ShowTag( int tagIndex )
	{
		if (tagIndex == 0)
		{
			foreach (GameObject tag in m_lstTags)
			{
				GameGUIUtility.SetTagState(tag, false);
			}

			GameGUIUtility.SetTagState(m_lstTags[0], true);

			m_cTagHeroInfo.LCurHeroID = m_lCurShowHero;
			m_cTagHeroInfo.Show();

			m_cTagHeroInfo.SetParent( m_cTagParent.transform );

			m_cTagHeroInfo.SetLocalPos( 0, 0 );

            m_cTagHeroGrow.SetLocalPos(Vector3.one * 10000);
		}
		else
		{
			foreach (GameObject tag in m_lstTags)
			{
				GameGUIUtility.SetTagState(tag, false);
			}

			GameGUIUtility.SetTagState(m_lstTags[1], true);
            
			m_cTagHeroGrow.LCurHeroID = m_lCurShowHero;
			m_cTagHeroGrow.Show();

			m_cTagHeroGrow.SetParent(m_cTagParent.transform);

			m_cTagHeroGrow.SetLocalPos(0, 0);

            m_cTagHeroInfo.SetLocalPos(Vector3.one * 10000);
		}

	}
    #endregion

    #region LOGIC

    
    /// <summary>
    /// Orders by higher quality first, then higher ITransfer, then higher level, then lower
    /// TableID. It returns 0 for a hero compared with itself.
    /// </summary>
    int OnCompare(Hero hero1, Hero hero2)
    {
        int i = 0;

        if (hero1.Quality > hero2.Quality)
        {
            i = -1;
        }
        else if (hero1.Quality < hero2.Quality)
        {
            i = 1;
        }
        else if (hero1.ITransfer > hero2.ITransfer)
        {
            i = -1;
        }
        else if (hero1.ITransfer < hero2.ITransfer)
        {
            i = 1;
        }
        else
        {
            // When the levels differ this picks -1 or 1; when they are equal the TableID
            // comparison below replaces it. With equal quality and ITransfer, levels 10 and 8 give
            // -1, so the level 10 hero comes first.
            i = hero1.Level > hero2.Level ? -1 : 1;

            if (hero1.Level == hero2.Level)
            {
                i = hero1.TableID < hero2.TableID ? -1 : (hero1.TableID > hero2.TableID ? 1 : 0);
            }
        }

        return i;
    }

	/// <summary>
	/// Reacts only to CLICK; it does what ShowTag(1) does, but highlights the clicked tab object
	/// passed as arg[0].
	/// </summary>
	void OnTagTrain( GUI_INPUT_INFO info, object[] arg )
	{
		switch ( info.m_eType )
		{
			case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
				{
					foreach (GameObject tag in m_lstTags)
					{
						GameGUIUtility.SetTagState(tag, false);
					}

					GameGUIUtility.SetTagState((GameObject)arg[0], true);
                    
					m_cTagHeroGrow.LCurHeroID = m_lCurShowHero;
					m_cTagHeroGrow.Show();

					m_cTagHeroGrow.SetParent( m_cTagParent.transform );

					m_cTagHeroGrow.SetLocalPos( 0, 0 );

                    m_cTagHeroInfo.SetLocalPos(Vector3.one * 10000);

				} break;
		}
	}

	/// <summary>
	/// Reacts only to CLICK; it matches ShowTag(0) but highlights the clicked tab object from
	/// arg[0].
	/// </summary>
	void OnTagInfo( GUI_INPUT_INFO info, object[] arg )
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    foreach (GameObject tag in m_lstTags)
                    {
                        GameGUIUtility.SetTagState(tag, false);
                    }

                    GameGUIUtility.SetTagState((GameObject)arg[0], true);

					m_cTagHeroInfo.LCurHeroID = m_lCurShowHero;
					m_cTagHeroInfo.Show();

					m_cTagHeroInfo.SetParent( m_cTagParent.transform );

					m_cTagHeroInfo.SetLocalPos( 0, 0 );

                    m_cTagHeroGrow.SetLocalPos(Vector3.one * 10000);
				}  break;
		}
    }

    void OnHeroListButton(GUI_INPUT_INFO info, object[] arg)
	{
		switch ( info.m_eType )
		{
			case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
				{
					// Unboxes the id that AddHeroButton registered with this button.
					long id = (long)arg[ 0 ];

					Hero selectHero = Role.ROLE.GetHeroProperty().GetHero( id );

					// The button is highlighted even if GetHero returns null; the panes change
					// only for a found hero.
					SetHeroBtnSelect( id );

					if ( selectHero != null )
					{
						// Only a pane that reports IsShow is refreshed at once; the other pane
						// gets the new id from m_lCurShowHero when its tab is opened.
						if ( m_cTagHeroInfo.IsShow() )
						{
							m_lCurShowHero = selectHero.Id;
							m_cTagHeroInfo.LCurHeroID = selectHero.Id;
							m_cTagHeroInfo.Show();
						}

						if ( m_cTagHeroGrow.IsShow() )
						{
							m_lCurShowHero = selectHero.Id;
							m_cTagHeroGrow.LCurHeroID = selectHero.Id;
							m_cTagHeroGrow.Show();
						}

					}
				} break;
		}
        
    }

    /// <summary>
    /// Turns off every selection marker, then turns on the one for heroID; the dictionary indexer
    /// throws if that id has no button.
    /// </summary>
    void SetHeroBtnSelect(long heroID)
    {
        foreach (GameObject btn in m_mapHeroBtns.Values)
        {
            GameObject Select = btn.transform.Find(GUI_SELECT).gameObject;
            Select.SetActiveRecursively(false);
        }
        GameObject Selett = m_mapHeroBtns[heroID].transform.Find(GUI_SELECT).gameObject;
        Selett.SetActiveRecursively(true);
    }

    /// <summary>
    /// A click on the close button calls Hiden, which parks the panel and keeps it for reuse.
    /// </summary>
    void OnCloseButton(GUI_INPUT_INFO info, object[] arg)
	{
		switch ( info.m_eType )
		{
			case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
				{
					Hiden();      
				} break;
		}
    }

    #endregion

}
