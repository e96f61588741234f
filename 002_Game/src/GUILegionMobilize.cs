/*
 * Shows the legion's active mobilizations as a row of city tags and lists the player's armies that
 * can join the selected one. Show builds the widgets once through CreateGUI. Resume and Refresh
 * then rebuild the tags from Legion's LstLegionMobilizes, pick a selected city, and fill the
 * labels and army rows. The selected city ID and mobilization ID are shared by OnTag, Refresh,
 * RefreshArmyContain and Update, and that selection decides which mobilization the labels, army
 * filter and join or cancel requests refer to. Update counts down each mobilization's remaining
 * time and asks the server once a countdown reaches zero.
 */
using System.Collections.Generic;
using Game.Base;
using UnityEngine;

public class GUILegionMobilize : GUIBase
{
    private const string RES_MAIN = "GUILegion/LegionMobilize/LegionMobilize";
    private const string RES_ARMY_CONTAIN = "GUILegion/LegionMobilize/MobilizeArmy";
    private const string RES_TAG = "GUILegion/LegionMobilize/MobilizeTag";

    private const string GUI_BTN_CLOSE = "Buttons/Close";
    private const string GUI_OBJ_ARMY_PARENT = "ArmyParent";
    private const string GUI_TAG_PARENT = "TagParent";
    private const string GUI_BTN_CREATE_ARMY = "Buttons/CreateArmy";
    private const string GUI_LABEL_CITY_NAME = "Dats/CityName";
    private const string GUI_LABEL_AREA_NAME = "Dats/AreaName";
    private const string GUI_LABEL_ARMY_NUM = "Dats/ArmyNum";
    private const string GUI_LABEL_TIME = "Dats/Time";

    private const string GUI_BTN_CANCEL_MOBILIZE = "Buttons/Cancel";


    private const string GUI_BTN_ARMY_JOIN = "Join";
    private const string GUI_LABEL_ARMY_CITY_NAME = "CityName";
    private const string GUI_LABEL_ARMY_HERO_NAME = "HeroName";
    private const string GUI_LABEL_ARMY_SOLDIER_NUM = "SoldierNum";
    private const string GUI_SPRITE_ARMY_SOLDIER_TYPE_ICON = "SoldierTypeIcon";

    /// <summary>
    /// Maps each mobilization's city ID to its tag object. Refresh clears it and AddTag fills it,
    /// and Dictionary.Add throws if two mobilizations share a city ID.
    /// </summary>
    private Dictionary<int, GameObject> m_mapTags = new Dictionary<int, GameObject>();

    private GameObject m_cResArmyContain;
    private GameObject m_cResTag;

    private UILabel m_cLabelCityName;
    private UILabel m_cLabelAreaName;
    private UILabel m_cLabelTime;
    private UILabel m_cLabelArmyNum;

    private GameObject m_cArmyParent;
    private GameObject m_cTagParent;

    private List<GameObject> m_cListGameObj = new List<GameObject>();
    /// <summary>
    /// Tags are laid out left to right, 90 units apart: the first at (0,0,0), the second at
    /// (90,0,0), the third at (180,0,0).
    /// </summary>
    private Vector3 m_cVectorTagNextPos = Vector3.zero;
    private Vector3 m_cVectorTagDis = new Vector3(90, 0, 0);

    /// <summary>
    /// Army rows stack downward 65 units apart, so the third row sits at (0,-130,0).
    /// </summary>
    private Vector3 m_cVectorArmyNextPos = Vector3.zero;
    private Vector3 m_cVectorArmyDis = new Vector3(0, -65, 0);

    /// <summary>
    /// A value of -1 means no tag is selected; Refresh and RefreshLabelContain both test for it.
    /// </summary>
    private int m_iCurSelectTagCity = -1;
    /// <summary>
    /// RefreshArmyContain hides armies whose nonzero MobilizeID differs from this value.
    /// </summary>
    private long m_iCurSelectMobilizeID = -1;

    private int m_nLastSelectIndex;
    private int m_nCurrentSelectIndex;

    /// <summary>
    /// Hidden at creation; RefreshLabelContain shows it only when a tag is selected and the role's
    /// LegionOfficePosition is at least 1.
    /// </summary>
    private GameObject m_cBtnCancelMobilizel;

    /// <summary>
    /// Only the layer is set here; the widgets are built lazily on the first Show.
    /// </summary>
    public GUILegionMobilize(GUIManager guiMgr) :
        base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }
    public override void Initialize()
    {
    }


    /// <summary>
    /// Builds the GUI only once and returns early afterwards, so repeated Show calls reuse the same
    /// instance. The row and tag prefabs are loaded here once and instantiated later by
    /// AddArmyContain and AddTag.
    /// </summary>
    private void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }
        GameObject anchorCenter = GameObject.Find("ROOT/Anchor_Center");

        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        m_cResArmyContain = Resources.Load(RES_ARMY_CONTAIN) as GameObject;
        m_cResTag = Resources.Load(RES_TAG) as GameObject;
        SetParent(anchorCenter.transform);

        GameObject obj;
        obj = m_cGUIObject.transform.Find(GUI_BTN_CREATE_ARMY).gameObject;
        GameObject closeBTN = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        m_cBtnCancelMobilizel = m_cGUIObject.transform.Find(GUI_BTN_CANCEL_MOBILIZE).gameObject;

        m_cLabelCityName = m_cGUIObject.transform.Find(GUI_LABEL_CITY_NAME).GetComponent<UILabel>();
        m_cLabelAreaName = m_cGUIObject.transform.Find(GUI_LABEL_AREA_NAME).GetComponent<UILabel>();
        m_cLabelTime = m_cGUIObject.transform.Find(GUI_LABEL_TIME).GetComponent<UILabel>();
        m_cLabelArmyNum = m_cGUIObject.transform.Find(GUI_LABEL_ARMY_NUM).GetComponent<UILabel>();


        m_cTagParent = m_cGUIObject.transform.Find(GUI_TAG_PARENT).gameObject;
        m_cArmyParent = m_cGUIObject.transform.Find(GUI_OBJ_ARMY_PARENT).gameObject;
        GUIComponentEvent gui = closeBTN.AddComponent<GUIComponentEvent>();
        gui.AddIntputDelegate(OnClose);
        gui = obj.AddComponent<GUIComponentEvent>();

        gui.AddIntputDelegate(OnCreateArmy);

        gui = m_cBtnCancelMobilizel.AddComponent<GUIComponentEvent>();
        gui.AddIntputDelegate(OnCancelMobilize);

        // Stays hidden until RefreshLabelContain decides the role may cancel.
        m_cBtnCancelMobilizel.SetActiveRecursively(false);

        m_cLabelCityName.text = string.Empty;
        m_cLabelAreaName.text = string.Empty;
        m_cLabelTime.text = string.Empty;
        m_cLabelArmyNum.text = string.Empty;

    }

    /// <summary>
    /// Recenters the panel and rebuilds all content from current data before the base resume runs.
    /// </summary>
    public override void Resume()
    {
        SetLocalPos(0, 0);
        Refresh();
        base.Resume();
    }

    void OnClose(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    Hiden();
                    break;
                }
        }
    }
    /// <summary>
    /// Does not cancel directly: it opens a yes/no prompt naming the selected city, and
    /// OnPressMessage acts on the answer.
    /// </summary>
    void OnCancelMobilize(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    int count = Legion.GetInstance().LstLegionMobilizes.Count;
                    if (m_nCurrentSelectIndex < count && m_nCurrentSelectIndex >= 0)
                    {
                        CityTable city = CityTableManager.GetInstance().GetCity(m_iCurSelectTagCity);
                        m_cGUIMgr.GetMessage().ShowMessageYesNo("是否取消对[ " + city.Name + " ]的动员?", OnPressMessage);

                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Reads the selected city at the moment of the answer, not when the prompt opened, and sends
    /// the cancellation only when the answer is yes.
    /// </summary>
    void OnPressMessage(bool isYes, params object[] arg)
    {
        if (isYes)
        {
            SendAgent.GetInstance().CancelRequestLegionMobilize(m_iCurSelectTagCity);
        }

    }

    /// <summary>
    /// Hiding also clears the selection, so the next Refresh starts from the first mobilization.
    /// </summary>
    void OnCreateArmy(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    m_cGUIMgr.GetGUIRoleArmysInfo().Show();
                    Hiden();
                    break;
                }
        }
    }
    /// <summary>
    /// arg[0] is the LegionMobilize bound to the tag in AddTag. The old tag is switched off before
    /// the new one is switched on, which also covers a click on the already selected tag. Indexing
    /// m_mapTags with the current selection relies on Refresh having put that city among the keys
    /// when it built the tags.
    /// </summary>
    void OnTag(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    LegionMobilize mob = (LegionMobilize)arg[0];
                    Game.Utili.GameGUIUtility.SetTagState(m_mapTags[m_iCurSelectTagCity], false);
                    Game.Utili.GameGUIUtility.SetTagState(m_mapTags[mob.m_nCityID], true);
                    m_iCurSelectTagCity = mob.m_nCityID;
                    m_iCurSelectMobilizeID = mob.m_nMobilizeID;
                    RefreshLabelContain();
                    RefreshArmyContain();
                    break;
                }
        }
    }

    /// <summary>
    /// arg[0] is the PlayerArmy bound in AddArmyContain. A nonzero MobilizeID means the army is
    /// already mobilized, so the click requests leaving; otherwise it joins the selected city's
    /// mobilization. AddArmyContain picks the button sprite with the same test.
    /// </summary>
    void OnJoin(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    PlayerArmy ply = (PlayerArmy)arg[0];
                    CityTable city = CityTableManager.GetInstance().GetCity(ply.CampCityID);

                    if (ply.MobilizeID != 0)
                    {
                        SendAgent.GetInstance().CancelLegionMobilize(ply.ID);
                    }
                    else
                    {
                        SendAgent.GetInstance().JoinMobilize(m_iCurSelectTagCity, ply.ID);
                    }
                    break;
                }
        }
    }


    /// <summary>
    /// arg[0] must be a boxed long army ID; a different boxed type makes the cast throw.
    /// </summary>
    void OnCancelLegionMobilize(GUI_INPUT_INFO info, params object[] arg)
    {

        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    long id = (long)arg[0];
                    SendAgent.GetInstance().CancelLegionMobilize(id);
                    break;
                }
        }
    }

    /// <summary>
    /// CreateGUI must run first so that a GUI object exists to position.
    /// </summary>
    public override void Show()
    {
        CreateGUI();
        SetLocalPos(0, 0);
        base.Show();
    }
    /// <summary>
    /// Clears the selection so the next Refresh falls back to the first mobilization. The panel is
    /// then hidden by moving it to (10000, 10000, 10000), out of view.
    /// </summary>
    public override void Hiden()
    {
        m_iCurSelectTagCity = -1;
        m_iCurSelectMobilizeID = 0;
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }
    /// <summary>
    /// The child count is read once before the loops. Unity's Object.Destroy defers destruction to
    /// the end of the frame, so GetChild(i) stays valid while the loop runs.
    /// </summary>
    public override void Refresh()
    {

        int count = m_cArmyParent.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform o = m_cArmyParent.transform.GetChild(i);
            GameObject.Destroy(o.gameObject);
        }
        count = m_cTagParent.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform o = m_cTagParent.transform.GetChild(i);
            GameObject.Destroy(o.gameObject);
        }
        m_mapTags.Clear();


        ///清空下一个标记位置
        m_cVectorTagNextPos = Vector3.zero;
        m_cVectorArmyNextPos = Vector3.zero;
        foreach (LegionMobilize mob in Legion.GetInstance().LstLegionMobilizes)
        {
            AddTag(mob);
        }

        // Keeps the previous selection if its tag still exists and otherwise selects the first
        // mobilization. For example, if city 12 was selected but no longer has a mobilization, the
        // selection moves to LstLegionMobilizes[0].
        if (Legion.GetInstance().LstLegionMobilizes.Count >= 1)
        {

            if (m_iCurSelectTagCity == -1 || !m_mapTags.ContainsKey(m_iCurSelectTagCity))
            {
                LegionMobilize mob = Legion.GetInstance().LstLegionMobilizes[0];

                m_iCurSelectTagCity = mob.m_nCityID;
                m_iCurSelectMobilizeID = mob.m_nMobilizeID;
                Game.Utili.GameGUIUtility.SetTagState(m_mapTags[mob.m_nCityID], true);
            }
            else
            {
                Game.Utili.GameGUIUtility.SetTagState(m_mapTags[m_iCurSelectTagCity], true);
            }
        }
        else
        {
            // With no mobilizations the labels are blanked and the cancel button is hidden by
            // RefreshLabelContain.
            m_iCurSelectTagCity = -1;
        }
        RefreshLabelContain();
        RefreshArmyContain();
        // After the rows are rebuilt, the scroll panel is clamped to its bounds and scrolled back
        // to the start.
        UIDraggablePanel drag = m_cArmyParent.GetComponent<UIDraggablePanel>();
        drag.RestrictWithinBounds(true);
        drag.ResetPosition();

        base.Refresh();
    }

    /// <summary>
    /// Runs only while the manager's notification reports it is shown. Remaining time is kept in
    /// milliseconds and drops by fixedDeltaTime*1000 per call, for example 20 per call at 0.02 s,
    /// then is clamped at 0.
    /// </summary>
    public override bool Update()
    {
        if (m_cGUIMgr.GetNotification().IsShow())
        {
            foreach (LegionMobilize lm in Legion.GetInstance().LstLegionMobilizes)
            {
                if (lm.m_nLefTime > 0)
                {
                    lm.m_nLefTime = lm.m_nLefTime - Time.fixedDeltaTime * 1000;
                }
                if (lm.m_nLefTime < 0)
                {
                    lm.m_nLefTime = 0;
                }
                // Only the selected mobilization's labels are updated, and only while this panel
                // is visible; the countdown itself runs for every entry.
                if (IsShow() && m_iCurSelectTagCity == lm.m_nCityID)
                {
                    m_cLabelTime.text = Game.Utili.GameGUIUtility.UNIXTimeToTimeString((long)lm.m_nLefTime);
                    m_cLabelArmyNum.text = lm.m_nJionArmyCount.ToString();
                }
                // While an entry stays at zero, this request is sent on each Update call that
                // reaches it.
                if (lm.m_nLefTime <= 0 )
                {
                    SendAgent.GetInstance().GetLegionTimeOverReq();
                }
            }
        }
        // Always reports true to the caller.
        return true;
    }
    /// <summary>
    /// Places the tag at the next slot and advances the slot by 90 units. It binds the mobilization
    /// to the click handler and registers the tag under its city ID. A city ID missing from the
    /// city table makes GetCity's result null here.
    /// </summary>
    private void AddTag(LegionMobilize mob)
    {
        string name = CityTableManager.GetInstance().GetCity(mob.m_nCityID).Name;


        GameObject obj = GameObject.Instantiate(m_cResTag) as GameObject;
        obj.transform.parent = m_cTagParent.transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = m_cVectorTagNextPos;
        m_cVectorTagNextPos += m_cVectorTagDis;

        UILabel label = obj.transform.Find("Txt").GetComponent<UILabel>();
        label.text = name;

        GUIComponentEvent gui = obj.AddComponent<GUIComponentEvent>();
        gui.AddIntputDelegate(OnTag, mob);

        // Every tag starts unselected; Refresh then switches on exactly the selected one.
        Game.Utili.GameGUIUtility.SetTagState(obj, false);
        m_mapTags.Add(mob.m_nCityID, obj);
    }

    /// <summary>
    /// With no selection, every label is blanked and cancel is hidden. Otherwise it scans all
    /// mobilizations for the selected city, and the last match wins if there are several.
    /// </summary>
    public void RefreshLabelContain()
    {
        if (m_iCurSelectTagCity == -1)
        {
            m_cLabelCityName.text = string.Empty;
            m_cLabelAreaName.text = string.Empty;
            m_cLabelTime.text = string.Empty;
            m_cLabelArmyNum.text = string.Empty;
            m_cBtnCancelMobilizel.SetActiveRecursively(false);
        }
        else
        {
            LegionMobilize mob = null;
            foreach (LegionMobilize lm in Legion.GetInstance().LstLegionMobilizes)
            {
                if (lm.m_nCityID == m_iCurSelectTagCity)
                {
                    mob = lm;
                }
            }

            CityTable city = CityTableManager.GetInstance().GetCity(mob.m_nCityID);

            int areaID = 0;
            // Takes the first area the dictionary enumerates; if the city has no areas, areaID
            // stays 0.
            foreach (CityInArea area in city.MapCityInArea.Values)
            {
                areaID = area.areaID;
                break;
            }
            AreaTable at = AreaTableManager.GetInstance().GetArea(areaID);

            m_cLabelAreaName.text = at.Name;
            m_cLabelCityName.text = city.Name;
            m_cLabelArmyNum.text = mob.m_nJionArmyCount.ToString();
            m_cLabelTime.text = Game.Utili.GameGUIUtility.UNIXTimeToTimeString((long)mob.m_nLefTime);
            // This branch only turns the button on. It is hidden again by the no-selection branch
            // or when the GUI is first created.
            if (Role.ROLE.GetBaseProperty().LegionOfficePosition >= 1)
            {
                m_cBtnCancelMobilizel.SetActiveRecursively(true);
            }
        }

    }

    /// <summary>
    /// Rebuilds the army list; armies in the camp or PvP state are shown unless they belong to
    /// another mobilization.
    /// </summary>
    private void RefreshArmyContain()
    {
        // Same deferred Destroy pattern as Refresh, so indices stay valid during the loop.
        int count = m_cArmyParent.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform o = m_cArmyParent.transform.GetChild(i);
            GameObject.Destroy(o.gameObject);
        }
        ///清空下一个标记位置
        m_cVectorArmyNextPos = Vector3.zero;
        // For example, with mobilization 7 selected, an army with MobilizeID 5 is skipped, while
        // armies with MobilizeID 0 or 7 are listed.
        List<PlayerArmy> armys = Role.ROLE.GetBattleProperty().GetArmys();
        foreach (PlayerArmy ply in armys)
        {
            if (ply.ArmyState == GAME_DEFINE.ARMY_STATE_CAMP || ply.ArmyState == GAME_DEFINE.ARMY_STATE_PVP)
            {
                if (ply.MobilizeID > 0 && ply.MobilizeID != m_iCurSelectMobilizeID)
                {
                    continue;
                }
                AddArmyContain(ply);
            }
        }
    }
    /// <summary>
    /// Places the row at the next slot and advances the slot 65 units down. The hero label gets its
    /// quality color prefix and outline color, and the join button is bound to this army for
    /// OnJoin.
    /// </summary>
    public void AddArmyContain(PlayerArmy army)
    {
        Hero hero = Role.ROLE.GetHeroProperty().GetHero(army.ArmyHeroID);
        GameObject armyObj = GameObject.Instantiate(m_cResArmyContain) as GameObject;
        armyObj.transform.parent = m_cArmyParent.transform;
        armyObj.transform.localScale = Vector3.one;
        armyObj.transform.localPosition = m_cVectorArmyNextPos;
        m_cVectorArmyNextPos += m_cVectorArmyDis;

        GameObject btnOjb = armyObj.transform.Find(GUI_BTN_ARMY_JOIN).gameObject;
        UILabel labelCityName = armyObj.transform.Find(GUI_LABEL_ARMY_CITY_NAME).GetComponent<UILabel>();
        UILabel labelHeroName = armyObj.transform.Find(GUI_LABEL_ARMY_HERO_NAME).GetComponent<UILabel>();
        UILabel labelSoldierNum = armyObj.transform.Find(GUI_LABEL_ARMY_SOLDIER_NUM).GetComponent<UILabel>();
        UISprite spriteSoliderTypeIcCon = armyObj.transform.Find(GUI_SPRITE_ARMY_SOLDIER_TYPE_ICON).GetComponent<UISprite>();

        labelCityName.text = CityTableManager.GetInstance().GetCity(army.CampCityID).Name;
        labelHeroName.text = hero.GetHeroQualityColor() + hero.Name;
        labelHeroName.effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);
        labelSoldierNum.text = army.SoldierNum.ToString();
        UISprite sprite = btnOjb.transform.Find("Txt").GetComponent<UISprite>();
        // The nonzero MobilizeID test matches OnJoin, so the sprite shows the action the click
        // will perform.
        if (army.MobilizeID != 0)
        {
            sprite.spriteName = "QuXiao";
        }
        else
        {
            sprite.spriteName = "CanYu";
        }
        // The icon name is built from the soldier type, so type 3 gives "SoldierType3s".
        spriteSoliderTypeIcCon.spriteName = "SoldierType" + army.SoldierType + "s";
        GUIComponentEvent gui = btnOjb.AddComponent<GUIComponentEvent>();
        gui.AddIntputDelegate(OnJoin, army);


    }
}
