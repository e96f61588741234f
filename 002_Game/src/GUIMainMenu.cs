/*
 * Builds and runs the main menu's button panel. On its first Show it loads a prefab from Resources
 * and parents it under a bottom-right anchor. It then attaches a click handler to each button and
 * records the badge object for five notification types. Later Shows reuse that built panel: they
 * refresh the badges, move the panel back into place and run the guide check through Refresh.
 * Hiden only moves the panel far away. Most handlers first hide every GUI through the shared
 * GUIManager, then open another panel or send a request. Badge counts come from the Notification
 * singleton.
 */
using UnityEngine;
using System.Collections.Generic;

using Game.Base;


public class GUIMainMenu : GUIBase
{
    private const string	RES_MAIN                    = "GUIMenu/GUIMainMenu";

    private const string    GUI_ANCHOR                  = "ROOT/Anchor_BottomRight";

    private const string	GUI_BTN_FUNCTION            = "BottomMenu/GameObject/Function";
    private const string	GUI_BTN_HERO                = "BottomMenu/GameObject/Hero";
    private const string	GUI_BTN_HERO_SEARCH         = "BottomMenu/GameObject/HeroSearch";
    private const string	GUI_BTN_LEGION              = "BottomMenu/GameObject/Legion";
    private const string	GUI_BTN_SNEAK_ATTACK        = "BottomMenu/GameObject/SneakAttack";
    private const string	GUI_BTN_ITEM_COMPOSE        = "BottomMenu/GameObject/LianHua";

    private const string	GUI_BTN_ARMY                = "RightMenu/GameObject/Army";
    private const string	GUI_BTN_BAG                 = "RightMenu/GameObject/Bag";
    private const string	GUI_BTN_FIELD               = "RightMenu/GameObject/Field";
    private const string	GUI_BTN_RANKING             = "RightMenu/GameObject/Ranking";
    private const string	GUI_BTN_WORLD               = "RightMenu/GameObject/World";

    private const string	GUI_BTN_MENU                = "Menu";

    private const string    GUI_OBJ_NOTIFICATION        = "Notification";
    private const string    GUI_SPRITE_NOTIFICATION_BACK      = "Back";
    private const string    GUI_LABEL_NOTIFICATION_NUM        = "Num";

    private Vector2         POS_MAIN                    = new Vector2(-50, 50);
    private UIButtonTween	m_cBtnTweenMenu;

    private GameObject	    m_cBtnItemCompose;
    private GameObject      m_cBtnBag;
    private GameObject      m_cRanking;
    private GameObject      m_cFunction;
    private GameObject      m_cMenu;

    private int             m_iCityID;
    public bool             ISHOW       = false;

    public GUIMainMenu(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_MENU1;
        // CheckGuide compares this ID with the guide table's target GUI, so the guide starts only
        // when the current guide step points at this menu.
        m_iID = GUI_DEFINE.GUI_MENU_BTN;
    }

    /// <summary>
    /// Maps a NotiFictionType value, cast to int, to the "Notification" child of the matching
    /// button. Dictionary.Add throws on a duplicate key, so the map must be empty when CreateGUI
    /// fills it; Destory clears it.
    /// </summary>
    private Dictionary<int, GameObject> m_mapNotificationObjs = new Dictionary<int,GameObject>();

    public override void Initialize()
    {
    }

    public override void Show()
    {
        // CreateGUI must come first: RefreshNotification returns at once while m_cGUIObject is
        // null, so calling it earlier would leave every badge stale.
        CreateGUI();
        RefreshNotification();
        // Puts the panel back at the origin, undoing the far offset that Hiden applies.
        SetLocalPos(0.0f, 0.0f);
        Refresh();
        base.Show();
    }

    public override void Refresh()
    {
        CheckGuide();
        base.Refresh();
    }

    public override bool CheckGuide()
    {
        bool bShow = base.CheckGuide();
        // The guide starts only when both hold: the base check reports that the guide should show,
        // and the guide's target GUI ID equals this menu's ID.
        if (bShow && Game.Base.Singleton<GUIGuideManager>.GetInstance().CGuideTable.GuideGUIID == m_iID)
        {
            Game.Base.Singleton<GUIGuideManager>.GetInstance().StartGuide();
        }

        return bShow;
    }

    public override void Hiden()
    {
        // The panel is moved 65535 units away on each axis rather than destroyed, so its handlers
        // and badge map stay valid for the next Show.
        SetLocalPos(Vector3.one * 65535f);
        base.Hiden();
    }

    public override void Destory()
    {
        m_mapNotificationObjs.Clear();
        base.Destory();
    }

    private void CreateGUI()
    {
        // This guard makes the build run once per GUI object. Without it, each Show would load
        // another prefab, stack more event components and throw on the repeated dictionary keys.
        if (m_cGUIObject != null)
        {
            return;
        }

        m_cGUIObject = Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        // The anchor is looked up by path in the scene, so it must exist at the first Show; a null
        // result would throw on .transform.
        GameObject parent = GameObject.Find(GUI_ANCHOR);
        SetParent(parent.transform);

        
        // Transform.Find returns null for a path it cannot resolve, and .gameObject would then
        // throw, so each path constant must match the prefab hierarchy.
        m_cMenu = m_cGUIObject.transform.Find(GUI_BTN_MENU).gameObject;
        m_cBtnTweenMenu = m_cMenu.GetComponent<UIButtonTween>();

        m_cFunction = m_cGUIObject.transform.Find(GUI_BTN_FUNCTION).gameObject;
        m_cBtnItemCompose = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, GUI_BTN_ITEM_COMPOSE);

        GameObject cBtnHero = m_cGUIObject.transform.Find(GUI_BTN_HERO).gameObject;
        GameObject cBtnPerHeroSearch = m_cGUIObject.transform.Find(GUI_BTN_HERO_SEARCH).gameObject;
        GameObject cBtnLegion = m_cGUIObject.transform.Find(GUI_BTN_LEGION).gameObject;
        GameObject cBtnSneakAttack = m_cGUIObject.transform.Find(GUI_BTN_SNEAK_ATTACK).gameObject;

        GameObject cBtnArmy = m_cGUIObject.transform.Find(GUI_BTN_ARMY).gameObject;
        m_cBtnBag = m_cGUIObject.transform.Find(GUI_BTN_BAG).gameObject;
        GameObject cBtnField = m_cGUIObject.transform.Find(GUI_BTN_FIELD).gameObject;
        m_cRanking = m_cGUIObject.transform.Find(GUI_BTN_RANKING).gameObject;
        GameObject cBtnWorld = m_cGUIObject.transform.Find(GUI_BTN_WORLD).gameObject;

        //注册提示相关
        m_mapNotificationObjs.Add((int)NotiFictionType.NOTIFICATION_TYPE_MENU, m_cMenu.transform.Find(GUI_OBJ_NOTIFICATION).gameObject);
        // Five buttons carry badges: Menu, Function, Field, SneakAttack and HeroSearch. Each badge
        // object needs "Back" and "Num" children, which SetBtnNotification reads.
        m_mapNotificationObjs.Add((int)NotiFictionType.NOTIFICATION_TYPE_FUNCTION, m_cFunction.transform.Find(GUI_OBJ_NOTIFICATION).gameObject);
        m_mapNotificationObjs.Add((int)NotiFictionType.NOTIFICATION_TYPE_FIELD, cBtnField.transform.Find(GUI_OBJ_NOTIFICATION).gameObject);
        m_mapNotificationObjs.Add((int)NotiFictionType.NOTIFICATION_TYPE_SNEAK, cBtnSneakAttack.transform.Find(GUI_OBJ_NOTIFICATION).gameObject);
        m_mapNotificationObjs.Add((int)NotiFictionType.NOTIFICATION_TYPE_SEARCH_HERO, cBtnPerHeroSearch.transform.Find(GUI_OBJ_NOTIFICATION).gameObject);

        // Each button gets its own event component. The handlers receive every input type and act
        // only on CLICK.
        GUIComponentEvent cGUIEvent = cBtnWorld.AddComponent<GUIComponentEvent>();
        cGUIEvent.AddIntputDelegate(OnWolrd);

        cGUIEvent = cBtnHero.AddComponent<GUIComponentEvent>();
        cGUIEvent.AddIntputDelegate(OnHero);

        cGUIEvent = cBtnPerHeroSearch.AddComponent<GUIComponentEvent>();
        cGUIEvent.AddIntputDelegate(OnHeroSearch);

        cGUIEvent = cBtnLegion.AddComponent<GUIComponentEvent>();
        cGUIEvent.AddIntputDelegate(OnLegion);

        cGUIEvent = cBtnSneakAttack.AddComponent<GUIComponentEvent>();
        cGUIEvent.AddIntputDelegate(OnSneakAttack);

        cGUIEvent = m_cRanking.AddComponent<GUIComponentEvent>();
        cGUIEvent.AddIntputDelegate(OnRanking);

        cGUIEvent = m_cBtnBag.AddComponent<GUIComponentEvent>();
        cGUIEvent.AddIntputDelegate(OnBag);

        cGUIEvent = cBtnArmy.AddComponent<GUIComponentEvent>();
        cGUIEvent.AddIntputDelegate(OnArmy);

        cGUIEvent = cBtnField.AddComponent<GUIComponentEvent>();
        cGUIEvent.AddIntputDelegate(OnFielMap);

        cGUIEvent = m_cFunction.AddComponent<GUIComponentEvent>();
        cGUIEvent.AddIntputDelegate(OnFunction);

        cGUIEvent = m_cBtnItemCompose.AddComponent<GUIComponentEvent>();
        cGUIEvent.AddIntputDelegate(OnItemCompose);
    }

    public Vector3 GetBagWroldPos()
    {
        // Transforming the local position through the parent gives the button's world-space point.
        // m_cBtnBag is set only in CreateGUI, so this needs a prior Show.
        return m_cBtnBag.transform.parent.TransformPoint(m_cBtnBag.transform.localPosition);
    }

    #region buttton event
    private void OnHero(GUI_INPUT_INFO info, params object[] arg)
    {
        // Input other than a click passes through with no effect; the other handlers share this
        // filter.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.HidenAll();
            m_cGUIMgr.GetRoleHeroInfo().Show();
            m_cGUIMgr.GetRoleHeroInfo().Refresh();
        }
    }

    private void OnHeroSearch(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.HidenAll();
            // The loading GUI is shown together with the hero search panel.
            m_cGUIMgr.GetGUILoading().Show();
            m_cGUIMgr.GetGUISearchHero().Show();
        }
    }

    private void OnLegion(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.HidenAll();
            m_cGUIMgr.GetGUILoading().Show();
            // No legion panel is opened here: only the loading GUI is shown and the request is
            // sent.
            SendAgent.GetInstance().GetLegionBase();
        }
    }

    private void OnSneakAttack(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.HidenAll();
            m_cGUIMgr.GetGUISneakAttackField().Show();
            // The sneak attack panel is shown and then given tag index 0.
            m_cGUIMgr.GetGUISneakAttackField().ShowTag(0);
        }
    }
    
    private void OnBag(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.HidenAll();
            m_cGUIMgr.GetGUIBag().Show();
        }
    }

    private void OnRanking(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.HidenAll();
            m_cGUIMgr.GetGUIRanking().Show();    
        }
    }

    private void OnArmy(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // No HidenAll call here, so the army panel opens on top of whatever is already
            // showing, this menu included.
            m_cGUIMgr.GetGUIRoleArmysInfo().Show();
        }
    }

    private void OnWolrd(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.HidenAll();
            GameManager.GetInstance().GetSceneMgr().ChangeWorld();
        }
    }

    private void OnFielMap(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.HidenAll();
            // The field list panel is shown first, then the loading GUI, and then the field list
            // request is sent.
            m_cGUIMgr.GetGUIFieldList().Show();
            m_cGUIMgr.GetGUILoading().Show();
            SendAgent.GetInstance().GetFieldList();
        }
    }

    private void OnFunction(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.HidenAll();
            m_cGUIMgr.GetGUIFunction().Show();
        }
    }

    private void OnItemCompose(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Like the Army handler, this opens its panel without hiding the others.
            m_cGUIMgr.GetGUIItemLevelUpEnter().Show();
        }
    }
    #endregion

    //提示--------Begin

    public void RefreshNotification()
    {
        // Before the first Show there is no GUI object and the map is empty, so the refresh has
        // nothing to update and returns.
        if(null == m_cGUIObject)
        {
            return;
        }

        foreach(int type in m_mapNotificationObjs.Keys)
        {
            NotiFictionType notiType = (NotiFictionType)type;
            // Each registered type reads its current count from the Notification singleton. For
            // example, a count of 3 for Field shows "3" on the Field button's badge.
            int count = Notification.GetInstance().GetNotification(notiType);
            SetBtnNotification(type,count);
        }
    }

    private void SetBtnNotification(int type,int count)
    {
        // Types with no registered badge object are ignored, so callers may pass any type.
        if(!m_mapNotificationObjs.ContainsKey(type))
        {
            return;
        }

        GameObject obj = m_mapNotificationObjs[type];
        // The Back sprite and Num label are looked up on every call rather than cached.
        UISprite sprite = obj.transform.Find(GUI_SPRITE_NOTIFICATION_BACK).GetComponent<UISprite>();
        UILabel  label  = obj.transform.Find(GUI_LABEL_NOTIFICATION_NUM).GetComponent<UILabel>();

        // Only an exact zero hides the sprite and label together. Any other count, including a
        // negative one, shows them and writes the number as text.
        if (count == 0)
        {
            sprite.enabled  = false;
            label.enabled   = false;
        }
        else
        {
            sprite.enabled  = true;
            label.enabled   = true;
            label.text = count.ToString();
        }
    }
    //提示--------End
}
