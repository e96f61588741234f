/*
 * Shows one hero's detail panel in the city screen: portrait, name tinted by quality, level,
 * stats, experience progress, four genius percentages, two equipment slots and two skills. Show
 * builds the panel once from a prefab under the center anchor and positions it. Refresh then fills
 * it from the public m_cShowHero, so a caller assigns that field and calls Refresh after Show.
 * Hiden only moves the panel far away, keeping the instance and its click handlers for the next
 * Show. Clicking any genius label opens a tip, and clicking the tip closes it.
 */
using UnityEngine;
using Game.Base;
using Game.Utili;

public class GUICityHeroInfo : GUIBase
{
    /// <summary>
    /// Scene path of the anchor the panel is parented to; CreateGUI needs this object present in
    /// the scene because it parents to it directly.
    /// </summary>
    private const string GUI_MAIN_PATH = "ROOT/Anchor_Center";
    private const string GUI_ATLAS_PLAYER_MALE = "Atlas/Role/Player_man_icon";
    private const string GUI_ATLAS_PLAYER_FEMALE = "Atlas/Role/Player_Woman_icon";
    private const string GUI_ATLAS_HERO_MALE = "Atlas/Hero/Hero_Man_icon";
    private const string GUI_ATLAS_HERO_FEMALE = "Atlas/Hero/Hero_Woman_icon";


    private const string GUI_TIPS = "Dats/Tip";
    private const string GUI_GENIUS_INFANTRY = "Display/All_icon/Infantry";
    private const string GUI_GENIUS_ARCHER = "Display/All_icon/Archer";
    private const string GUI_GENIUS_KNIGHT = "Display/All_icon/Knight";
    private const string GUI_GENIUS_EQUIP = "Display/All_icon/Equip";
    private const string GUI_CLOSE_BUTTON = "All_Button/Close";
    private const string GUI_DISMISS_HERO_BUTTON = "All_Button/Dismiss";

    /// <summary>
    /// All "Dats/..." and button paths are relative to the instantiated prefab root and must match
    /// its hierarchy, since Transform.Find returns null on a miss and the chained GetComponent or
    /// gameObject access would then throw.
    /// </summary>
    private const string GUI_SPRITE_ICON = "Dats/Icon";
    private const string GUI_LABEL_NAME = "Dats/Name";
    private const string GUI_LABEL_LEVEL = "Dats/Level";
    private const string GUI_LABEL_STRENGTH = "Dats/Strength";
    private const string GUI_LABEL_INTELLIGENCE = "Dats/Intelligence";
    private const string GUI_LABEL_SOLDIER_COMMAND = "Dats/Command";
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

    private const string RES_HERO_INFO_BUTTON = "GUIHero/HeroListButton";
    private const string RES_MAIN = "GUICityInfo/CityHeroInfo";

    private const string GUI_SELECT = "Select";
    private const string GUI_NAME = "Name";
    private const string GUI_LEVEL = "Level";

    private UnityEngine.GameObject m_cBtnClose;
    private UnityEngine.GameObject m_cBtnDismiss;
    private UnityEngine.GameObject m_cResHeroInfoBtn;

    private UISprite m_cSpriteIcon;
    private UILabel m_cLabelName;
    private UILabel m_cLabelLevel;
    private UILabel m_cLabelStrength;
    private UILabel m_cLabelIntelligence;
    private UILabel m_cLabelCommand;
    private UISprite m_cSpriteSkill1Icon;
    private UILabel m_cLabelSkill1Info;
    private UILabel m_cLabelSkill1Descript;
    private UISprite m_cSpriteSkill2Icon;
    private UILabel m_cLabelSkill2Info;
    private UILabel m_cLabelSkill2Descript;
    private UISlider m_cSliderExp;
    private UILabel m_cLabelExpNum;
    private UILabel m_cLabelGeniusInfantry;
    private UILabel m_cLabelGeniusKnight;
    private UILabel m_cLabelGeniusArcher;
    private UILabel m_cLabelGeniusEquip;
    private UISprite m_cSpriteItem1;
    private UISprite m_cSpriteItem2;
    private GameObject m_cTips;


    //data
    private float m_f_heroListButtonDistance = -28f;
    /// <summary>
    /// Hero that Refresh renders; the caller assigns it before Refresh, and a null value leaves the
    /// panel showing whatever it held before.
    /// </summary>
    public Hero m_cShowHero;
    /// <summary>
    /// Records the hero last rendered by SetHeroInfo.
    /// </summary>
    private Hero m_c_currentShowHero;
    private Vector3 m_vct_heroListNextPos = Vector3.zero;

    public GUICityHeroInfo(GUIManager mgr)
        :base(mgr)
    {
    }

    public override void Initialize()
    {
        m_eLayer = GUILAYER.GUI_PANEL2;
    }

    private void CreateGUI()
    {
        // Show calls CreateGUI every time, so this guard makes the build run once and later Shows
        // reuse the existing panel.
        if (m_cGUIObject != null)
            return;

        GameObject root = GameObject.Find(GUI_MAIN_PATH);//test code

        GameObject oRes = Resources.Load(RES_MAIN) as GameObject;

        m_cGUIObject = UnityEngine.Object.Instantiate(oRes) as GameObject;

        base.SetParent(root.transform);

        //base preload resource
        m_cResHeroInfoBtn = Resources.Load(RES_HERO_INFO_BUTTON) as GameObject;

        //attach component
        m_cSpriteIcon = m_cGUIObject.transform.Find(GUI_SPRITE_ICON).GetComponent<UISprite>();
        m_cLabelName = m_cGUIObject.transform.Find(GUI_LABEL_NAME).GetComponent<UILabel>();
        m_cLabelLevel = m_cGUIObject.transform.Find(GUI_LABEL_LEVEL).GetComponent<UILabel>();
        m_cLabelStrength = m_cGUIObject.transform.Find(GUI_LABEL_STRENGTH).GetComponent<UILabel>();
        m_cLabelIntelligence = m_cGUIObject.transform.Find(GUI_LABEL_INTELLIGENCE).GetComponent<UILabel>();
        m_cLabelCommand = m_cGUIObject.transform.Find(GUI_LABEL_SOLDIER_COMMAND).GetComponent<UILabel>();
        m_cLabelSkill1Info = m_cGUIObject.transform.Find(GUI_LABEL_SKILL1_INFO).GetComponent<UILabel>();
        m_cLabelSkill1Descript = m_cGUIObject.transform.Find(GUI_SPRITE_SKILL1_DESCRIPT).GetComponent<UILabel>();
        m_cSpriteSkill1Icon = m_cGUIObject.transform.Find(GUI_SPRITE_SKILL1_ICON).GetComponent<UISprite>();
        m_cLabelSkill2Info = m_cGUIObject.transform.Find(GUI_LABEL_SKILL2_INFO).GetComponent<UILabel>();
        m_cLabelSkill2Descript = m_cGUIObject.transform.Find(GUI_SPRITE_SKILL2_DESCRIPT).GetComponent<UILabel>();
        m_cSpriteSkill2Icon = m_cGUIObject.transform.Find(GUI_SPRITE_SKILL2_ICON).GetComponent<UISprite>();
        m_cSliderExp = m_cGUIObject.transform.Find(GUI_SLIDER_EXP_BAR).GetComponent<UISlider>();
        m_cLabelExpNum = m_cGUIObject.transform.Find(GUI_LABEL_EXP_BAR_NUM).GetComponent<UILabel>();
        m_cSpriteItem1 = m_cGUIObject.transform.Find(GUI_SPRITE_ITEM1).GetComponent<UISprite>();
        m_cSpriteItem2 = m_cGUIObject.transform.Find(GUI_SPRITE_ITEM2).GetComponent<UISprite>();
        m_cTips = m_cGUIObject.transform.Find(GUI_TIPS).gameObject;
        // The tip starts hidden; OnGenius turns it on and OnTips turns it off.
        m_cTips.SetActiveRecursively(false);

       

        m_cBtnDismiss = m_cGUIObject.transform.Find(GUI_DISMISS_HERO_BUTTON).gameObject;
        m_cBtnClose = m_cGUIObject.transform.Find(GUI_CLOSE_BUTTON).gameObject;

        m_cLabelGeniusInfantry = m_cGUIObject.transform.Find(GUI_LABEL_GENIUS_INFANTRY).GetComponent<UILabel>();
        m_cLabelGeniusKnight = m_cGUIObject.transform.Find(GUI_LABEL_GENIUS_KNIGHT).GetComponent<UILabel>();
        m_cLabelGeniusArcher = m_cGUIObject.transform.Find(GUI_LABEL_GENIUS_ARCHER).GetComponent<UILabel>();
        m_cLabelGeniusEquip = m_cGUIObject.transform.Find(GUI_LABEL_GENIUS_EQUIP).GetComponent<UILabel>();

        // Each AddComponent attaches a new GUIComponentEvent with one handler; the guard at the
        // top stops this block from running again, which would stack a second handler component on
        // each object.
        GUIComponentEvent oGUIEvent = m_cBtnClose.AddComponent<GUIComponentEvent>();
        oGUIEvent.AddIntputDelegate(OnCloseButton);

        oGUIEvent = m_cBtnDismiss.AddComponent<GUIComponentEvent>();
        oGUIEvent.AddIntputDelegate(OnDismissHeroButton);

        oGUIEvent = m_cTips.AddComponent<GUIComponentEvent>();
        oGUIEvent.AddIntputDelegate(OnTips);

        // All four genius labels share OnGenius, so the same tip opens whichever label is clicked.
        oGUIEvent = m_cLabelGeniusInfantry.gameObject.AddComponent<GUIComponentEvent>();
        oGUIEvent.AddIntputDelegate(OnGenius);

        oGUIEvent = m_cLabelGeniusKnight.gameObject.AddComponent<GUIComponentEvent>();
        oGUIEvent.AddIntputDelegate(OnGenius);

        oGUIEvent = m_cLabelGeniusArcher.gameObject.AddComponent<GUIComponentEvent>();
        oGUIEvent.AddIntputDelegate(OnGenius);

        oGUIEvent = m_cLabelGeniusEquip.gameObject.AddComponent<GUIComponentEvent>();
        oGUIEvent.AddIntputDelegate(OnGenius);
    }


    public override void Show()
    {
        CreateGUI();
        // Resets the local position on every Show, undoing the far-off position Hiden sets.
        SetLocalPos(60, 0);
        base.Show();
    }

    public override void Refresh()
    {
        // Re-reads m_cShowHero on each call, so changes to the hero or to the field appear only
        // after Refresh runs again.
        SetHeroInfo(m_cShowHero);
        base.Refresh();
    }


    public override void Hiden()
    {
        // Moves the panel 10000 units out on every axis instead of destroying it, so CreateGUI's
        // guard still finds the object and the next Show reuses it.
        SetLocalPos(Vector3.one*10000);
        base.Hiden();
    }

    void OnCloseButton(GUI_INPUT_INFO info, params object[] arg)
    {
        // Handlers in this class react only to CLICK; every other input type falls through the
        // switch with no effect.
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                Hiden();
                break;
        }
    }

    void OnDismissHeroButton(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    // Writes a log line and changes nothing else on the panel.
                    GameLog.Log("查看玩家详细信息");
                }
                break;
        }
    }

    void OnTips(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    // Clicking the tip itself hides it again.
                    m_cTips.SetActiveRecursively(false);
                }
                break;
        }
    }

    void OnGenius(GUI_INPUT_INFO info, params object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    m_cTips.SetActiveRecursively(true);
                }
                break;
        }
    }

    private void SetHeroInfo(Hero hero)
    {
        // A null hero leaves every widget as it was after the previous call.
        if (hero == null)
            return;

        // Only player-quality (4) heroes get the special big-icon treatment.
        bool isPlayer = hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;

        //hero icon
        GameGUIUtility.GUISetHeroIconBig(m_cSpriteIcon, hero.Icon, isPlayer);

        // 名字
        m_cLabelName.text = hero.GetHeroQualityColor() + hero.Name;
        // The outline colour comes from the quality value alone, while the name text is prefixed
        // with the string GetHeroQualityColor returns.
        m_cLabelName.effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);

        // 武力
        m_cLabelStrength.text = hero.Strength.ToString();

        // 智力
        m_cLabelIntelligence.text = hero.Intelligence.ToString();

        // 等级
        m_cLabelLevel.text = hero.Level.ToString();

        // 统帅
        m_cLabelCommand.text = hero.Leader.ToString();

        // 经验值
        RoleLevelTable curLvExp = Game.Base.Singleton<RoleTableManager>.GetInstance().GetRoleLevelTable(hero.Level - 1);
        // The level table row at Level - 1 gives the experience at which the current level starts;
        // when no row exists the floor is 0 and raw totals are shown.
        long _minExp = curLvExp == null ? 0 : curLvExp.Experience;
        // Progress is measured inside the current level as a float ratio: for example floor 200,
        // Exp 260 and NextLevelExp 400 give (260 - 200) / (400 - 200) = 0.3 on the slider.
        m_cSliderExp.sliderValue = (float)(hero.Exp - _minExp) / (float)(hero.NextLevelExp - _minExp);
        // The label uses the same two differences, so the example above reads "60/200".
        m_cLabelExpNum.text = (hero.Exp - _minExp).ToString() + "/" + (hero.NextLevelExp - _minExp).ToString();

        // 天赋
        m_cLabelGeniusInfantry.text = hero.GeniusInfantry + "%";
        // Genius values are shown unscaled with a percent sign appended, so a value of 15 displays
        // as "15%".
        m_cLabelGeniusArcher.text = hero.GeniusArcher + "%";
        m_cLabelGeniusKnight.text = hero.GeniusKnight + "%";
        m_cLabelGeniusEquip.text = hero.GeniusEquip + "%";

        //hero item
        ItemBase[] itemArry = hero.GetAllEquItem();

        // Indexes 0 and 1 are read directly, so GetAllEquItem must return at least two entries; a
        // null slot hides its sprite instead of clearing its name, and a filled slot re-enables it
        // with the item's image.
        if (itemArry[0] != null)
        {
            m_cSpriteItem1.enabled = true;
            m_cSpriteItem1.spriteName = itemArry[0].Img;
        }
        else
        {
            m_cSpriteItem1.enabled = false;
        }

        if (itemArry[1] != null)
        {
            m_cSpriteItem2.enabled = true;
            m_cSpriteItem2.spriteName = itemArry[1].Img;
        }
        else
        {
            m_cSpriteItem2.enabled = false;
        }

        //hero skill1
        if (hero.Skills != null)
        {
            // Reached only when Skills is not null, otherwise both skill rows keep what the
            // previous hero showed; index 0 and later 1 are read directly, and an id of 0 marks an
            // empty slot whose icon is hidden and texts cleared.
            int skillId = hero.Skills[0];
            if (skillId != 0)
            {
                m_cSpriteSkill1Icon.enabled = true;
                // Each field looks the skill up again in SkillTableManager, and the result is used
                // without a check, so GetSkill must return a row for every non-zero id a hero can
                // hold.
                m_cSpriteSkill1Icon.spriteName = Game.Base.Singleton<SkillTableManager>.GetInstance().GetSkill(skillId).Img;
                m_cLabelSkill1Info.text = Game.Base.Singleton<SkillTableManager>.GetInstance().GetSkill(skillId).Name;
                m_cLabelSkill1Descript.text = Game.Base.Singleton<SkillTableManager>.GetInstance().GetSkill(skillId).Dec;
            }
            else
            {

                m_cLabelSkill1Descript.text = string.Empty;
                m_cLabelSkill1Info.text = string.Empty;
                m_cSpriteSkill1Icon.enabled = false;
            }

            //hero skill2
            skillId = hero.Skills[1];
            // The second skill follows the same rule using index 1.
            if (skillId != 0)
            {
                m_cSpriteSkill2Icon.enabled = true;
                m_cSpriteSkill2Icon.spriteName = Game.Base.Singleton<SkillTableManager>.GetInstance().GetSkill(skillId).Img;
                m_cLabelSkill2Info.text = Game.Base.Singleton<SkillTableManager>.GetInstance().GetSkill(skillId).Name;
                m_cLabelSkill2Descript.text = Game.Base.Singleton<SkillTableManager>.GetInstance().GetSkill(skillId).Dec;
            }
            else
            {

                m_cLabelSkill2Descript.text = string.Empty;
                m_cLabelSkill2Info.text = string.Empty;
                m_cSpriteSkill2Icon.enabled = false;
            }
        }

        // Assigned only after every widget is filled; the early return for a null hero leaves it
        // unchanged.
        m_c_currentShowHero = hero;
    }
}
