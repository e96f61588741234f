/*
 * Shows a panel for changing which heroes, up to three, are appointed to speed up a building's
 * upgrade, and previews the resulting remaining time. Show builds the panel once under the anchor
 * found by Initialize; Refresh then loads the building's current appointees into m_lstHerosID, a
 * working copy that every later edit changes. Clicking an empty slot hides the panel and opens a
 * picker, whose choice returns through AppointHero. Clicking a filled slot clears it, and the
 * auto-fill button fills empty slots. Each edit rescales the remaining time, and Update counts it
 * down; confirming sends the new list, or offers to cancel the upgrade when no slot is filled.
 */
using UnityEngine;
using System;
using Game.Utili;
using static Role;


using Game.Base;

public class GUIBuildChangeAppoint : GUIBase
{
    const string GUI_MAIN_PATH = "ROOT/Anchor_Center";
    const string RES_MAIN = "GUIBuildAppointHero/AppointHeroBuild";
    const string RES_HERO_BTN = "GUIBuildAppointHero/HeroBuildButton";

    const string GUI_ATLAS_PLAYER_MALE = "Atlas/Role/Player_man_icon";
    const string GUI_ATLAS_PLAYER_FEMALE = "Atlas/Role/Player_Woman_icon";
    const string GUI_ATLAS_HERO_MALE = "Atlas/Hero/Hero_Man_icon";
    const string GUI_ATLAS_HERO_FEMALE = "Atlas/Hero/Hero_Woman_icon";

    const string GUI_BTN_CLOSE = "All_Button/Close";
    const string GUI_BTN_OK = "All_Button/Yes";
    const string GUI_BTN_QUANBU = "All_Button/QuanBu";
    const string GUI_LABEL_TIME = "Dats/Time";
    const string GUI_HERO_BTN_PARENT = "Dats/HerosParent";
    const string GUI_LABEL_TITLE = "Dats/Title";
    const string GUI_LABEL_NAME = "Name";
    const string GUI_SPRITE_ICON = "Icon";
    const string GUI_LABEL_LEVEL = "Level";

    protected GameObject m_cAnchor = null;
    protected GameObject m_cClose = null;
    protected GameObject m_cOk = null;
    protected GameObject m_cQuanBu = null;
    protected UILabel m_cLabelTime = null;
    protected GameObject m_cHeroBtnParent = null;
    protected UILabel m_cLabelTitle = null;
    protected GameObject m_cResHeroBtn = null;

	/// <summary>
	/// Button and icon objects per slot, indexed 0 to 2 in the same order as m_lstHerosID.
	/// </summary>
	protected GameObject[] m_lstHerosBtn = new GameObject[3];
    protected GameObject[] m_arrHerosIcon = new GameObject[3];

    /// <summary>
    /// Slot clicked most recently; AppointHero writes the picker's result into this slot.
    /// </summary>
    int m_iCurrentSelectHeroBtnIndex = 0;

    Vector3 m_vectorNextPos = Vector3.zero;
    /// <summary>
    /// Spacing between slot buttons, so the three buttons sit at local x 0, 110 and 220.
    /// </summary>
    Vector3 m_vectorDis = new Vector3(110, 0, 0);

    /// <summary>
    /// Previewed remaining time, used as milliseconds; 0 stops Update from rewriting the time
    /// label.
    /// </summary>
    long m_lNewNeedLeftTime = 0;    //剩余的时间
    long m_lStartTime = 0;        //开始计时间到那一刻start计算的,方便update刷新时间

	long mFiledID = -1;
	/// <summary>
	/// Field and building whose upgrade is edited; both must be set before Refresh or any edit,
	/// because every time calculation looks the building up through them.
	/// </summary>
	public long LFiledID {
		get {
			return mFiledID;
		}
		set {
			mFiledID = value;
		}
	}

	long mBuildID = -1;
	public long LBuildID {
		get {
			return mBuildID;
		}
		set {
			mBuildID = value;
		}
	}

	long[] m_lstHerosID = new long[3];
	/// <summary>
	/// Working slot list where 0 marks an empty slot; the code indexes it as three entries, so a
	/// replacement array needs at least that length.
	/// </summary>
	public long[] LstAppointHerosID {
		get {
			return this.m_lstHerosID;
		}
		set {
			this.m_lstHerosID = value;
		}
	}

	public GUIBuildChangeAppoint(GUIManager guiMgr) : base(guiMgr)
	{
		// The panel is placed on the panel layer of the GUI manager.
		m_eLayer = GUILAYER.GUI_PANEL;
	}

    public override void Initialize()
    {
        // Must run before Show, because CreateGUI parents the panel under this anchor.
        m_cAnchor = GameObject.Find(GUI_MAIN_PATH);
    }

    void CreateGUI()
    {
        // Guard so that repeated Show calls reuse the built panel; Destory clears m_cGUIObject so
        // the next Show builds it again.
        if (m_cGUIObject != null)
        {
            return;
        }
    
        GameObject res = (GameObject)Resources.Load(RES_MAIN);
        m_cResHeroBtn = (GameObject)Resources.Load(RES_HERO_BTN);

        m_cGUIObject = (GameObject)GameObject.Instantiate(res);

        SetParent(m_cAnchor.transform);

        SetLocalPos(0.0f, 0.0f);
        SetLocalPos(-50);

        m_cClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        m_cLabelTime = m_cGUIObject.transform.Find(GUI_LABEL_TIME).GetComponent<UILabel>();
        m_cOk = m_cGUIObject.transform.Find(GUI_BTN_OK).gameObject;
        m_cQuanBu = m_cGUIObject.transform.Find(GUI_BTN_QUANBU).gameObject;
        m_cHeroBtnParent = m_cGUIObject.transform.Find(GUI_HERO_BTN_PARENT).gameObject;
        m_cLabelTitle = m_cGUIObject.transform.Find(GUI_LABEL_TITLE).GetComponent<UILabel>();

        if (m_cResHeroBtn != null)
        {
            m_vectorNextPos = Vector3.zero;
            // Builds the three slot buttons side by side, with the icon hidden and the labels
            // blank until SetHeroButton fills them.
            for (int i = 0; i < 3; i++)
            {
                GameObject herobtn = (GameObject)GameObject.Instantiate(m_cResHeroBtn);

                GameObject icon = herobtn.transform.Find(GUI_SPRITE_ICON).gameObject;
                icon.gameObject.SetActiveRecursively(false);

                herobtn.transform.parent = m_cHeroBtnParent.transform;
                herobtn.transform.localScale = Vector3.one;
                herobtn.transform.localPosition = m_vectorNextPos;
                m_vectorNextPos += m_vectorDis;

                UILabel name = herobtn.transform.Find(GUI_LABEL_NAME).GetComponent<UILabel>();
                UILabel level = herobtn.transform.Find(GUI_LABEL_LEVEL).GetComponent<UILabel>();

                name.text = string.Empty;
                level.text = string.Empty;

                GUIComponentEvent evt = herobtn.AddComponent<GUIComponentEvent>();
                // The slot index is passed as the delegate argument, and OnHeroBtn reads it back
                // from obj[0].
                evt.AddIntputDelegate(OnHeroBtn, i);

                m_lstHerosBtn[i] = herobtn;
                m_arrHerosIcon[i] = icon;
            }
        }

        GUIComponentEvent closeEvent = m_cClose.AddComponent<GUIComponentEvent>();
        closeEvent.AddIntputDelegate(OnCloseBtn);

        closeEvent = m_cOk.AddComponent<GUIComponentEvent>();
        closeEvent.AddIntputDelegate(OnOkBtn);

        closeEvent = m_cQuanBu.AddComponent<GUIComponentEvent>();
        closeEvent.AddIntputDelegate(OnAddAll);
    }

	public void ClearHeroIDs()
	{
		for (int i = 0; i < 3; i++)
		{
			this.m_lstHerosID[i] = 0;
		}
	}

    public override void Refresh()
    {
        // Rebuilds the panel from the server-side building state and discards any unconfirmed
        // edits in m_lstHerosID.
        Field field = Role.ROLE.GetFieldProperty().GetField(mFiledID);
        Building buildingExtend = field.GetBuilding(mBuildID);

        // Copies the first three appointed IDs so that edits don't touch the building's own list.
        System.Array.Copy(buildingExtend.LstAppointHeroID, m_lstHerosID, 3);

        long heroNum = buildingExtend.GetAppointHeroNum();

        if (heroNum == 0)
        {
            m_lNewNeedLeftTime = 0;
            m_cLabelTime.text = "00:00:00";
        }

        // Slots below the building's appointee count show their hero; the rest are blanked.
        for (int i = 0; i < 3; i++)
        {
            if (i < heroNum)
            {
                long heroid = buildingExtend.GetAppointHeroID(i);
                Hero hero = Role.ROLE.GetHeroProperty().GetHero(heroid);

                SetHeroButton(i, hero);
            }
            else
            {
                SetHeroButton(i, null);
            }
        }

        long managerHeroID = Role.ROLE.GetFieldProperty().GetField(mFiledID).ManagerHeroID;
        long totalTimeMillisecond = (long)(GameLogicManager.CalCulateBuildingTime(buildingExtend.ItemID, m_lstHerosID, managerHeroID) * 1000);
		// Fraction of the upgrade still left, based on the time for the current appointees;
		// scaling that time by it gives the remaining time, which is then shown.
		double per = (double)(float)(buildingExtend.LeftNeedTime - buildingExtend.LCurPassTime) / totalTimeMillisecond;
		
		// Remembers when the preview was computed, so Update can subtract the time passed since
		// then.
		m_lStartTime = (long)(GameGUIUtility.GameRunTime() * 1000);
		m_lNewNeedLeftTime = (long)(totalTimeMillisecond * per);
        m_cLabelTime.text = GameGUIUtility.UNIXTimeToTimeString(m_lNewNeedLeftTime);

        base.Refresh();
    }


    void OnCloseBtn(GUI_INPUT_INFO info, object[] arg)
    {
        //如果是点击的话,关闭这个界面
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

	/// <summary>
	/// Confirms the edited slots: with no hero at all it asks whether to cancel the upgrade,
	/// otherwise it sends the full three-entry list, zeros included.
	/// </summary>
	void OnOkBtn(GUI_INPUT_INFO info, object[] arg)
	{
        //如果是点击的话
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            //如果升级为空,那么就是说取消升级
            bool bCancel = true;

            for (int i = 0; i < m_lstHerosID.Length; i++)
            {
                if (m_lstHerosID[i] != 0)
                {
                    bCancel = false;
                    break;
                }
            }

            //没有选择英雄
            if (bCancel)
            {
                m_lNewNeedLeftTime = 0;
                m_cLabelTime.text = "00:00:00";

                string message = GAMESTRING.STRING(3009);
                // The cancel request is sent only if the player answers yes, in OnPressMsg.
                m_cGUIMgr.GetMessage().ShowMessageYesNo(message, OnPressMsg, null);
            }
            else
            {
                Building building = Role.ROLE.GetFieldProperty().GetField(mFiledID).GetBuilding(mBuildID);

                SendAgent.GetInstance().ReqChangeBuildingUpgradeAppoint(mFiledID, mBuildID, m_lstHerosID);
            }
			
			// The panel hides in both cases; the message box or the server reply takes over from
			// here.
			Hiden ();
		}
	}

	void OnAddAll(GUI_INPUT_INFO info, object[] arg)
	{
		if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK) {
            // Fills each empty slot with the hero returned for the current list; the list already
            // holds the slots filled earlier in this loop. If no hero comes back, the slot stays
            // 0.
            for (int i = 0; i < m_lstHerosID.Length; i++)
            {
                if (m_lstHerosID[i] == 0)
                {
                    Hero hero = Role.ROLE.GetHeroProperty().GetCanAppointHighestIntelligenceHero(m_lstHerosID);
                    if (hero != null)
                    {
                        m_lstHerosID[i] = hero.Id;
                    }
                }
            }

            RefreshGUI();
		}
	}

    /// <summary>
    /// Sorts by Intelligence high to low, then by lower TableID first; equal heroes return 0.
    /// </summary>
    int OnCompareHero(Hero hero1, Hero hero2)
    {
        int temp = 0;

        //排序  先是智力  然后是表ID
        if (hero1.Intelligence > hero2.Intelligence)
        {
            temp = -1;
        }
        else if (hero1.Intelligence < hero2.Intelligence)
        {
            temp = 1;
        }
        else if (hero1.TableID < hero2.TableID)
        {
            temp = -1;
        }
        else if (hero1.TableID > hero2.TableID)
            temp = 1;


        return temp;
    }

    /// <summary>
    /// Redraws all slots from m_lstHerosID and rescales the remaining time from the current
    /// appointees' total to the edited list's total.
    /// </summary>
    void RefreshGUI()
    {
        for (int i = 0; i < 3; i++)
        {
            // A lookup that returns null blanks that slot's button.
            Hero hero = Role.ROLE.GetHeroProperty().GetHero(m_lstHerosID[i]);
            if (null != hero)
            {
                m_lstHerosID[i] = hero.Id;
            }
            SetHeroButton(i, hero);
        }
        Building building = Role.ROLE.GetFieldProperty().GetField(mFiledID).GetBuilding(mBuildID);


        long managerHeroID = Role.ROLE.GetFieldProperty().GetField(mFiledID).ManagerHeroID;
		long lTotalTimeNew = (long)(GameLogicManager.CalCulateBuildingTime(building.ItemID, m_lstHerosID, managerHeroID) * 1000);
		long lTotalTimeNow = (long)(GameLogicManager.CalCulateBuildingTime(building.ItemID, building.LstAppointHeroID, managerHeroID) * 1000);

		// Example: 30000 left of a 60000 total gives 0.5, and if the edited list's total is 40000
		// the preview becomes 20000.
		double per = (double)(building.LeftNeedTime - building.LCurPassTime) / lTotalTimeNow;
		
		m_lStartTime = (long)(GameGUIUtility.GameRunTime() * 1000);
		m_lNewNeedLeftTime = (long)(lTotalTimeNew * per);
        m_cLabelTime.text = GameGUIUtility.UNIXTimeToTimeString(m_lNewNeedLeftTime);
    }

    /// <summary>
    /// Returns the non-zero IDs in slot order, for example {5, 0, 9} becomes {5, 9}.
    /// </summary>
    long[] TrimListHeroID()
    {
        int num = 0;
        foreach(long id in m_lstHerosID)
        {
            if(id != 0)
            {
                num++;
            }
        }

        long[] ret = new long[num];
        int index = 0;
        foreach(long id in m_lstHerosID)
        {
            if(id != 0)
            {
                ret[index] = id;
                index ++;
            }
        }

        return ret;
    }

	/// <summary>
	/// A click on an empty slot opens the hero picker; a click on a filled slot removes that hero
	/// and updates the preview.
	/// </summary>
	void OnHeroBtn(GUI_INPUT_INFO info, object[] obj)
	{
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int index = (int) obj[0];

            m_iCurrentSelectHeroBtnIndex = index;
            long currentHeroId = m_lstHerosID[index];

            if (0 == currentHeroId)
            {
                // The panel is moved off screen, not destroyed, so the slot list and the selected
                // index remain for AppointHero.
                Hiden();

                GUIAppointHeroChangeUpgradeHero gui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAppointHeroChangeUpgradeHero();

                // The picker receives every current slot ID, zeros included, as its filter list.
                gui.LstFilterHeroIDs.Clear();

                foreach (long id in m_lstHerosID)
                {
                    gui.LstFilterHeroIDs.Add(id);
                }

                gui.Show();
                gui.Refresh();
            }
            else
            {
                // Clearing a slot only changes the local list; nothing is sent until OK is
                // pressed.
                m_lstHerosID[index] = 0;
                SetHeroButton(index, null);
                bool isZero = true;
                for (int i = 0; i < m_lstHerosID.Length; i++)
                {
                    if (m_lstHerosID[i] != 0)
                    {
                        isZero = false;
                        break;
                    }
                }
                // With every slot empty, the preview is shown as zero and the countdown stops.
                if (isZero)
                {
                    m_lNewNeedLeftTime = 0;
                    m_cLabelTime.text = "00:00:00";
                }
                else
                {
                    Building building = Role.ROLE.GetFieldProperty().GetField(mFiledID).GetBuilding(mBuildID);

                    long managerHeroID = Role.ROLE.GetFieldProperty().GetField(mFiledID).ManagerHeroID;
                    long lTotalTimeNew = (long)(GameLogicManager.CalCulateBuildingTime(building.ItemID, m_lstHerosID, managerHeroID) * 1000);
                    long lTotalTimeNow = (long)(GameLogicManager.CalCulateBuildingTime(building.ItemID, building.LstAppointHeroID, managerHeroID) * 1000);

                    double per = (double)(building.LeftNeedTime - building.LCurPassTime) / lTotalTimeNow;

                    m_lStartTime = (long)(GameGUIUtility.GameRunTime() * 1000);
                    m_lNewNeedLeftTime = (long)(lTotalTimeNew * per);

                    m_cLabelTime.text = GameGUIUtility.UNIXTimeToTimeString(m_lNewNeedLeftTime);
                }
                return;
            }
            
            return;
        }
	}

	/// <summary>
	/// Fills or blanks one slot button; a hero of player quality gets the player icon style, and
	/// the name is prefixed with the hero's quality colour.
	/// </summary>
	void SetHeroButton(int index, Hero hero)
	{
        GameObject button = m_lstHerosBtn[index];
        UILabel name = button.transform.Find(GUI_LABEL_NAME).GetComponent<UILabel>();
        UILabel level = button.transform.Find(GUI_LABEL_LEVEL).GetComponent<UILabel>();
        UISprite icon = button.transform.Find(GUI_SPRITE_ICON).GetComponent<UISprite>();

		if(hero != null) {
            bool isPlayer = hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
			GameGUIUtility.GUISetHeroIconBig(icon, hero.Icon, isPlayer);
			level.text = hero.Level.ToString();
			name.text = hero.GetHeroQualityColor() + hero.Name;
            name.effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);
            // The icon object is shown only when a hero occupies the slot.
            m_arrHerosIcon[index].SetActiveRecursively(true);
		}
		else {
            m_arrHerosIcon[index].SetActiveRecursively(false);
			name.text = string.Empty;
			level.text = string.Empty;
		}
	}

	/// <summary>
	/// Called back by the picker with the chosen hero; it fills the slot remembered in
	/// m_iCurrentSelectHeroBtnIndex and brings this panel back on screen.
	/// </summary>
	public void AppointHero(long heroID)
	{
		Hero hero = Role.ROLE.GetHeroProperty().GetHero(heroID);
		SetHeroButton(m_iCurrentSelectHeroBtnIndex, hero);
		
		// The slot ID is stored after the button is drawn, and the preview is then rescaled the
		// same way as in RefreshGUI.
		m_lstHerosID[m_iCurrentSelectHeroBtnIndex] =  heroID;
        Building building = Role.ROLE.GetFieldProperty().GetField(mFiledID).GetBuilding(mBuildID);

        long managerHeroID = Role.ROLE.GetFieldProperty().GetField(mFiledID).ManagerHeroID;
        long lTotalTimeNew = (long)(GameLogicManager.CalCulateBuildingTime(building.ItemID, m_lstHerosID, managerHeroID) * 1000);
        long lTotalTimeNow = (long)(GameLogicManager.CalCulateBuildingTime(building.ItemID, building.LstAppointHeroID, managerHeroID) * 1000);

        double per = (double)(building.LeftNeedTime - building.LCurPassTime) / lTotalTimeNow;

        m_lStartTime = (long)(GameGUIUtility.GameRunTime() * 1000);
        m_lNewNeedLeftTime = (long)(lTotalTimeNew * per);

        m_cLabelTime.text = GameGUIUtility.UNIXTimeToTimeString(m_lNewNeedLeftTime);

        // Puts the panel back on screen and marks it shown directly, without calling Show, so
        // CreateGUI doesn't run again.
        SetLocalPos(0.0f, 0.0f);
        m_bShow = true;
	}

    public override void Destory()
    {
        if (m_cGUIObject != null)
        {
            GameObject.Destroy(m_cGUIObject);
        }
        // Setting this to null makes the next Show build a fresh panel.
        m_cGUIObject = null;
    }

    public override void Show()
    {
        // CreateGUI builds the panel on the first call only; later calls just move it back on
        // screen.
        CreateGUI();
        SetLocalPos(0.0f, 0.0f);
        base.Show();
    }

    public override bool Update()
    {
        if (!IsShow())
        {
            return false;
        }

        // Shows the previewed time minus the milliseconds passed since m_lStartTime; nothing is
        // updated when the preview is 0.
        if (0 != m_lNewNeedLeftTime)
        {
            
            long current = (long)(Game.Utili.GameGUIUtility.GameRunTime() * 1000);
            long lPassTime = current - m_lStartTime;
            m_cLabelTime.text = Game.Utili.GameGUIUtility.UNIXTimeToTimeString(m_lNewNeedLeftTime - lPassTime);
        }

        return base.Update();
    }

    public override void Resume()
    {
        SetLocalPos(0, 0);
        base.Resume();
    }

    public override void Hiden()
    {
        // Hiding moves the panel far outside the view, so its objects and state are kept for
        // Resume or AppointHero.
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

	void OnPressMsg(bool isYes, object[] arg)
	{
		// Sends the cancel-upgrade request only when the player answered yes.
		if(isYes) {
            SendAgent.GetInstance().ReqCancelLevelUp(mFiledID, mBuildID);
		}
	}

}
