/*
 *　描述功能： 武将信息面板
 */

using UnityEngine;

/// <summary>
/// Panel that shows one hero's details: portrait, names, level, stats, state, experience bar,
/// talent percentages, two equipment slots and two skills. It also offers dismiss, train and
/// rebirth buttons. A caller sets LCurHeroID and then calls Show. Show builds the UI objects once,
/// then Refresh fills them from the role's hero data. The button handlers either show a message box
/// or send a request through SendAgent.
/// </summary>
internal class TagHeroInfo : GUIBase
{
    /// <summary>
    /// Prefab path passed to Resources.Load, so it is relative to a Resources folder.
    /// </summary>
    private const string RES_MAIN = "GUIHero/HeroInfoAndTrain/TagHeroInfo";
    private const string GUI_BTN_DISMISS = "Dismiss";
    private const string GUI_BTN_TRAIN = "Train";
    private const string GUI_BTN_ZHUANSHENG = "ZhuanSheng";
    /// <summary>
    /// Child paths under the panel root, resolved with Transform.Find. Each "/" steps one level
    /// down the hierarchy, so the prefab must keep these names and this nesting.
    /// </summary>
    private const string GUI_SPRITE_ICON = "Dats/Icon";
    private const string GUI_LABEL_ROLE_NAME = "Dats/Name";
    private const string GUI_LABEL_HERO_NAME = "Dats/HeroName";
    private const string GUI_LABEL_LEVEL = "Dats/Level";
    private const string GUI_LABEL_STRENGTH = "Dats/Strength";
    private const string GUI_LABEL_INTELLIGENCE = "Dats/Intelligence";
    private const string GUI_LABEL_SOLDIER_COMMAND = "Dats/Command";
    private const string GUI_LABEL_STATE = "Dats/State";
    private const string GUI_SLIDER_EXP_BAR = "Dats/Exp";
    private const string GUI_LABEL_EXP_BAR_NUM = "Dats/Exp/Num";
    private const string GUI_LABEL_SKILL1_INFO = "Dats/Skill1/Txt";
    private const string GUI_SPRITE_SKILL1_ICON = "Dats/Skill1/Icon";
    private const string GUI_SPRITE_SKILL1_DESCRIPT = "Dats/Skill1/Descript";
    private const string GUI_LABEL_SKILL2_INFO = "Dats/Skill2/Txt";
    private const string GUI_SPRITE_SKILL2_ICON = "Dats/Skill2/Icon";
    private const string GUI_SPRITE_SKILL2_DESCRIPT = "Dats/Skill2/Descript";
    private const string GUI_SPRITE_ITEM1 = "Dats/Item1/Icon";
    private const string GUI_SPRITE_ITEM2 = "Dats/Item2/Icon";
    private const string GUI_LABEL_GENIUS_INFANTRY = "Dats/Genius/Infantry";
    private const string GUI_LABEL_GENIUS_KNIGHT = "Dats/Genius/Knight";
    private const string GUI_LABEL_GENIUS_ARCHER = "Dats/Genius/Archer";
    private const string GUI_LABEL_GENIUS_EQUIP = "Dats/Genius/Equip";

    /// <summary>
    /// Every widget reference below stays null until the first Show runs CreateGUI. Refresh and the
    /// handlers assume they are already set.
    /// </summary>
    private GameObject m_cBtnDismiss = null;
    private GameObject m_cBtnTrain = null;
    private GameObject m_cBtnZhuanSheng = null;
    private UISprite m_cSpriteIcon = null;
    private UILabel m_cLabelRoleName = null;
    private UILabel m_cLabelHeroName = null;
    private UILabel m_cLabelLevel = null;
    private UILabel m_cLabelStrength = null;
    private UILabel m_cLabelIntelligence = null;
    private UILabel m_cLabelCommand = null;
    private UILabel m_cLabelState = null;

    private UISprite m_cSpriteSkill1Icon = null;
    private UILabel m_cLabelSkill1Info = null;
    private UILabel m_cLabelSkill1Descript = null;
    private UISprite m_cSpriteSkill2Icon = null;
    private UILabel m_cLabelSkill2Info = null;
    private UILabel m_cLabelSkill2Descript = null;

    private UISlider m_cSliderExp = null;
    private UILabel m_cLabelExpNum = null;

    private UILabel m_cLabelGeniusInfantry = null;
    private UILabel m_cLabelGeniusKnight = null;
    private UILabel m_cLabelGeniusArcher = null;
    private UILabel m_cLabelGeniusEquip = null;

    private UISprite m_cSpriteItem1 = null;
    private UISprite m_cSpriteItem2 = null;

    /// <summary>
    /// The hero shown and acted on; -1 means none. Hiden, Destory and a dismiss that leaves no
    /// heroes reset it to -1. After a dismiss it can also switch to the first remaining hero.
    /// </summary>
    private long m_lCurHeroID = -1;  //当前正操作的武将id

    public TagHeroInfo(GUIManager guiMgr) : base(guiMgr) {}

    /// <summary>
    /// Set by the caller before Show, so that Refresh knows which hero to read.
    /// </summary>
    public long LCurHeroID
    {
        set { m_lCurHeroID = value; }
        get { return m_lCurHeroID; }
    }

    /// <summary>
    /// Nothing is built here; all object creation waits until the first Show, through CreateGUI.
    /// </summary>
    public override void Initialize()
    {
        
    }

    //生成UI信息
    private void CreateGUI()
    {
        //已经加载好了
        if(m_cGUIObject != null)
            return ;

        // Cloned prefab that every later Find call searches. Keeping it in m_cGUIObject makes the
        // guard above skip rebuilding on later Shows.
        m_cGUIObject = Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;

        // Find returns null when a path is missing from the prefab, so a renamed child throws
        // here.
        m_cBtnDismiss = (m_cGUIObject.transform.Find(GUI_BTN_DISMISS)).gameObject;
        m_cBtnTrain = (m_cGUIObject.transform.Find(GUI_BTN_TRAIN)).gameObject;
        m_cBtnZhuanSheng = (m_cGUIObject.transform.Find(GUI_BTN_ZHUANSHENG)).gameObject;

        m_cSpriteIcon = (m_cGUIObject.transform.Find(GUI_SPRITE_ICON)).GetComponent<UISprite>();
        m_cLabelRoleName = (m_cGUIObject.transform.Find(GUI_LABEL_ROLE_NAME)).GetComponent<UILabel>();
        m_cLabelHeroName = (m_cGUIObject.transform.Find(GUI_LABEL_HERO_NAME)).GetComponent<UILabel>();
        m_cLabelLevel = (m_cGUIObject.transform.Find(GUI_LABEL_LEVEL)).GetComponent<UILabel>();
        m_cLabelStrength = (m_cGUIObject.transform.Find(GUI_LABEL_STRENGTH)).GetComponent<UILabel>();
        m_cLabelIntelligence = (m_cGUIObject.transform.Find(GUI_LABEL_INTELLIGENCE)).GetComponent<UILabel>();
        m_cLabelCommand = (m_cGUIObject.transform.Find(GUI_LABEL_SOLDIER_COMMAND)).GetComponent<UILabel>();
        m_cLabelState = (m_cGUIObject.transform.Find(GUI_LABEL_STATE)).GetComponent<UILabel>();

        m_cLabelSkill1Info = (m_cGUIObject.transform.Find(GUI_LABEL_SKILL1_INFO)).GetComponent<UILabel>();
        m_cLabelSkill1Descript = (m_cGUIObject.transform.Find(GUI_SPRITE_SKILL1_DESCRIPT)).GetComponent<UILabel>();
        m_cSpriteSkill1Icon = (m_cGUIObject.transform.Find(GUI_SPRITE_SKILL1_ICON)).GetComponent<UISprite>();
        m_cLabelSkill2Info = (m_cGUIObject.transform.Find(GUI_LABEL_SKILL2_INFO)).GetComponent<UILabel>();
        m_cLabelSkill2Descript = (m_cGUIObject.transform.Find(GUI_SPRITE_SKILL2_DESCRIPT)).GetComponent<UILabel>();
        m_cSpriteSkill2Icon = (m_cGUIObject.transform.Find(GUI_SPRITE_SKILL2_ICON)).GetComponent<UISprite>();

        m_cSliderExp = (m_cGUIObject.transform.Find(GUI_SLIDER_EXP_BAR)).GetComponent<UISlider>();
        m_cLabelExpNum = (m_cGUIObject.transform.Find(GUI_LABEL_EXP_BAR_NUM)).GetComponent<UILabel>();

        m_cSpriteItem1 = (m_cGUIObject.transform.Find(GUI_SPRITE_ITEM1)).GetComponent<UISprite>();
        m_cSpriteItem2 = (m_cGUIObject.transform.Find(GUI_SPRITE_ITEM2)).GetComponent<UISprite>();

        m_cLabelGeniusInfantry = (m_cGUIObject.transform.Find(GUI_LABEL_GENIUS_INFANTRY)).GetComponent<UILabel>();
        m_cLabelGeniusKnight = (m_cGUIObject.transform.Find(GUI_LABEL_GENIUS_KNIGHT)).GetComponent<UILabel>();
        m_cLabelGeniusArcher = (m_cGUIObject.transform.Find(GUI_LABEL_GENIUS_ARCHER)).GetComponent<UILabel>();
        m_cLabelGeniusEquip = (m_cGUIObject.transform.Find(GUI_LABEL_GENIUS_EQUIP)).GetComponent<UILabel>();
        
        //解雇
        GUIComponentEvent evnt = m_cBtnDismiss.AddComponent<GUIComponentEvent>();
        evnt.AddIntputDelegate(OnDismissHeroButton);
        //训练
        evnt = m_cBtnTrain.AddComponent<GUIComponentEvent>();
        evnt.AddIntputDelegate(OnTrain);
        //转生
        evnt = m_cBtnZhuanSheng.AddComponent<GUIComponentEvent>();
        evnt.AddIntputDelegate(OnZhuanSheng);

        //天赋
        evnt = m_cLabelGeniusInfantry.gameObject.AddComponent<GUIComponentEvent>();
        evnt.AddIntputDelegate(OnGenius);
        evnt = m_cLabelGeniusKnight.gameObject.AddComponent<GUIComponentEvent>();
        evnt.AddIntputDelegate(OnGenius);
        evnt = m_cLabelGeniusArcher.gameObject.AddComponent<GUIComponentEvent>();
        evnt.AddIntputDelegate(OnGenius);
        evnt = m_cLabelGeniusEquip.gameObject.AddComponent<GUIComponentEvent>();
        evnt.AddIntputDelegate(OnGenius);
    }

    /// <summary>
    /// CreateGUI must run before Refresh, because Refresh writes to the widgets it creates.
    /// </summary>
    public override void Show()
    {
        CreateGUI();
        Refresh();
        base.Show();
    }

    public override void Refresh()
    {
        // With no hero selected, every widget keeps its previous contents and only base.Refresh
        // runs.
        if (m_lCurHeroID != -1)
        {
            // Dismiss is disabled for the player-quality hero. Rebirth is enabled only at legend
            // quality or above, level 30 or more, and ITransfer of 0 or below. A level 29 legend
            // therefore gets a disabled button.
            Hero hero = Role.ROLE.GetHeroProperty().GetHero(m_lCurHeroID);
            //不能解雇主公
            if (hero.Quality == (short) GAME_DEFINE.HERO_QUALITY_PLAYER)
                Game.Utili.GameGUIUtility.SetRedImageButtonEnable(m_cBtnDismiss, false);
            else
                Game.Utili.GameGUIUtility.SetRedImageButtonEnable(m_cBtnDismiss, true);
            //满足一定条件可以转生
            if (hero.Quality < (short) GAME_DEFINE.HERO_QUALITY_LENGEND || hero.Level < 30 || hero.ITransfer > 0)
                Game.Utili.GameGUIUtility.SetRedImageButtonEnable(m_cBtnZhuanSheng, false);
            else
                Game.Utili.GameGUIUtility.SetRedImageButtonEnable(m_cBtnZhuanSheng, true);

            // The last argument flags the player-quality hero for the big-icon helper.
            Game.Utili.GameGUIUtility.GUISetHeroIconBig(m_cSpriteIcon, hero.Icon, hero.Quality == (short)GAME_DEFINE.HERO_QUALITY_PLAYER);
            m_cLabelRoleName.text = Role.ROLE.GetBaseProperty().RoleName;
            // The quality colour code is prefixed to the name, so the label renders the name in
            // that colour.
            m_cLabelHeroName.text = hero.GetHeroQualityColor() + hero.Name;
            m_cLabelLevel.text = "" + hero.Level + "";
            m_cLabelStrength.text = "" + hero.Strength + "";
            m_cLabelIntelligence.text = "" + hero.Intelligence + "";
            m_cLabelCommand.text = "" + hero.Leader + "";

            string str = string.Empty;

            // Leading an army takes priority over building; a hero doing both shows only the army
            // state. The [rrggbb]...[-] wrappers are label colour markup.
            if(hero.IsArmying == true)
            {
                str = "[ff91c6]状态: 率领军队中[-]";
            }
            else if (hero.IsAppoint == true)
            {
                str = "[ff91c6]状态: 建设中[-]";
            }
            else
            {
                str = "[96eaca]状态: 空闲[-]";
            }
            
            m_cLabelState.text = str;

            // The bar counts only progress within the current level. The Experience value from the
            // table row for Level - 1 is taken off both the hero's Exp and NextLevelExp; a missing
            // row takes off 0. For example, a base of 1000, Exp 1300 and NextLevelExp 2000 give a
            // slider value of 0.3 and the text "300/1000".
            RoleLevelTable cRoletable = RoleTableManager.GetInstance().GetRoleLevelTable(hero.Level - 1);
            long suborexp = (cRoletable == null) ? 0 : cRoletable.Experience;
            m_cSliderExp.sliderValue = (float)(hero.Exp - suborexp) / (float)(hero.NextLevelExp - suborexp);
            m_cLabelExpNum.text = (hero.Exp - suborexp).ToString() + "/" + (hero.NextLevelExp - suborexp).ToString();

            m_cLabelGeniusInfantry.text = hero.GeniusInfantry + "%";
            m_cLabelGeniusArcher.text = hero.GeniusArcher + "%";
            m_cLabelGeniusKnight.text = hero.GeniusKnight + "%";
            m_cLabelGeniusEquip.text = hero.GeniusEquip + "%";

            // Slots 0 and 1 map to the two item icons. An empty slot hides its sprite instead of
            // leaving the old image visible.
            ItemBase[] ibArray = hero.GetAllEquItem();
            if (ibArray[0] != null)
            {
                m_cSpriteItem1.enabled = true;
                m_cSpriteItem1.spriteName = ibArray[0].Img;
            }
            else
                m_cSpriteItem1.enabled = false;
            if (ibArray[1] != null)
            {
                m_cSpriteItem2.enabled = true;
                m_cSpriteItem2.spriteName = ibArray[1].Img;
            }
            else
                m_cSpriteItem2.enabled = false;
            
            // Each skill id is looked up in the skill table. An unknown id clears both texts and
            // hides the icon, so the previous hero's skill does not linger.
            SkillTable skill1 = SkillTableManager.GetInstance().GetSkill((int) hero.Skills[0]);
            if (skill1 != null)
            {
                m_cSpriteSkill1Icon.enabled = true;
                m_cLabelSkill1Info.text = skill1.Name;
                m_cLabelSkill1Descript.text = skill1.Dec;
                m_cSpriteSkill1Icon.spriteName = skill1.Img;
            }
            else
            {
                m_cLabelSkill1Descript.text = string.Empty;
                m_cLabelSkill1Info.text = string.Empty;
                m_cSpriteSkill1Icon.enabled = false;
            }
            SkillTable skill2 = SkillTableManager.GetInstance().GetSkill((int) hero.Skills[1]);
            if (skill2 != null)
            {
                m_cSpriteSkill2Icon.enabled = true;
                m_cLabelSkill2Info.text = skill2.Name;
                m_cLabelSkill2Descript.text = skill2.Dec;
                m_cSpriteSkill2Icon.spriteName = skill2.Img;
            }
            else
            {
                m_cLabelSkill2Descript.text = string.Empty;
                m_cLabelSkill2Info.text = string.Empty;
                m_cSpriteSkill2Icon.enabled = false;
            }
        }
        // Runs whether or not a hero is selected.
        base.Refresh();
    }

    /// <summary>
    /// Clears the selection both here and in the role hero info panel, so neither keeps pointing at
    /// the old hero.
    /// </summary>
    public override void Hiden()
    {
        m_lCurHeroID = -1;
        m_cGUIMgr.GetRoleHeroInfo().LCurShowHero = -1;
        // Moves the panel far out of view rather than destroying it, so CreateGUI's objects are
        // reused on the next Show.
        SetLocalPos(new Vector3(10000, 10000, 10000));
        base.Hiden();
    }

    public override void Destory()
    {
        m_lCurHeroID = -1;
        base.Destory();
    }

    //解雇武将
    private void OnDismissHeroButton(GUI_INPUT_INFO info, object[] arg)
    {
        // Only click events act; other input types reaching this handler are ignored.
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // A hero that is building or leading an army gets an explanatory message and the
            // dialog stops there. Building is checked first.
            Hero hero = Role.ROLE.GetHeroProperty().GetHero(m_lCurHeroID);
            //根据武将状态 提示不能解雇
            if (hero.IsAppoint)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("英雄正在造建筑不可解雇");
                return;
            }
            else if (hero.IsArmying)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("英雄正在带领军队不可解雇");
                return;
            }

            // The confirmation text comes from error-message entry 1619. A Yes answer reaches
            // OnPressYesNo, which reads m_lCurHeroID at that moment.
            string str = ErrorMessageTableManager.GetInstance().GetErrorMessage(1619).MessageText;
            m_cGUIMgr.GetMessage().ShowMessageYesNo(str, OnPressYesNo, null);
        }
    }

    //开始训练
    private void OnTrain(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Hides this panel and the role hero info panel, then opens the training panel. The
            // loading overlay covers the wait for the server.
            Hiden();
            m_cGUIMgr.GetRoleHeroInfo().Hiden();

            //刷新训练界面,并打开
            m_cGUIMgr.GetGUITrainHero().Show();

            GameManager.GetInstance().GetGUIMgr().GetGUILoading().Show();
            // The request carries the main hero's id, not the hero shown in this panel.
            SendAgent.GetInstance().ReqTrainHeroInfo(Role.ROLE.GetHeroProperty().GetMainHero().Id);
        }
    }

    //转生
    private void OnZhuanSheng(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            
            Hero hero = Role.ROLE.GetHeroProperty().GetHero(m_lCurHeroID);
            //满足一定条件可以转生
            if (hero.Quality >= (short)GAME_DEFINE.HERO_QUALITY_LENGEND && hero.Level >= 30 && hero.ITransfer <= 0)
            {
                if(hero.IsArmying)
                {
                    m_cGUIMgr.GetMessage().ShowMessageYes("带兵状态下不能转生, 请解散军队后再转生");
                    return ;
                }
                //转生条件判断
                int iHas = Role.ROLE.GetItemProperty().GetItemNum(hero.ITransferItem);
                ItemTable itemTable = ItemTableManager.GetInstance().GetItem(hero.ITransferItem);
                // One item is enough to ask for confirmation; otherwise a shortage message names
                // the item.
                if (iHas >= 1)
                {
                    // The hero id travels in the argument array, so the confirmed request targets
                    // this hero even if the selection changes before Yes.
                    m_cGUIMgr.GetMessage().ShowMessageYesNo("确定要转生？", OnProcessZhuanSheng, new object[] { hero.Id });
					Debug.Log("请求英雄转生，英雄名 " + hero.Name + "  需求道具: " + itemTable.Name);
                }
                else
                {
                    m_cGUIMgr.GetMessage().ShowMessageYes("需要道具 " + itemTable.Name + " 不足");
                }         
            }
            
        }
    }

    private void OnProcessZhuanSheng(bool isYes, object[] arg)
    {
        if (isYes)
        {
            // Unboxes the id stored when the confirmation opened; a No answer sends nothing.
            long hID = (long)arg[0];
            m_cGUIMgr.GetGUILoading().Show();
            SendAgent.GetInstance().HeroTransferReq(hID);
        }
    }

    //被动接受点击click， 判断是否点yes
    private void OnPressYesNo(bool isYes, object[] arg)
    {
        if (isYes)
        {
            // Sends the dismiss request for the hero currently selected here, then shows the
            // loading overlay while the server replies.
            SendAgent.GetInstance().DismissHero(m_lCurHeroID);
            m_cGUIMgr.GetGUILoading().Show();

            //如果解雇后还有武将，则立即显示第一个武将的信息
            if (Role.ROLE.GetHeroProperty().GetHeros().Count > 0)
            {
                long hero = Role.ROLE.GetHeroProperty().GetHeros()[0].Id;
                m_lCurHeroID = hero;
                m_cGUIMgr.GetRoleHeroInfo().LCurShowHero = hero;
            }
            else
            {
                m_lCurHeroID = -1;
                m_cGUIMgr.GetRoleHeroInfo().LCurShowHero = -1;
            }
        }
    }

    //武将战斗力提示
    private void OnTips(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            
        }
    }

    //武将天赋
    private void OnGenius(GUI_INPUT_INFO info, object[] arg)
    {
        // Reached from clicks on any of the four talent labels; non-click input is ignored.
        if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            
        }
    }


}
