/*
 * Show builds the menu on first use, puts it at the origin, shows it and runs Refresh, which may
 * start a guide step aimed at this menu. Hiden parks the built objects far off screen rather than
 * destroying them, so the next Show reuses them and their button delegates. Each button handler
 * acts on a click only: it hides the menu, then opens a screen from the GUI manager at once, shows
 * the loading screen and sends a request through SendAgent, or does both; the MMT button also
 * changes the scene first. Extra buttons listed by PlatformManager are added under their own
 * object.
 */
using UnityEngine;
using Game.Base;

/// <summary>
/// 功能菜单。Opened by the main menu's Function button: each button hides this menu and opens one of
/// the screens that no other menu opens, the way the other menus open theirs.
/// </summary>
public class GUIFunction : GUIBase
{
    /// <summary>
    /// Looked up by name with GameObject.Find when the menu is built; the prefab is parented under
    /// it.
    /// </summary>
    private const string GUI_ANCHOR = "ROOT/Anchor_Center";
    private const string RES_MAIN = "GUIMenu/GUIFunction";

    /// <summary>
    /// Each path must exist under the prefab, since AddButton reads gameObject from the found
    /// transform without a check.
    /// </summary>
    private const string GUI_BTN_CLOSE = "Buttons/Close";
    private const string GUI_BTN_COUNTRY = "Buttons/Country";
    private const string GUI_BTN_BUDDY = "Buttons/Buddy";
    private const string GUI_BTN_MAIL = "Buttons/Mail";
    private const string GUI_BTN_LEVEL_RANK = "Buttons/LevelRank";
    private const string GUI_BTN_DAY_SIGN = "Buttons/DaySign";
    private const string GUI_BTN_GIFT = "Buttons/Gift";
    private const string GUI_BTN_BUG = "Buttons/Bug";
    private const string GUI_BTN_SOUND = "Buttons/Sound";
    private const string GUI_BTN_NOTICE = "Buttons/Notice";
    private const string GUI_BTN_MONSTER = "Buttons/Monster";
    private const string GUI_BTN_MMT = "Buttons/MMT";
    /// <summary>
    /// The platform's own buttons are put under this object.
    /// </summary>
    private const string GUI_PLATFORM_BTNS = "PlatformButtons";

    public GUIFunction(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
        // Refresh compares this id with the GUI id of the current guide step.
        m_iID = GUI_DEFINE.GUI_FUNCTION;
    }

    /// <summary>
    /// Nothing is built here; the objects are made on the first Show.
    /// </summary>
    public override void Initialize()
    {
    }

    public override void Show()
    {
        CreateGUI();
        // Undoes the far-off position that Hiden set.
        SetLocalPos(0, 0);
        base.Show();
        // Runs after base.Show, so a guide step it starts finds the menu already shown.
        Refresh();
    }

    public override void Refresh()
    {
        // As on the main menu, a guide step aimed at this menu starts when it is refreshed.
        if (base.CheckGuide() && Singleton<GUIGuideManager>.GetInstance().CGuideTable.GuideGUIID == m_iID)
        {
            Singleton<GUIGuideManager>.GetInstance().StartGuide();
        }
        base.Refresh();
    }

    public override void Hiden()
    {
        // Hiding a hidden menu does nothing, so base.Hiden is not repeated.
        if (!IsShow())
        {
            return;
        }
        // Moved off screen, kept for the next Show.
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    private void CreateGUI()
    {
        // Built once: without this check each Show would instantiate another prefab copy.
        if (m_cGUIObject != null)
        {
            return;
        }
        GameObject anchor = GameObject.Find(GUI_ANCHOR);
        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        SetParent(anchor.transform);

        AddButton(GUI_BTN_CLOSE, OnClose);
        AddButton(GUI_BTN_COUNTRY, OnCountry);
        AddButton(GUI_BTN_BUDDY, OnBuddy);
        AddButton(GUI_BTN_MAIL, OnMail);
        AddButton(GUI_BTN_LEVEL_RANK, OnLevelRank);
        AddButton(GUI_BTN_DAY_SIGN, OnDaySign);
        AddButton(GUI_BTN_GIFT, OnGift);
        AddButton(GUI_BTN_BUG, OnBug);
        AddButton(GUI_BTN_SOUND, OnSound);
        AddButton(GUI_BTN_NOTICE, OnNotice);
        AddButton(GUI_BTN_MONSTER, OnMonster);
        AddButton(GUI_BTN_MMT, OnMMT);

        // 平台相关的功能按钮
        Transform platformBtns = m_cGUIObject.transform.Find(GUI_PLATFORM_BTNS);
        foreach (string res in Singleton<PlatformManager>.GetInstance().GetFunctionButtons())
        {
            GameObject btn = GameObject.Instantiate(Resources.Load(res)) as GameObject;
            btn.transform.parent = platformBtns;
            // Setting transform.parent keeps the world scale, so the local scale is reset to fit
            // the menu's scale.
            btn.transform.localScale = Vector3.one;
        }
    }

    private void AddButton(string path, GUIComponentEvent.OnInputFunc func)
    {
        // Adds a new component on every call, so this runs only from CreateGUI's single build;
        // with no args given, the handler receives an empty array.
        GUIComponentEvent evt = m_cGUIObject.transform.Find(path).gameObject.AddComponent<GUIComponentEvent>();
        evt.AddIntputDelegate(func);
    }

    #region button event
    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        // Presses, drags and the other forwarded events are ignored here and in every handler
        // below.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    private void OnCountry(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            // The overview tab's data is asked for as its tab button does.
            m_cGUIMgr.GetCountry().Show();
            // The loading screen shows over the country screen while the overview data is asked
            // for.
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().GetCountryBase();
        }
    }

    private void OnBuddy(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            // This screen and those of level rank, gift, bug and sound open at once, with no
            // request sent from this menu.
            m_cGUIMgr.GetGUIBuddy().Show();
        }
    }

    private void OnMail(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            m_cGUIMgr.GetGUIMail().Show();
            // The mailbox lists the mails when the server's list arrives.
            Singleton<SendAgent>.GetInstance().ReqMail();
        }
    }

    private void OnLevelRank(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            m_cGUIMgr.GetRankInfo().Show();
        }
    }

    private void OnDaySign(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            // The sign-in screen opens when the sign-in info arrives.
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().ReqSignGiftInfo();
        }
    }

    private void OnGift(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            m_cGUIMgr.GetGUIGetGift().Show();
        }
    }

    private void OnBug(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            m_cGUIMgr.GetBug().Show();
        }
    }

    private void OnSound(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            m_cGUIMgr.GetGUISound().Show();
        }
    }

    private void OnNotice(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            // The list is filled when the notices arrive, while it is shown.
            m_cGUIMgr.GetGUISystemNoticeList().Show();
            Singleton<SendAgent>.GetInstance().ReqSystemNoticeList();
        }
    }

    private void OnMonster(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            // No screen is opened here; only the loading screen shows while the request is out.
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().ReqMonsterLastTime();
        }
    }

    private void OnMMT(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            // The scene changes before the loading screen shows and both map requests go out, one
            // after the other.
            Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeMMT();
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().ReqCountryWarMapInfo();
            Singleton<SendAgent>.GetInstance().ReqSelfCountryMap();
        }
    }
    #endregion
}
