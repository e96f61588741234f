/*
 * Builds a scrollable list panel of hero buttons from four parallel arrays that a subclass fills
 * before calling Refresh: hero IDs, a state flag, a field-manager flag and an armying flag. Show
 * creates the panel once from a loaded prefab. Refresh clones one button per hero and records it
 * by hero ID. Hiden destroys those buttons, clears the arrays and the filter list, and parks the
 * panel far away. A hero counts as usable only when its state flag is set, it is not in the filter
 * list and it is not armying; usable heroes are listed first and the rest are drawn greyed below
 * them.
 */
using System;
using System.Collections.Generic;

using Game.Utili;

public class GUIAppointHeroBase : GUIBase
{
    #region 静态变量

    private const string GUI_MAIN_PATH = "ROOT/Anchor_Center";
    private const string RES_APPOINT_HERO_INFO_BUTTON = "GUIHero/Appoint/GUIAppointHeroBtn";
    private const string RES_MAIN = "GUIHero/Appoint/GUIAppointHero";

    private const string GUI_APPOINT_HERO_BUTTON_PARENT = "Parent";
    private const string GUI_CLOSE_BUTTON = "All_Button/Close";
    private const string GUI_HERO_INFO_BUTTON_NAME = "Name";
    private const string GUI_HERO_ICON = "Icon";
    private const string GUI_HERO_SKILL1_NAME = "SkillName1";
    private const string GUI_HERO_SKILL2_NAME = "SkillName2";
    private const string GUI_HERO_INFO_BUTTON_INTELLIGENCE = "Intelligence";
    private const string GUI_HERO_INFO_BUTTON_STRENGTH = "Strength";

    private const string GUI_LABEL_GENIUS_INFANTRY = "GeniusInfantry";
    private const string GUI_LABEL_GENIUS_ARCHER = "GeniusArcher";
    private const string GUI_LABEL_GENIUS_KNIGHT = "GeniusKnight";
    private const string GUI_LABEL_GENIUS_EQUIP = "GeniusEquip";

    protected const string GUI_LABEL_STATE = "State";

    private const string GUI_SPRITE_BACK = "Back";
    private const string GUI_SPRITE_ICON_BACK = "IconBack";
    private const string GUI_SPRITE_FIELD_MGR = "FieldMgr";
    private const string GUI_SPRITE_GENIUS_ICON_BACK = "GeniusIconBack";
    private const string GUI_SPRITE_GENIUS_ICON = "GeniusIcon";

    #endregion

    #region 界面对象

    // 资源
    private UnityEngine.GameObject m_cResAppointHeroBtn = null;

    // 按钮
    protected UnityEngine.GameObject m_cBtnClose = null;

    //label
    protected UILabel m_cLabelHeroState = null;

    // 其他
    private UnityEngine.GameObject m_c_appointHeroButtonParent = null;
    private UIDraggablePanel m_cAppointHeroDragPanel = null;

    #endregion

    #region 成员变量

    /// <summary>
    /// Maps each hero ID to its cloned button. Refresh adds to it and Hiden destroys and clears it,
    /// so a hero ID must not appear twice between those calls, because Dictionary.Add throws on a
    /// repeated key.
    /// </summary>
    protected Dictionary<long, UnityEngine.GameObject> m_mapHeroInfoButton = new Dictionary<long, UnityEngine.GameObject>();
    /// <summary>
    /// Hero IDs whose buttons are shown greyed and that IsHeroCanSelect rejects; Hiden clears it,
    /// so a caller must set it again before each showing.
    /// </summary>
    protected List<long> m_lstFilterHeroIDs = new List<long>();
    /// <summary>
    /// Local position for the next cloned button; it is reset to zero in Hiden so each showing
    /// starts at the top.
    /// </summary>
    private UnityEngine.Vector3 m_vector_nextPos = UnityEngine.Vector3.zero;
    /// <summary>
    /// Step between buttons: the first button sits at y 0, the second at -87, the third at -174.
    /// </summary>
    private UnityEngine.Vector3 m_vector_buttonDistance = new UnityEngine.Vector3(0, -87, 0);

    /// <summary>
    /// Parallel arrays indexed alike, so entry i of each describes the hero with ID
    /// m_lstHeroAppointID[i]. They must be filled with equal lengths before Refresh or
    /// IsHeroCanSelect runs, since both index all of them by the same i.
    /// </summary>
    protected long[] m_lstHeroAppointID = null;
    protected bool[] m_lstHeroAppointState = null;
    protected bool[] m_lstHeroIsFieldMgr = null;
    protected bool[] m_lstHeroIsArmying = null;

    #endregion

    #region 使用函数

    public GUIAppointHeroBase(GUIManager mgr)
        : base(mgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    #endregion

    #region 使用属性

    /// <summary>
    /// The setter replaces the list object, and Hiden clears whatever list is held at that time,
    /// including one passed in here.
    /// </summary>
    public List<long> LstFilterHeroIDs
    {
        get { return m_lstFilterHeroIDs; }
        set { m_lstFilterHeroIDs = value; }
    }

    #endregion

    #region 公共函数

    public override void Initialize()
    {
    }

    //----------------------------------------------------
    protected virtual bool CreateGUI()
    {
        // Returning false when the panel already exists keeps subclass steps that run only on a
        // true result, such as hooking events, from happening twice.
        if (m_cGUIObject != null)
        {
            return false;
        }

        // 生成 根目录
        UnityEngine.GameObject cRoot = UnityEngine.GameObject.Find(GUI_MAIN_PATH);

        // 读取资源
        UnityEngine.GameObject cResourceHero = UnityEngine.Resources.Load(RES_MAIN) as UnityEngine.GameObject;
        m_cGUIObject = UnityEngine.Object.Instantiate(cResourceHero) as UnityEngine.GameObject;
        SetParent(cRoot.transform);
        SetLocalPos(0f, 0f);
        SetLocalPos(-50);

        m_cBtnClose = m_cGUIObject.transform.Find(GUI_CLOSE_BUTTON).gameObject;

        m_c_appointHeroButtonParent = m_cGUIObject.transform.Find(GUI_APPOINT_HERO_BUTTON_PARENT).gameObject;

        // The drag panel sits on the same object that parents the buttons; Refresh and Hiden reset
        // its position after the list changes.
        m_cAppointHeroDragPanel = m_c_appointHeroButtonParent.GetComponent<UIDraggablePanel>();

        // resource
        m_cResAppointHeroBtn = UnityEngine.Resources.Load(RES_APPOINT_HERO_INFO_BUTTON) as UnityEngine.GameObject;

        return true;
    }

    public override void Show()
    {
        // CreateGUI does nothing on later calls, so repeated Show calls reuse the same panel.
        CreateGUI();

        // reset pos
        SetLocalPos(0f, 0f);
        base.Show();
    }

    public override void Refresh()
    {
        // 先添加安全的
        for (int i = 0; i < m_lstHeroAppointID.Length; i++)
        {
            // First pass takes only usable heroes, in array order, so they get the top slots.
            // Example: with A usable, B filtered and C usable, the buttons go A at y 0, C at -87,
            // then B at -174.
            long heroID = m_lstHeroAppointID[i];
            bool state = m_lstHeroAppointState[i];
            bool is_mgr = m_lstHeroIsFieldMgr[i];
            bool isFilter = m_lstFilterHeroIDs.Contains(heroID);
            bool is_army = m_lstHeroIsArmying[i];
            if (state && !isFilter && !is_army)
            {
                // The result is used without a null check, so each ID in the array must resolve to
                // a hero.
                Hero hero = Role.ROLE.GetHeroProperty().GetHero(heroID);

                UnityEngine.GameObject goHeroBtn = AddHeroButton(hero, state, is_mgr, isFilter, is_army);
                m_mapHeroInfoButton.Add(hero.Id, goHeroBtn);
            }
        }

        // 再添加不安全的
        for (int i = 0; i < m_lstHeroAppointID.Length; i++)
        {
            // Second pass takes exactly the heroes the first pass skipped, since its condition is
            // the negation of the first, so every hero gets one button.
            long heroID = m_lstHeroAppointID[i];
            bool state = m_lstHeroAppointState[i];
            bool is_mgr = m_lstHeroIsFieldMgr[i];
            bool isFilter = m_lstFilterHeroIDs.Contains(heroID);
            bool is_army = m_lstHeroIsArmying[i];
            if (!state || isFilter || is_army)
            {
                Hero hero = Role.ROLE.GetHeroProperty().GetHero(heroID);

                UnityEngine.GameObject goHeroBtn = AddHeroButton(hero, state, is_mgr, isFilter, is_army);
                m_mapHeroInfoButton.Add(hero.Id, goHeroBtn);
            }
        }
        // The scroll view is reset only after all buttons are placed.
        m_cAppointHeroDragPanel.ResetPosition();
    }

    public virtual bool IsHeroCanSelect(long heroID)
    {
        // Repeats Refresh's usability test for one ID; an ID absent from the array returns false.
        for (int i = 0; i < m_lstHeroAppointID.Length; i++)
        {
            long iHeroId = m_lstHeroAppointID[i];
            if (heroID == iHeroId)
            {
                bool state = m_lstHeroAppointState[i];
                bool is_mgr = m_lstHeroIsFieldMgr[i];
                bool isFilter = m_lstFilterHeroIDs.Contains(heroID);
                bool is_army = m_lstHeroIsArmying[i];
                if (!state || isFilter || is_army)
                {
                    return false;
                }
                return true;
            }
        }
        return false;
    }

    public override void Destory()
    {
        base.Destory();
    }

    public override void Hiden()
    {
        // clear hero item
        foreach (UnityEngine.GameObject go in m_mapHeroInfoButton.Values)
        {
            // Destroying the clones and clearing the map is what lets the next Refresh add the
            // same hero IDs again without a duplicate key.
            UnityEngine.Object.Destroy(go);
        }
        m_mapHeroInfoButton.Clear();
        m_vector_nextPos = UnityEngine.Vector3.zero;
        m_cAppointHeroDragPanel.ResetPosition();

        // After this, Refresh and IsHeroCanSelect need the arrays filled again before use.
        m_lstHeroAppointID = null;
        m_lstHeroAppointState = null;
        m_lstHeroIsFieldMgr = null;
        m_lstFilterHeroIDs.Clear();

        // Moves the panel to 10000 on each axis; Show puts it back at the origin.
        SetLocalPos(UnityEngine.Vector3.one * 10000f);
        base.Hiden();
    }

    #endregion

    #region 界面回调

    private void OnCloseButton(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    #endregion

    #region Function

    /// <summary>
    /// Clones one button at the next list slot, fills it from the hero and picks normal or grey
    /// sprites by the same usability test as Refresh. Returns null without cloning when CreateGUI
    /// has not set the button parent.
    /// </summary>
    protected virtual UnityEngine.GameObject AddHeroButton(Hero hero, bool isCanUse, bool isMgr, bool isFilter, bool isArmy)
    {
        if (m_c_appointHeroButtonParent != null)
        {
            // 克隆物体
            UnityEngine.GameObject cObject = UnityEngine.Object.Instantiate(m_cResAppointHeroBtn) as UnityEngine.GameObject;
            // The clone is named by the hero's table ID, not its hero ID.
            cObject.name = hero.TableID.ToString();
            // 初始化
            cObject.transform.parent = m_c_appointHeroButtonParent.transform;
            cObject.transform.localPosition = m_vector_nextPos;

            cObject.transform.localScale = UnityEngine.Vector3.one;
            // 设置下一个的位置
            m_vector_nextPos += m_vector_buttonDistance;

            //子物体
            UISprite back_sprite = cObject.transform.Find(GUI_SPRITE_BACK).GetComponent<UISprite>();
            UISprite icon_back_sprite = cObject.transform.Find(GUI_SPRITE_ICON_BACK).GetComponent<UISprite>();

            UnityEngine.GameObject ObjectMgr = cObject.transform.Find(GUI_SPRITE_FIELD_MGR).gameObject;
            // The field-manager marker is visible only for heroes flagged as field managers.
            ObjectMgr.SetActiveRecursively(isMgr);

            // 状态
            UILabel state_label = cObject.transform.Find(GUI_LABEL_STATE).GetComponent<UILabel>();
            // The state text starts empty here; GUIAppointHeroSearch fills it after Refresh.
            state_label.text = string.Empty;

            // HeroInfo 
            //name
            UnityEngine.GameObject goHeroName = cObject.transform.Find(GUI_HERO_INFO_BUTTON_NAME).gameObject;
            UILabel labelHeroName = goHeroName.GetComponent<UILabel>();
            // The name is prefixed with the hero's quality color string, and the outline color
            // follows the same quality.
            labelHeroName.text = hero.GetHeroQualityColor() + hero.Name;
            labelHeroName.effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);
            //icon
            UISprite iconHero = cObject.transform.Find(GUI_HERO_ICON).GetComponent<UISprite>();
            bool isPlayer = hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
            GameGUIUtility.GUISetHeroIconMiddle(iconHero, hero.Icon, isPlayer);
            //strength
            UnityEngine.GameObject goHeroButtonStrength = cObject.transform.Find(GUI_HERO_INFO_BUTTON_STRENGTH).gameObject;
            UILabel labelHeroButtonStrength = goHeroButtonStrength.GetComponent<UILabel>();
            labelHeroButtonStrength.text = hero.Strength.ToString();
            //intelligence
            UnityEngine.GameObject goHeroButtonIntelligence = cObject.transform.Find(GUI_HERO_INFO_BUTTON_INTELLIGENCE).gameObject;
            UILabel labelHeroButtonIntelligence = goHeroButtonIntelligence.GetComponent<UILabel>();
            labelHeroButtonIntelligence.text = hero.Intelligence.ToString();
            //skill1
            UnityEngine.GameObject goHeroButtonSkill1 = cObject.transform.Find(GUI_HERO_SKILL1_NAME).gameObject;
            UILabel labelHeroButtonSkill1 = goHeroButtonSkill1.GetComponent<UILabel>();
            //skill2
            UnityEngine.GameObject goHeroButtonSkill2 = cObject.transform.Find(GUI_HERO_SKILL2_NAME).gameObject;
            UILabel labelHeroButtonSkill2 = goHeroButtonSkill2.GetComponent<UILabel>();

            UILabel labelGeniusInfantryValue = cObject.transform.Find(GUI_LABEL_GENIUS_INFANTRY).GetComponent<UILabel>();
            UILabel labelGeniusArcherValue = cObject.transform.Find(GUI_LABEL_GENIUS_ARCHER).GetComponent<UILabel>();
            UILabel labelGeniusKinghtValue = cObject.transform.Find(GUI_LABEL_GENIUS_KNIGHT).GetComponent<UILabel>();
            UILabel labelGeniusEquipValue = cObject.transform.Find(GUI_LABEL_GENIUS_EQUIP).GetComponent<UILabel>();
            labelGeniusInfantryValue.text = hero.GeniusInfantry + "%";
            labelGeniusArcherValue.text = hero.GeniusArcher + "%";
            labelGeniusKinghtValue.text = hero.GeniusKnight + "%";
            labelGeniusEquipValue.text = hero.GeniusEquip + "%";

            // skill
            int[] arrSkills = hero.Skills;
            // Skills must hold at least two entries, since indexes 0 and 1 are read directly; a
            // skill ID with no table entry leaves its label empty.
            SkillTable skillTable = Game.Base.Singleton<SkillTableManager>.GetInstance().GetSkill(arrSkills[0]);
            if (skillTable != null)
            {
                labelHeroButtonSkill1.text = skillTable.Name;
            }
            else
            {
                labelHeroButtonSkill1.text = string.Empty;
            }

            skillTable = Game.Base.Singleton<SkillTableManager>.GetInstance().GetSkill(arrSkills[1]);
            if (skillTable != null)
            {
                labelHeroButtonSkill2.text = skillTable.Name;
            }
            else
            {
                labelHeroButtonSkill2.text = string.Empty;
            }
            // 置灰状态
            if (isCanUse && !isFilter && !isArmy)
            {
                // Usable heroes get the normal background and icon frame.
                back_sprite.spriteName = "Choose_BackGround";
                icon_back_sprite.spriteName = "Icon_Frame";
            }
            else
            {
                back_sprite.spriteName = "Choose_BackGround_huitai";
                icon_back_sprite.spriteName = "Grayjianzhu_icon_frame";
                // Greyed buttons also prefix Grey to the current sprite name of every sprite under
                // GeniusIcon and GeniusIconBack, so each genius icon switches to the sprite named
                // with that prefix.
                UISprite[] arrGeniusIcons = cObject.transform.Find(GUI_SPRITE_GENIUS_ICON).GetComponentsInChildren<UISprite>();
                UISprite[] arrGeniusIconsBack = cObject.transform.Find(GUI_SPRITE_GENIUS_ICON_BACK).GetComponentsInChildren<UISprite>();

                foreach (UISprite sp in arrGeniusIcons)
                {
                    sp.spriteName = "Grey" + sp.spriteName;
                }
                foreach (UISprite sp in arrGeniusIconsBack)
                {
                    sp.spriteName = "Grey" + sp.spriteName;
                }
            }
            return cObject;
        }
        return null;
    }

    #endregion
}
