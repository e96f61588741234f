/*
 * Lists every hero the player owns so one can be chosen for a search. Refresh sorts the heroes by
 * intelligence and fills the base class's arrays, marking each hero as usable and none as armying.
 * It then lets the base build the buttons and sets each button's status text and click handler. A
 * click on a usable hero hands its ID to the search panel, shows and refreshes that panel, and
 * hides this one.
 */
using System;
using System.Collections.Generic;

using Game.Utili;


public class GUIAppointHeroSearch : GUIAppointHeroBase
{
    public GUIAppointHeroSearch(GUIManager mgr)
        : base(mgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
        m_iID = GUI_DEFINE.GUI_APPOINT_SEARCH_HERO;
    }

    public override void Initialize()
    {
    }

    protected override bool CreateGUI()
    {
        // Events are hooked only when the base actually created the panel, so the close handler is
        // added once.
        if (base.CreateGUI())
        {
            // close
            GUIComponentEvent cCloseEent = this.m_cBtnClose.AddComponent<GUIComponentEvent>();
            cCloseEent.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(this.OnCloseButton));
        }
        else
        {
            return false;
        }
        return true;
    }

    public override void Show()
    {
        CreateGUI();

        // reset pos
        SetLocalPos(0f, 0f);
        base.Show();
    }

    public override bool CheckGuide()
    {
        bool state = base.CheckGuide();
        // The guide starts only when the base check passes and the current guide step targets this
        // panel's ID.
        if (state && Game.Base.Singleton<GUIGuideManager>.GetInstance().CGuideTable.GuideGUIID == m_iID)
        {
            Game.Base.Singleton<GUIGuideManager>.GetInstance().StartGuide();
        }
        return state;
    }

    public override void Refresh()
    {
        List<Hero> listHeroes = Role.ROLE.GetHeroProperty().GetHeros();
        // The sort order sets the button order within each of the base's two groups.
        listHeroes.Sort(new System.Comparison<Hero>(OnCompareHero));

        m_lstHeroAppointID = new long[listHeroes.Count];
        m_lstHeroAppointState = new bool[listHeroes.Count];
        m_lstHeroIsFieldMgr = new bool[listHeroes.Count];
        m_lstHeroIsArmying = new bool[listHeroes.Count];

        for (int i = 0; i < listHeroes.Count; i++)
        {
            Hero hero = listHeroes[i];
            m_lstHeroAppointID[i] = hero.Id;
            // Every hero is marked usable and not armying, so only LstFilterHeroIDs decides which
            // buttons are greyed and which heroes can be clicked through.
            m_lstHeroAppointState[i] = true;
            m_lstHeroIsFieldMgr[i] = hero.IsFieldManager;
            m_lstHeroIsArmying[i] = false;
        }

        base.Refresh();

        for (int i = 0; i < listHeroes.Count; i++)
        {
            Hero hero = listHeroes[i];
            // This lookup relies on base.Refresh having added a button for every hero in the list.
            UnityEngine.GameObject goHeroBtn = m_mapHeroInfoButton[hero.Id];

            UILabel state_label = goHeroBtn.transform.Find(GUI_LABEL_STATE).GetComponent<UILabel>();
            // IsAppoint is checked before IsArmying, so a hero with both flags shows the appointed
            // text.
            if (hero.IsAppoint)
            {
                state_label.text = "状态:被委任建造建筑";
            }
            else if (hero.IsArmying)
            {
                state_label.text = "状态：正在率领军队";
            }
            else
            {
                state_label.text = "状态：可以被选择";
            }

            GUIComponentEvent cHeroSelectEvent = goHeroBtn.AddComponent<GUIComponentEvent>();
            // The hero ID is bound to the handler and comes back as arg[0] in OnHeroButton.
            cHeroSelectEvent.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(OnHeroButton), hero.Id);
        }

        CheckGuide();
    }

    public override void Destory()
    {
        base.Destory();
    }

    public override void Hiden()
    {
        base.Hiden();
    }

    #region 界面回调

    private void OnCloseButton(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    private void OnHeroButton(GUI_INPUT_INFO info, object[] arg)
    {
        long iHeroId = (long)arg[0];
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Filtered heroes are ignored on click. Hiden runs last, after the search panel has
            // the ID, because it clears this panel's arrays and filter list.
            if (IsHeroCanSelect(iHeroId))
            {
                GUISearchHero cGUISearchHero = m_cGUIMgr.GetGUISearchHero();
                cGUISearchHero.LCurAppointHeroID = iHeroId;
                cGUISearchHero.Show();
                cGUISearchHero.Refresh();
                Hiden();
            }
        }
    }
    #endregion

    /// <summary>
    /// Intelligence descending, then table ID ascending. Returns 0 for a hero compared with
    /// itself, or two heroes with equal intelligence and equal table ID.
    /// </summary>
    private int OnCompareHero(Hero hero1, Hero hero2)
    {
        // Example: with intelligence 70 for both heroes and table IDs 3 and 5, the result is -1,
        // so the hero with table ID 3 comes first.
        int iState = 0;
        if (hero1.Intelligence > hero2.Intelligence)
        {
            iState = -1;
        }
        else if (hero1.Intelligence < hero2.Intelligence)
        {
            iState = 1;
        }
        else if (hero1.TableID < hero2.TableID)
        {
            iState = -1;
        }
        else if (hero1.TableID > hero2.TableID)
        {
            iState = 1;
        }
        return iState;
    }
}
