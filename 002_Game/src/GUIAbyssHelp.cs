/*
 * A popup that shows one help entry and, on confirm, sends the player to another feature chosen by
 * that entry. Set ITabIndex before Show, because Show passes it to AbyssMonsterManager to load an
 * AbyssHelpTable and copies the entry's button sprite and text into the UI. OnEnter switches on
 * the entry's IGUIIndex. Most branches show the loading panel, request field info for
 * GameGlobal.CurrentFief and change to the field scene before opening a target panel or sending a
 * request. Every branch ends by hiding the popup, which clears the cached entry.
 */
using Game.Base;
using Game;
using UnityEngine;

public class GUIAbyssHelp : GUIBase
{
    /// <summary>
    /// Values compared with AbyssHelpTable.IGUIIndex in OnEnter; any value without a case here
    /// falls to default and only hides the popup.
    /// </summary>
    const int HELP_GLOBAL_GUI_MMT = 1;   // 跳转到马儿图
    const int HELP_GLOBAL_SNEAK = 3;     // 偷袭副本
    const int HELP_GLOBAL_GUI_FIELD_ATTACK_MONSTER = 4; //  领城击杀猛将赚奇遇
    const int HELP_GLOBAL_GUI_JJC = 5;                  // 跳转乱世巅峰
    const int HELP_GLOBAL_GUI_RobMonster = 6;           // 跳转采集鬼子兵
    const int HELP_GLOBAL_GUI_HERO_Info = 7;            // 英雄单挑，替换英雄
    const int HELP_GLOBAL_GUI_HERO_Train = 8;           // 跳转英雄特训
    const int HELP_GLOBAL_GUI_ITEM_COMPLETE = 9;        // 跳转炼炉装备合成
    const int HELP_GLOBAL_GUI_ITEM_LEVELUP = 10;        // 进入强化

    const int HELP_RETURN_FIELD = 11;
    const int HELP_GO_TO_SHARE_SMS = 12;        //  跳转到微信红包分享界面

    const int HELP_GO_PEAK = 14; //论剑峰亲多战场

    const string RES_MAIN = "GUIAbyssMonster/AbyssHelp";

    /// <summary>
    /// Child paths resolved under the instantiated prefab in CreateGUI; GUI_BTNS_ENTE_SPRITE is
    /// relative to the Yes button, not the root.
    /// </summary>
    const string GUI_BTNS_CLOSE = "Buttons/Close";
    const string GUI_BTNS_ENTER = "Buttons/Yes";
    const string GUI_BTNS_ENTE_SPRITE = "Txt";
    const string GUI_SHOW_DATA = "Dats/Text";

    private UISprite        m_cEnterButSprite;
    private UILabel         m_clabText;
    
    /// <summary>
    /// Key passed to GetAbyssMonsterHelpTable; Show reads it, so it must be set through ITabIndex
    /// first.
    /// </summary>
    private int m_iTabIndex;

    /// <summary>
    /// Set in Show and cleared in Hiden; OnEnter reads its IGUIIndex while the popup is shown.
    /// </summary>
    private AbyssHelpTable m_cAbyssHelp;

    public GUIAbyssHelp(GUIManager guiMgr) : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL2;
    }

    public int ITabIndex
    {
        get { return m_iTabIndex; }
        set { m_iTabIndex = value; }
    }

    public override void Show()
    {
        // Builds the UI first so the sprite and label fields exist before the entry's values are
        // written into them.
        this.CreateGUI();

        m_cAbyssHelp = Singleton<AbyssMonsterManager>.GetInstance().GetAbyssMonsterHelpTable(m_iTabIndex);
        m_cEnterButSprite.spriteName = m_cAbyssHelp.StrBtnImg;
        // Each entry can name a different sprite, so the sprite is resized to that image's native
        // size.
        m_cEnterButSprite.MakePixelPerfect();
        m_clabText.text = m_cAbyssHelp.StrContent;

        SetLocalPos(0, 0);
        base.Show();
    }

    public override void Hiden()
    {
        // Makes Hiden a no-op when already hidden; both OnEnter and OnClose call it.
        if (!IsShow())
        {
            return;
        }

        m_cAbyssHelp = null;

        // Parks the panel at (10000, 10000, 10000) instead of destroying it, so Show only has to
        // move it back to (0, 0).
        SetLocalPos(Vector3.one * 10000f);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }

    private void CreateGUI()
    {
        // A non-null object means the prefab is already built, so the event components are not
        // added a second time on later Shows.
        if (m_cGUIObject != null)
        {
            return;
        }

        // The prefab is parented under ROOT/Anchor_Center, which must exist in the scene.
        GameObject cAnchorRoot = GameObject.Find("ROOT/Anchor_Center");

        GameObject cMain = Resources.Load(RES_MAIN) as GameObject;

        m_cGUIObject = GameObject.Instantiate(cMain) as GameObject;

        SetParent(cAnchorRoot.transform);

        GameObject cBtnClose        = this.m_cGUIObject.transform.Find(GUI_BTNS_CLOSE).gameObject;
        GameObject cBtnTxt          = this.m_cGUIObject.transform.Find(GUI_BTNS_ENTER).gameObject;

        m_cEnterButSprite           = cBtnTxt.transform.Find(GUI_BTNS_ENTE_SPRITE).GetComponent<UISprite>();
        m_clabText                  = this.m_cGUIObject.transform.Find(GUI_SHOW_DATA).gameObject.GetComponent<UILabel>();

        GUIComponentEvent ev;

        // Both handlers get every input event from their button and filter for CLICK themselves.
        ev = cBtnClose.AddComponent<GUIComponentEvent>();
        ev.AddIntputDelegate(OnClose);

        ev = cBtnTxt.AddComponent<GUIComponentEvent>();
        ev.AddIntputDelegate(OnEnter);
    }

    public override void Initialize()
    {
        
    }

    private void OnEnter(GUI_INPUT_INFO info, object[] arg)
    {
        // Ignores every input type except CLICK.
        if (info.m_eType != GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            return;
        }

        switch (m_cAbyssHelp.IGUIIndex)
        {
            case HELP_GLOBAL_GUI_MMT:
                Debug.Log("case HELP_GLOBAL_GUI_MMT:");
                // This branch changes to the MMT scene and requests country war map data instead
                // of returning to the field.
                Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeMMT();
                m_cGUIMgr.GetGUILoading().Show();
                Singleton<SendAgent>.GetInstance().ReqCountryWarMapInfo();
                Singleton<SendAgent>.GetInstance().ReqSelfCountryMap();
                break;
            case HELP_GLOBAL_SNEAK:
                m_cGUIMgr.GetGUISneakAttackField().Show();
                m_cGUIMgr.GetGUISneakAttackField().ShowTag(0);
                break;
            case HELP_GLOBAL_GUI_FIELD_ATTACK_MONSTER:
                // Return-to-field sequence: loading panel, field info for the current fief, then
                // ChangeField; the target panel is opened after it.
                m_cGUIMgr.GetGUILoading().Show();
                Singleton<SendAgent>.GetInstance().ReqFieldInfo(GameGlobal.CurrentFief);
                Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeField();
                Singleton<SendAgent>.GetInstance().ReqMonsterLastTime();
                break;
            case HELP_GLOBAL_GUI_JJC:
                m_cGUIMgr.GetGUIRanking().Show();
                break;
            case HELP_GLOBAL_GUI_RobMonster:
                m_cGUIMgr.GetGUILoading().Show();
                // Only shows loading and sends the request; this branch makes no scene change.
                Singleton<SendAgent>.GetInstance().ReqRobMonsterGetScene();
                break;
            case HELP_GLOBAL_GUI_HERO_Info:
                m_cGUIMgr.GetGUILoading().Show();
                Singleton<SendAgent>.GetInstance().ReqFieldInfo(GameGlobal.CurrentFief);
                Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeField();
                m_cGUIMgr.GetRoleHeroInfo().Show();
                // Opens the hero info panel on tab 1 and refreshes it after the field switch is
                // started.
                m_cGUIMgr.GetRoleHeroInfo().ShowTag(1);
                m_cGUIMgr.GetRoleHeroInfo().Refresh();
                break;
            case HELP_GLOBAL_GUI_HERO_Train:
                m_cGUIMgr.GetGUILoading().Show();
                Singleton<SendAgent>.GetInstance().ReqFieldInfo(GameGlobal.CurrentFief);
                Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeField();
                m_cGUIMgr.GetGUITrainHero().Show();
                // The train request is keyed by the main hero's Id from the player's hero
                // property.
                Singleton<SendAgent>.GetInstance().ReqTrainHeroInfo(Role.ROLE.GetHeroProperty().GetMainHero().Id);
                break;
            case HELP_GLOBAL_GUI_ITEM_COMPLETE:
                m_cGUIMgr.GetGUILoading().Show();
                Singleton<SendAgent>.GetInstance().ReqFieldInfo(GameGlobal.CurrentFief);
                Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeField();
                m_cGUIMgr.GetGUIItemCompose().Show();
                break;
            case HELP_GLOBAL_GUI_ITEM_LEVELUP:
                m_cGUIMgr.GetGUILoading().Show();
                Singleton<SendAgent>.GetInstance().ReqFieldInfo(GameGlobal.CurrentFief);
                Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeField();
                m_cGUIMgr.GetGUIItemLevelUp().Show();
                break;
            case HELP_RETURN_FIELD:
                m_cGUIMgr.GetGUILoading().Show();
                Singleton<SendAgent>.GetInstance().ReqFieldInfo(GameGlobal.CurrentFief);
                Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeField();
                break;
            case HELP_GO_TO_SHARE_SMS:
                m_cGUIMgr.GetGUILoading().Show();
                Singleton<SendAgent>.GetInstance().ReqFieldInfo(GameGlobal.CurrentFief);
                Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeField();
                Singleton<SendAgent>.GetInstance().ReqSMSShareGetInfo();
                break;
            case HELP_GO_PEAK:
                m_cGUIMgr.GetGUILoading().Show();
                Singleton<SendAgent>.GetInstance().ReqPeakEnter();
                break;
            default:
                break;
        }
        UnityEngine.Debug.Log("进入相关功能");
        // Runs after every branch, default included, so the popup always closes on a confirm
        // click.
        this.Hiden();
    }

    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            this.Hiden();
        }
    }


}
