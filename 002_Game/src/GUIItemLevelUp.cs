/// <summary>
/// Shows an equipment star-upgrade panel. Show gathers the equipment in the role's inventory and
/// the items equipped on each hero, sorts them, and lays them out as a scrollable three-column grid
/// of icons over background slots. Clicking an icon runs UpdateSelectItem, which fills the right
/// side with current and next-star stats and caches the required material ID, the owned count and
/// the needed count. OnLevelUp reads that cache before it sends an upgrade request. Auto mode is
/// started by AutoLevelUpItem and advanced one step per frame in Update, which stops at the target
/// level, sends an upgrade, or buys the missing material. CreateUI must run before Clear, because
/// Clear dereferences the cached widgets.
/// </summary>
public class GUIItemLevelUp : GUIBase
{
    //------------
    //装备强化面板
    //-------------
    private const string RES_MAIN = "GUIItemLevelUp/GUIItemLevelUp";
    /// <summary>
    /// Prefab paths under Resources. CreateUI loads them once and keeps them as templates that Show
    /// and the effect handlers instantiate.
    /// </summary>
    private const string RES_ITEM_PACK = "GUIItemLevelUp/ItemPacketIcon";
    private const string RES_ITEM = "GUIItemLevelUp/ItemIcon";
    private const string RES_LEVELUP_SUCCESS_EFFECT = "GUIItemLevelUp/ItemLevelUpSuccessEffect";
    private const string RES_LEVELUP_FAILED_EFFECT = "GUIItemLevelUp/ItemLevelUpFailedEffect";
    /// <summary>
    /// Looked up by GameObject.Find in CreateUI; the instantiated panel is parented under it.
    /// </summary>
    private const string GUI_ANCHOR = "ROOT/Anchor_Center";
    /// <summary>
    /// This path and the ones below are relative to the instantiated panel root and are resolved
    /// through GUI_FINDATION.
    /// </summary>
    private const string CLOSE_BTN_PATH = "Buttons/Close";
    private const string LEVEL_UP_BTN_PATH = "Buttons/QiangHua_Button";
    private const string AUTO_LEVEL_UP_BTN_PATH = "Buttons/ZiDong_Button";
    private const string AUTO_LEVEL_CANCEL_BTN_PATH = "Buttons/QuXiao_Button";
    private const string BUY_ITEM = "Buttons/Buy_Button";

    //左边
    private const string ITEM_PARENT_PARENT_PATH = "Parent/Parent";
    /// <summary>
    /// Both grids sit under ITEM_PARENT_PARENT_PATH, so the drag handlers move the icons and their
    /// background slots together by shifting only that parent.
    /// </summary>
    private const string ITEM_PACKET_PARENT_PATH = "Parent/Parent/ItemPacketParent";
    private const string ITEM_PARENT_PATH = "Parent/Parent/ItemParent";
    /// <summary>
    /// Child names looked up inside each instantiated item icon, not inside the panel.
    /// </summary>
    private const string ITEM_OBJECT_ICON = "ItemIcon";
    private const string ITEM_OBJECT_SELECT = "select";
    private const string ITEM_OBJECT_HERONAME = "HeroName";
    /// <summary>
    /// Scroll indicator that the drag handlers reposition to match the list offset.
    /// </summary>
    private const string ITEM_ROLLER_PATH = "Slider/roller";
    //右边
    private const string ITEM_ICON_PATH = "Display/ItemIcon";
    private const string ITEM_NAME_PATH = "Dats/ItemName";
    private const string ITEM_LEVEL_PATH = "Dats/ItemLevel";
    /// <summary>
    /// CreateUI appends the digits 0 through 9 to this path to find the ten star sprites.
    /// </summary>
    private const string ITEM_LEVEL_START_PATH = "Dats/LevelStart";
    private const string FIGHT_TEXT_PATH = "Dats/FightText";
    private const string FIGHT_VALUE_PATH = "Dats/FightValue";
    private const string FIGHT_VALUE_COMPARE_PATH = "Dats/FightCompareValue";
    private const string STR_TEXT_PATH = "Dats/STRText";
    private const string STR_VALUE_PATH = "Dats/STRValue";
    private const string STR_VALUE_COMPARE_PATH = "Dats/STRCompareValue";
    private const string INT_TEXT_PATH = "Dats/INTText";
    private const string INT_VALUE_PATH = "Dats/INTValue";
    private const string INT_VALUE_COMPARE_PATH = "Dats/INTCompareValue";
    private const string EXTEND_NAME = "Dats/ExtendName";
    private const string EXTEND_VALUE_PATH = "Dats/ExtendValue";
    private const string EXTEND_VALUE_COMPARE_PATH = "Dats/ExtendCompareValue";
    private const string ITEM_LEVEL_UP_SUCCESS_RATIO_PATH = "Dats/SuccessValue";
    private const string NEEDITEM_ICON_PATH = "Display/NeedItemIcon";
    private const string NEEDITEM_NAME = "Dats/NeedItemName";
    private const string NEEDITEM_NUM = "Dats/NeedItemNum";
    private const string NEEDITEM_NOW_NUM = "Dats/NeedItemNowNum";
    /// <summary>
    /// Cell pitch in local units. Column i sits at x = 76*i and row r at y = -76*r.
    /// </summary>
    private const float ITEM_PACKET_WIDE = 76.0f;
    private const float ITEM_WIDE = 76.0f;

    //CTRL
    private UnityEngine.GameObject m_cResItemIcon;
    private UnityEngine.GameObject m_cResItemPacketIcon;
    private UnityEngine.GameObject m_cResItemLevelUpSuccess;
    private UnityEngine.GameObject m_cResItemLevelUpFialed;
    /// <summary>
    /// At most one effect exists at a time. Each success or failure handler destroys the previous
    /// one, Update destroys it once it stops playing, and Clear destroys it on reopen.
    /// </summary>
    private TDEffect m_cItemLevelUpEffect;
    private UnityEngine.GameObject m_cCloseBtn;
    private UnityEngine.GameObject m_cLevelUpBtn;
    private UnityEngine.GameObject m_cAutoLevelUpBtn;
    private UnityEngine.GameObject m_cAutoLevelUpCancleBtn;
    private UnityEngine.GameObject m_cBuyItem;
    /// <summary>
    /// Maps ItemBase.ID to its icon instance so OnItem can switch the select sprite of the old and
    /// new selection.
    /// </summary>
    private System.Collections.Generic.Dictionary<long, UnityEngine.GameObject> m_mapObjItem = new System.Collections.Generic.Dictionary<long, UnityEngine.GameObject>();
    /// <summary>
    /// All background slot instances. The drag handlers derive the scroll range from this count,
    /// always a multiple of three.
    /// </summary>
    private System.Collections.Generic.List<UnityEngine.GameObject> m_lstObjItemPacket = new System.Collections.Generic.List<UnityEngine.GameObject>();
    /// <summary>
    /// Row offsets point down (negative y), so later rows appear below earlier ones.
    /// </summary>
    private UnityEngine.Vector3 ITEM_VECTOR_X = new UnityEngine.Vector3(ITEM_WIDE, 0.0f, 0.0f);
    private UnityEngine.Vector3 ITEM_VECTOR_Y = new UnityEngine.Vector3(0.0f, -ITEM_WIDE, 0.0f);

    private UnityEngine.Vector3 ITEM_PACKET_VECTOR_X = new UnityEngine.Vector3(ITEM_PACKET_WIDE, 0.0f, 0.0f);
    private UnityEngine.Vector3 ITEM_PACKET_VECTOR_Y = new UnityEngine.Vector3(0.0f, -ITEM_PACKET_WIDE, 0.0f);

    private UnityEngine.GameObject m_cItemRoller;
    private UnityEngine.GameObject m_cItemParentParent;
    private UnityEngine.GameObject m_cItemPacketParent;
    private UnityEngine.GameObject m_cItemParent;
    private UISprite m_cItemIcon;
    private UILabel m_cItemName;
    private UILabel m_cItemLevel;
    /// <summary>
    /// Ten sprites that show up to twenty star levels, two levels per sprite; UpdateSelectItem
    /// chooses each sprite's image.
    /// </summary>
    private UISprite[] m_vecItemLevelStart;
    private UnityEngine.GameObject m_cFightText;
    private UILabel m_cFightValue;
    private UILabel m_cFightCompareValue;
    private UnityEngine.GameObject m_cSTRText;
    private UILabel m_cSTRValue;
    private UILabel m_cSTRCompareValue;
    private UnityEngine.GameObject m_cINTText;
    private UILabel m_cINTValue;
    private UILabel m_cINTCompareValue;
    private UILabel m_cExtend;
    private UILabel m_cExtendValue;
    private UILabel m_cExtendCompareValue;
    private UILabel m_cSuccessNum;
    private UnityEngine.GameObject m_cNeedItemObj;
    private UISprite m_cNeedItemIcon;
    private UILabel m_cNeedItemName;
    private UILabel m_cNeedItemNum;

    //data
    private long m_lSelectItemID;
    /// <summary>
    /// Zero means there is no next level or no material to show; Update then skips refreshing the
    /// count and OnBuyItem refuses to open the shop.
    /// </summary>
    private int m_iNeedItemTableID;
    /// <summary>
    /// Owned count of the required material. UpdateSelectItem sets it, and Update refreshes it
    /// every frame when no effect is playing.
    /// </summary>
    private int m_iNowNum;
    private int m_iNeedNum;
    /// <summary>
    /// True while auto-upgrading. Closing, hiding, cancelling, a manual upgrade, or reaching a stop
    /// condition in Update clears it.
    /// </summary>
    private bool m_bAuto;
    /// <summary>
    /// Set when Update sends an auto upgrade request. While it is true Update sends nothing more,
    /// so a new step waits until the flag is reset through the AutoLevelUping property,
    /// AutoLevelUpItem, or Clear.
    /// </summary>
    private bool m_bAutoLevelUping;
    /// <summary>
    /// Target star level. Update stops auto mode once the item's StarLevel is at least this value.
    /// </summary>
    private int m_iAutoLevel;
    /// <summary>
    /// When true, Update buys the missing material instead of stopping when the count is short.
    /// </summary>
    private bool m_bAutoBuyItem;
    /// <summary>
    /// True after a shop purchase request has been sent, so later frames poll the owned count
    /// instead of buying again.
    /// </summary>
    private bool m_bAutoBuyIteming;

    /// <summary>
    /// Registers the panel's GUI ID and layer with the base class. Widgets are not built until
    /// CreateUI.
    /// </summary>
    public GUIItemLevelUp(GUIManager guiManager)
        : base(guiManager)
    {
        m_iID = GUI_DEFINE.GUI_ITEM_LEVELUP;
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public bool Auto
    {
        get { return m_bAuto; }
        set { m_bAuto = value; }
    }
    /// <summary>
    /// Exposed with a setter so code outside this class can clear the in-flight flag and let the
    /// next auto step proceed.
    /// </summary>
    public bool AutoLevelUping
    {
        get { return m_bAutoLevelUping; }
        set { m_bAutoLevelUping = value; }
    }
    public int AutoLevel
    {
        get { return m_iAutoLevel; }
        set { m_iAutoLevel = value; }
    }
    public bool AutoBuyItem
    {
        get { return m_bAutoBuyItem; }
        set { m_bAutoBuyItem = value; }
    }

    /// <summary>
    /// Does nothing; the UI is built lazily by CreateUI when Show is called.
    /// </summary>
    public override void Initialize()
    {

    }
    public override void Destory()
    {
        base.Destory();
    }
    /// <summary>
    /// Resets every right-side widget and destroys the left-side grid, so each Show rebuilds from
    /// current role data instead of stacking new icons on old ones. It also resets selection,
    /// auto-mode state and counts. It needs the fields that CreateUI caches, so calling it earlier
    /// would throw.
    /// </summary>
    private void Clear()
    {
        m_cItemIcon.spriteName = string.Empty;
        m_cItemIcon.enabled = false;
        m_cItemName.text = string.Empty;
        m_cItemLevel.text = string.Empty;
        m_cNeedItemObj.SetActive(false);
        m_cNeedItemIcon.spriteName = string.Empty;
        m_cNeedItemName.text = string.Empty;
        m_cNeedItemNum.text = string.Empty;
        m_cFightText.SetActive(false);
        m_cFightValue.text = string.Empty;
        m_cFightCompareValue.text = string.Empty;
        m_cINTText.SetActive(false);
        m_cINTValue.text = string.Empty;
        m_cINTCompareValue.text = string.Empty;
        m_cSTRText.SetActive(false);
        m_cSTRValue.text = string.Empty;
        m_cSTRCompareValue.text = string.Empty;
        m_cExtend.enabled = false;
        m_cExtendValue.text = string.Empty;
        m_cExtendCompareValue.text = string.Empty;
        m_cSuccessNum.text = string.Empty;
        // The instances are destroyed before the map and list are cleared; clearing first would
        // lose the only references to them.
        foreach (UnityEngine.GameObject obj in m_mapObjItem.Values)
        {
            UnityEngine.GameObject.Destroy(obj);
        }
        m_mapObjItem.Clear();
        foreach (UnityEngine.GameObject obj in m_lstObjItemPacket)
        {
            UnityEngine.GameObject.Destroy(obj);
        }
        m_lstObjItemPacket.Clear();
        // Ten matches the size of the array that CreateUI allocates.
        for (int i = 0; i < 10; ++i)
        {
            m_vecItemLevelStart[i].enabled = false;
        }

        // Puts the buttons back into the non-auto state that matches m_bAuto = false below.
        m_cAutoLevelUpCancleBtn.SetActiveRecursively(false);
        m_cAutoLevelUpBtn.SetActiveRecursively(true);

        m_lSelectItemID = 0;
        m_bAuto = false;
        m_iAutoLevel = 0;
        m_bAutoBuyItem = false;
        m_bAutoBuyIteming = false;
        m_bAutoLevelUping = false;
        m_iNowNum = 0;
        m_iNeedNum = 0;

        // Scrolls the list back to the top. The roller's y of 137 is the same value the drag
        // handlers compute for offset 0.
        m_cItemParentParent.transform.localPosition = UnityEngine.Vector3.zero;
        m_cItemRoller.transform.localPosition = new UnityEngine.Vector3(m_cItemRoller.transform.localPosition.x,
                                                                        137,
                                                                        m_cItemRoller.transform.localPosition.z);

        if (m_cItemLevelUpEffect != null)
        {
            m_cItemLevelUpEffect.Destory();
            m_cItemLevelUpEffect = null;
        }
    }

    /// <summary>
    /// Enters auto mode toward targetLevel and swaps in the cancel button. It clears
    /// m_bAutoLevelUping so the next Update, once no effect is playing, can immediately take the
    /// first step.
    /// </summary>
    public void AutoLevelUpItem(int targetLevel, bool autoBuy)
    {
        m_cAutoLevelUpCancleBtn.SetActiveRecursively(true);
        m_cAutoLevelUpBtn.SetActiveRecursively(false);

        m_bAuto = true;
        m_bAutoLevelUping = false;
        m_iAutoLevel = targetLevel;
        m_bAutoBuyItem = autoBuy;
    }

    /// <summary>
    /// Replaces any running effect with one built from the UIAtlas on the success prefab and plays
    /// its "idle" animation once. Until it finishes, Update only advances the effect and holds back
    /// the auto-mode steps.
    /// </summary>
    public void OnLevelUpSuccess()
    {
        if (m_cItemLevelUpEffect != null)
        {
            m_cItemLevelUpEffect.Destory();
            m_cItemLevelUpEffect = null;
        }
        m_cItemLevelUpEffect = new TDEffect(m_cGUIObject.transform,
                                            m_cResItemLevelUpSuccess.GetComponent<UIAtlas>());
        m_cItemLevelUpEffect.SetLocalPos(new UnityEngine.Vector3(22.93559f, 113.017f, -20f));
        m_cItemLevelUpEffect.PlayAnimation("idle", Game.Base.TDAnimationMode.Once, 4.0f);
    }
    /// <summary>
    /// Same as OnLevelUpSuccess but uses the failure prefab; only the y position differs slightly.
    /// </summary>
    public void OnLevelUpFailed()
    {
        if (m_cItemLevelUpEffect != null)
        {
            m_cItemLevelUpEffect.Destory();
            m_cItemLevelUpEffect = null;
        }
        m_cItemLevelUpEffect = new TDEffect(m_cGUIObject.transform,
                                            m_cResItemLevelUpFialed.GetComponent<UIAtlas>());
        m_cItemLevelUpEffect.SetLocalPos(new UnityEngine.Vector3(22.93559f, 113.121f, -20f));
        m_cItemLevelUpEffect.PlayAnimation("idle", Game.Base.TDAnimationMode.Once, 4.0f);
    }

    /// <summary>
    /// Builds the panel only on the first call, guarded by the null check. Because of this guard,
    /// each button gets a GUIComponentEvent listener exactly once no matter how often Show runs.
    /// </summary>
    public void CreateUI()
    {
        if (this.m_cGUIObject == null)
        {
            m_cGUIObject = UnityEngine.GameObject.Instantiate(UnityEngine.Resources.Load(RES_MAIN)) as UnityEngine.GameObject;
            UnityEngine.GameObject objAnchor = UnityEngine.GameObject.Find(GUI_ANCHOR);
            m_cGUIObject.transform.parent = objAnchor.transform;
            // Reset after reparenting so the prefab keeps its authored size under the anchor.
            m_cGUIObject.transform.localScale = UnityEngine.Vector3.one;
            // Loaded, not instantiated: these prefabs serve as templates for per-item icons, grid
            // slots and effects.
            m_cResItemIcon = UnityEngine.Resources.Load(RES_ITEM) as UnityEngine.GameObject;
            m_cResItemPacketIcon = UnityEngine.Resources.Load(RES_ITEM_PACK) as UnityEngine.GameObject;
            m_cResItemLevelUpSuccess = UnityEngine.Resources.Load(RES_LEVELUP_SUCCESS_EFFECT) as UnityEngine.GameObject;
            m_cResItemLevelUpFialed = UnityEngine.Resources.Load(RES_LEVELUP_FAILED_EFFECT) as UnityEngine.GameObject;
            m_cCloseBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, CLOSE_BTN_PATH);
            m_cLevelUpBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, LEVEL_UP_BTN_PATH);
            m_cAutoLevelUpBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, AUTO_LEVEL_UP_BTN_PATH);
            m_cAutoLevelUpCancleBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, AUTO_LEVEL_CANCEL_BTN_PATH);
            m_cBuyItem = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, BUY_ITEM);

            //左边
            m_cItemRoller = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, ITEM_ROLLER_PATH);
            m_cItemParentParent = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, ITEM_PARENT_PARENT_PATH);
            m_cItemPacketParent = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, ITEM_PACKET_PARENT_PATH);
            m_cItemParent = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, ITEM_PARENT_PATH);

            //右边
            m_cItemIcon = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cGUIObject, ITEM_ICON_PATH);
            m_cItemName = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, ITEM_NAME_PATH);
            m_cItemLevel = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, ITEM_LEVEL_PATH);
            // Resolves "Dats/LevelStart0" through "Dats/LevelStart9" into slots 0 to 9.
            m_vecItemLevelStart = new UISprite[10];
            for (int i = 0; i < 10; ++i)
            {
                m_vecItemLevelStart[i] = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cGUIObject, ITEM_LEVEL_START_PATH + i.ToString());
            }
            m_cFightText = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, FIGHT_TEXT_PATH);
            m_cFightValue = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, FIGHT_VALUE_PATH);
            m_cFightCompareValue = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, FIGHT_VALUE_COMPARE_PATH);
            m_cSTRText = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, STR_TEXT_PATH);
            m_cSTRValue = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, STR_VALUE_PATH);
            m_cSTRCompareValue = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, STR_VALUE_COMPARE_PATH);
            m_cINTText = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, INT_TEXT_PATH);
            m_cINTValue = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, INT_VALUE_PATH);
            m_cINTCompareValue = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, INT_VALUE_COMPARE_PATH);
            m_cExtend = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, EXTEND_NAME);
            m_cExtendValue = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, EXTEND_VALUE_PATH);
            m_cExtendCompareValue = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, EXTEND_VALUE_COMPARE_PATH);
            m_cSuccessNum = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, ITEM_LEVEL_UP_SUCCESS_RATIO_PATH);
            // The same path is cached twice: as a GameObject to show or hide the whole material
            // display, and as a UISprite to set its image.
            m_cNeedItemObj = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, NEEDITEM_ICON_PATH);
            m_cNeedItemIcon = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cGUIObject, NEEDITEM_ICON_PATH);
            m_cNeedItemName = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, NEEDITEM_NAME);
            m_cNeedItemNum = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, NEEDITEM_NUM);
            // Each button routes clicks to its handler; the handlers check the input type
            // themselves.
            GUIComponentEvent comp = m_cCloseBtn.AddComponent<GUIComponentEvent>();
			comp.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(OnClose));
            comp = m_cLevelUpBtn.AddComponent<GUIComponentEvent>();
			comp.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(OnLevelUp));
            comp = m_cAutoLevelUpBtn.AddComponent<GUIComponentEvent>();
			comp.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(OnAutoLevelUp));
            comp = m_cAutoLevelUpCancleBtn.AddComponent<GUIComponentEvent>();
			comp.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(OnAutoLevelUpCancel));
            comp = m_cBuyItem.AddComponent<GUIComponentEvent>();
			comp.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(OnBuyItem));
        }
    }
    /// <summary>
    /// Rebuilds the grid on every show: create widgets if needed, clear, collect items, sort, place
    /// icons and slots, pad to four rows, then move the panel back on screen.
    /// </summary>
    public override void Show()
    {
        CreateUI();

        Clear();
        // Inventory equipment gets HeroID 0, so a stale hero ID from an earlier show doesn't label
        // an unequipped item.
        System.Collections.Generic.List<ItemBase> lstItem = Role.ROLE.GetItemProperty().GetEquipItem();
        for (int i = 0; i < lstItem.Count; ++i)
        {
            lstItem[i].HeroID = 0;
        }
        // Equipped items are tagged with their hero's Id and appended to the same list; empty
        // equipment slots (null) are skipped.
        foreach (Hero hero in Role.ROLE.GetHeroProperty().GetHeros())
        {
            for (int i = 0; i < hero.GetAllEquItem().Length; ++i)
            {
                if (hero.GetAllEquItem()[i] == null) continue;
                hero.GetAllEquItem()[i].HeroID = hero.Id;
                lstItem.Add(hero.GetAllEquItem()[i]);
            }
        }

        // Uses OnCompareItem, so higher table IDs come first and, within one table ID, higher star
        // levels come first.
        lstItem.Sort(OnCompareItem);

        int iLastY = -1;
        for (int i = 0; i < lstItem.Count; ++i)
        {
            ItemBase item = lstItem[i];
            UnityEngine.GameObject objItem = UnityEngine.GameObject.Instantiate(m_cResItemIcon) as UnityEngine.GameObject;
            objItem.name = "Item_" + item.TableID.ToString();  
            GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(objItem, ITEM_OBJECT_ICON).spriteName = item.Img;
            // If GetHero returns null, the name label is cleared; otherwise it shows the hero's
            // quality colour prefix followed by the name.
            Hero hero = Role.ROLE.GetHeroProperty().GetHero(item.HeroID);
            if (hero != null)
            {
                GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(objItem, ITEM_OBJECT_HERONAME).text = hero.GetHeroQualityColor() + hero.Name;
            }
            else
            {
                GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(objItem, ITEM_OBJECT_HERONAME).text = string.Empty;
            }
            GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(objItem, ITEM_OBJECT_SELECT).enabled = false;
            objItem.transform.parent = m_cItemParent.transform;
            objItem.transform.localScale = UnityEngine.Vector3.one;
            UnityEngine.Object.Destroy(objItem.GetComponent<UIPanel>());
            // Item IDs must be unique across inventory and hero equipment, since Dictionary.Add
            // throws on a duplicate key.
            m_mapObjItem.Add(item.ID, objItem);

            // Three columns. For example, i = 4 gives column 1, row 1, so the icon goes to (76,
            // -76, 0).
            int iTmpX = i % 3;
            int iTmpY = i / 3;
            UnityEngine.Vector3 vecPos = ITEM_VECTOR_X * iTmpX + ITEM_VECTOR_Y * iTmpY;
            objItem.transform.localPosition = vecPos;
            GUIComponentEvent comp = null;
            comp = objItem.AddComponent<GUIComponentEvent>();
			// The item ID is passed as a boxed long; OnItem casts arg[0] back to long.
			comp.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(OnItem), new object[] { item.ID });

            // The first item of each new row also creates that row's three background slots, so
            // the slot count is three times the number of rows used. Seven items, for example, use
            // rows 0 to 2 and get 9 slots.
            if (iLastY != iTmpY)
            {
                iLastY = iTmpY;
                for (int j = 0; j < 3; ++j)
                {
                    UnityEngine.GameObject objItemPacket = UnityEngine.GameObject.Instantiate(m_cResItemPacketIcon) as UnityEngine.GameObject;
                    objItemPacket.transform.parent = m_cItemPacketParent.transform;
                    // Slots are scaled to 66 (the pitch minus 10), leaving a gap between
                    // neighbours.
                    objItemPacket.transform.localScale = new UnityEngine.Vector3(ITEM_PACKET_WIDE - 10, ITEM_PACKET_WIDE - 10, 1);
                    m_lstObjItemPacket.Add(objItemPacket);
                    // The row offset uses ITEM_VECTOR_Y, which has the same 76 pitch, so slots
                    // line up with the icons above them.
                    vecPos = ITEM_PACKET_VECTOR_X * j + ITEM_VECTOR_Y * iTmpY;
                    objItemPacket.transform.localPosition = vecPos;
                    comp = objItemPacket.AddComponent<GUIComponentEvent>();
					comp.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(OnItemPacket));
                }
            }
        }
        // Pads the background to at least four rows (12 slots). iStart is the number of rows
        // already built, rounded up: 9 slots gives iStart 3, so one row is added; no items gives
        // iStart 0, so rows 0 to 3 are created.
        if (m_lstObjItemPacket.Count < 12)
        {
            int iStart = 0;
            if (m_lstObjItemPacket.Count > 0)
            {
                if (m_lstObjItemPacket.Count % 3 == 0)
                {
                    iStart = m_lstObjItemPacket.Count / 3;
                }
                else
                {
                    iStart = m_lstObjItemPacket.Count / 3 + 1;
                }
            }
            for (int i = iStart; i < 4; ++i)
            {
                for (int j = 0; j < 3; ++j)
                {
                    UnityEngine.GameObject objItemPacket = UnityEngine.GameObject.Instantiate(m_cResItemPacketIcon) as UnityEngine.GameObject;
                    objItemPacket.transform.parent = m_cItemPacketParent.transform;
                    objItemPacket.transform.localScale = new UnityEngine.Vector3(ITEM_PACKET_WIDE - 10, ITEM_PACKET_WIDE - 10, 1);
                    m_lstObjItemPacket.Add(objItemPacket);
                    UnityEngine.Vector3 vecPos = ITEM_PACKET_VECTOR_X * j + ITEM_VECTOR_Y * i;
                    objItemPacket.transform.localPosition = vecPos;
                    GUIComponentEvent comp = objItemPacket.AddComponent<GUIComponentEvent>();
					comp.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(OnItemPacket));
                }
            }
        }
        // Undoes the far-off offset that Hiden applies.
        this.SetLocalPos(0, 0);
        // Runs the guide check before base.Show completes the showing.
        this.CheckGuide();
        base.Show();
    }

    /// <summary>
    /// Comparison for List.Sort, ordering descending by TableID and then descending by StarLevel.
    /// Ties return 0. For example, table ID 5 sorts before 3, and with equal table IDs star 4 sorts
    /// before star 2.
    /// </summary>
    int OnCompareItem(ItemBase item1, ItemBase item2)
    {
        int ret = 0;
        if (item1.TableID > item2.TableID)
        {
            ret = -1;
        }
        else if (item1.TableID < item2.TableID)
        {
            ret = 1;
        }
        else if (item1.StarLevel > item2.StarLevel)
        {
            ret = -1;
        }
        else if (item1.StarLevel < item2.StarLevel)
        {
            ret = 1;
        }
        return ret;
    }

    /// <summary>
    /// Stops auto mode and moves the panel to a large offset instead of deactivating it; Show puts
    /// it back at (0, 0).
    /// </summary>
    public override void Hiden()
    {
        this.m_bAuto = false;
        this.SetLocalPos(UnityEngine.Vector3.one * 16777215f);

        base.Hiden();
    }
    /// <summary>
    /// Runs the per-frame auto-upgrade state machine. When the panel is hidden, it returns false
    /// without touching any state.
    /// </summary>
    public override bool Update()
    {
        if (IsShow() == false)
        {
            return false;
        }

        // While an effect is playing, only the effect advances. The count refresh and every auto
        // step wait until the animation ends.
        if (m_cItemLevelUpEffect != null &&
            m_cItemLevelUpEffect.IsPlay())
        {
            m_cItemLevelUpEffect.Update();
        }
        else
        {
            // Refreshes the owned count every frame, so purchases made through the shop appear in
            // the label and in the auto checks below.
            if (m_iNeedItemTableID != 0)
            {
                ItemTable itemTable = Game.Base.Singleton<ItemTableManager>.GetInstance().GetItem(m_iNeedItemTableID);
                m_iNowNum = Role.ROLE.GetItemProperty().GetItemNum(itemTable.ID);
                m_cNeedItemNum.text = m_iNowNum.ToString() + " / " + m_iNeedNum.ToString();
            }
            // Reached when the effect has finished playing; it is released here so the next frame
            // takes the refresh path.
            if (m_cItemLevelUpEffect != null)
            {
                m_cItemLevelUpEffect.Destory();
                m_cItemLevelUpEffect = null;
            }
            // An auto step runs only when no upgrade request is still outstanding.
            if (m_bAuto &&
                !m_bAutoLevelUping)
            {
                // Looks in the inventory first, then in each hero's equipment, the same search
                // that UpdateSelectItem uses.
                ItemBase itemBase = Role.ROLE.GetItemProperty().GetItemById(m_lSelectItemID);
                if (itemBase == null)
                {
                    foreach (Hero h in Role.ROLE.GetHeroProperty().GetHeros())
                    {
                        //装备
                        itemBase = h.GetEquipItemByID(m_lSelectItemID);
                        if (itemBase != null)
                        {
                            break;
                        }
                    }
                }
                // Target reached: shows a message, swaps the buttons back, and leaves auto mode.
                if (itemBase.StarLevel >= m_iAutoLevel)
                {
                    m_cGUIMgr.GetMessage().ShowMessageYes("自动强化结束");
                    m_cAutoLevelUpCancleBtn.SetActiveRecursively(false);
                    m_cAutoLevelUpBtn.SetActiveRecursively(true);
                    m_bAuto = false;
                }
                else
                {
                    //检测需求物品是否充足
                    if (m_iNowNum >= m_iNeedNum)
                    {
                        // Marks the request as in flight before sending, so later frames don't
                        // send again; then shows the loading screen and returns early.
                        m_bAutoLevelUping = true;
                        m_bAutoBuyIteming = false;
                        Game.Base.Singleton<SendAgent>.GetInstance().ReqItemLevelUp(m_lSelectItemID);
                        m_cGUIMgr.GetGUILoading().Show();
                        return base.Update();
                    }

                    // The count is short here. With auto-buy on, this branch buys material;
                    // otherwise auto mode ends below.
                    if (m_bAutoBuyItem)
                    {
                        if (!m_bAutoBuyIteming)
                        { 
                            //购买物品
                            if (Game.Base.Singleton<ItemTableManager>.GetInstance().GetShop(m_iNeedItemTableID).RMB * m_iNeedNum > Role.ROLE.GetBaseProperty().Gold)
                            {
                                // Reached when the shop RMB price multiplied by m_iNeedNum exceeds
                                // the role's Gold; auto mode stops and the buttons revert.
                                m_cGUIMgr.GetMessage().ShowMessageYes("您的元宝不足，请充值.");
                                m_cAutoLevelUpCancleBtn.SetActiveRecursively(false);
                                m_cAutoLevelUpBtn.SetActiveRecursively(true);
                                m_bAuto = false;
                            }
                            else
                            {
                                // Buys only the shortfall. For example, needing 5 while owning 2
                                // requests 3.
                                Game.Base.Singleton<SendAgent>.GetInstance().ReqShopBuy(m_iNeedItemTableID, m_iNeedNum - m_iNowNum, false);
                                // Later frames take the polling branch instead of sending another
                                // purchase.
                                m_bAutoBuyIteming = true;
                            }
                        }
                        else
                        {
                            // Once the purchased material arrives and the count reaches the need,
                            // the flag clears; on a later frame the count check above passes and
                            // the upgrade is sent.
                            m_iNowNum = Role.ROLE.GetItemProperty().GetItemNum(m_iNeedItemTableID);
                            if (m_iNowNum >= m_iNeedNum)
                            {
                                m_bAutoBuyIteming = false;
                            }
                        }
                    }
                    else
                    {
                        // No auto-buy and not enough material: auto mode stops with a message and
                        // the buttons revert.
                        m_cGUIMgr.GetMessage().ShowMessageYes("强化石不足");
                        this.m_bAuto = false;
                        m_cAutoLevelUpCancleBtn.SetActiveRecursively(false);
                        m_cAutoLevelUpBtn.SetActiveRecursively(true);
                    }
                }
            }
        }
        // Every path that doesn't send an upgrade request ends here.
        return base.Update();
    }

    /// <summary>
    /// Fills the right side for one item and caches the material need that Update, OnLevelUp and
    /// OnBuyItem read. It looks the item up in the inventory and then in hero equipment; items with
    /// EquipPos 0 or less are ignored.
    /// </summary>
    public void UpdateSelectItem(long itemID)
    {
        ItemBase item = Role.ROLE.GetItemProperty().GetItemById(itemID);
        if (item == null)
        {
            foreach (Hero h in Role.ROLE.GetHeroProperty().GetHeros())
            {
                //装备
                item = h.GetEquipItemByID(itemID);
                if (item != null)
                {
                    break;
                }
            }
        }

        // Returns before any widget or need field changes, so the panel keeps showing the previous
        // selection's data.
        if (item.EquipPos <= 0)
        {
            return;
        }
        // Each of the ten sprites covers two levels. For StarLevel 3 the loop gives sprite 0
        // "Star", sprite 1 "Star2_hei", and sprites 2 to 9 "Star_hei". While j is below StarLevel
        // it equals i; once j reaches an odd StarLevel it takes one extra step, and then each
        // remaining i writes "Star_hei" at i/2.
        for (int i = 0; i < 10; ++i)
        {
            m_vecItemLevelStart[i].enabled = true;
        }
        for (int i = 0, j = 0; i < 20; ++i)
        {
            if (j < item.StarLevel)
            {
                if (j % 2 == 1)
                {
                    m_vecItemLevelStart[j / 2].spriteName = "Star";
                }
                else
                {
                    m_vecItemLevelStart[j / 2].spriteName = "Star2_hei";
                }
                ++j;
            }
            else
            {
                if (j % 2 == 1)
                {
                    ++j;
                }
                else
                {
                    m_vecItemLevelStart[i / 2].spriteName = "Star_hei";
                }
            }
        }
        m_cFightText.SetActive(true);
        m_cINTText.SetActive(true);
        m_cSTRText.SetActive(true);
        m_cExtend.enabled = true;
        m_cItemIcon.enabled = true;

        m_cItemIcon.spriteName = item.Img;
        m_cItemName.text = item.Name;
        m_cItemLevel.text = "等级 " + item.Level;
        // Rows are keyed by star level, so StarLevel + 1 describes the next upgrade. A null result
        // means there is no next level.
        ItemLevelUpTable levelUpTable = Game.Base.Singleton<ItemTableManager>.GetInstance().GetItemLevelUpTable(item.StarLevel + 1);
        ItemLevelUpTable levelUpNowTable = Game.Base.Singleton<ItemTableManager>.GetInstance().GetItemLevelUpTable(item.StarLevel);
        // With no next level, the need fields become 0. Update then skips its refresh, OnBuyItem
        // refuses to open the shop, and the next-value and success labels are blanked.
        if (levelUpTable == null)
        {
            m_iNeedItemTableID = 0;
            m_iNeedNum = 0;
            m_iNowNum = 0;

            m_cINTCompareValue.text = string.Empty;
            m_cSTRCompareValue.text = string.Empty;
            m_cFightCompareValue.text = string.Empty;
            m_cNeedItemObj.SetActive(false);
            m_cNeedItemIcon.spriteName = string.Empty;
            m_cNeedItemName.text = string.Empty;
            m_cNeedItemNum.text = string.Empty;
            if (item.IDamageOffset > 0)
            {
                m_cExtendCompareValue.text = string.Empty;
            }
            else if (item.IHpOffset > 0)
            {
                m_cExtendCompareValue.text = string.Empty;
            }
            m_cSuccessNum.text = string.Empty;
        }
        else
        {
            // Both arrays are indexed by EquipPos - 1, so EquipPos 1 reads index 0. EquipPos must
            // therefore be within the length of each array.
            m_iNeedItemTableID = levelUpTable.NeedItem[item.EquipPos - 1];
            int iNeedNum = levelUpTable.NeedItemNum[item.EquipPos - 1];
            m_iNeedNum = iNeedNum;
            //物品显示
            ItemTable itemTable = Game.Base.Singleton<ItemTableManager>.GetInstance().GetItem(m_iNeedItemTableID);
            m_cNeedItemObj.SetActive(true);
            m_cNeedItemIcon.spriteName = itemTable.Img;
            m_cNeedItemName.text = itemTable.Name;
            // Seeds m_iNowNum right away so OnLevelUp can compare counts before the next Update
            // refreshes them.
            int iHaveNum = Role.ROLE.GetItemProperty().GetItemNum(itemTable.ID);
            m_iNowNum = iHaveNum;
            m_cNeedItemNum.text = iHaveNum.ToString() + " / " + iNeedNum.ToString();
            //数值
            if (item.IDamageOffset > 0)
            {
                // Damage offset takes priority over HP offset, so an item with both shows only the
                // damage preview.
                m_cExtendCompareValue.text = "(->" + GameLogicManager.GetItemLevelUpValueDamage(item.IDamageOffset, item.StarLevel + 1).ToString() + ")";
            }
            else if (item.IHpOffset > 0)
            {
                m_cExtendCompareValue.text = "(->" + GameLogicManager.GetItemLevelUpValueHp(item.IHpOffset, item.StarLevel + 1).ToString() + ")";
            }
            // "(->N)" previews each stat at the next star level beside its current value.
            m_cINTCompareValue.text = "(->" + GameLogicManager.GetItemLevelUpValueINT(item.Intelligence, item.StarLevel + 1).ToString() + ")";
            m_cSTRCompareValue.text = "(->" + GameLogicManager.GetItemLevelUpValueSTR(item.Strength, item.StarLevel + 1).ToString() + ")";
            m_cFightCompareValue.text = "(->" + GameLogicManager.CalcEquipScore(item, item.StarLevel + 1).ToString() + ")";
            //成功率
            m_cSuccessNum.text = levelUpTable.SuccessRatio.ToString() + "%";
        }
        // Current values use the present StarLevel; CalcEquipScore is called without a level
        // argument here.
        m_cINTValue.text = GameLogicManager.GetItemLevelUpValueINT(item.Intelligence, item.StarLevel).ToString();
        m_cSTRValue.text = GameLogicManager.GetItemLevelUpValueSTR(item.Strength, item.StarLevel).ToString();
        m_cFightValue.text = GameLogicManager.CalcEquipScore(item).ToString();
        if (item.IDamageOffset > 0)
        {
            // The extend label's name and value follow the same damage-before-HP priority as the
            // preview above.
            m_cExtend.text = "部队伤害";
            m_cExtendValue.text = GameLogicManager.GetItemLevelUpValueDamage(item.IDamageOffset, item.StarLevel).ToString();
        }
        else if (item.IHpOffset > 0)
        {
            m_cExtend.text = "部队生命";
            m_cExtendValue.text = GameLogicManager.GetItemLevelUpValueHp(item.IHpOffset, item.StarLevel).ToString();
        }
    }

    /// <summary>
    /// A click selects an item and a drag scrolls the list. Both are ignored during auto mode, so
    /// the selection can't change mid-run.
    /// </summary>
    void OnItem(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if (m_bAuto)
            {
                return ;
            }
            // Clears the old highlight through m_mapObjItem before switching to the newly clicked
            // item.
            if (m_lSelectItemID > 0)
            {
                GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_mapObjItem[m_lSelectItemID], ITEM_OBJECT_SELECT).enabled = false;
            }
            // The boxed ItemBase.ID attached as an argument in Show.
            m_lSelectItemID = (long)arg[0];
            GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_mapObjItem[m_lSelectItemID], ITEM_OBJECT_SELECT).enabled = true;
            UpdateSelectItem(m_lSelectItemID);
        }
        else if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
        {
            if (m_bAuto)
            {
                return ;
            }

                
            // The drag delta is added to the container's y, clamped between 0 (top) and max.
            float y = info.m_vecDelta.y + m_cItemParentParent.transform.localPosition.y;
            if (y < 0)
            {
                y = 0;
            }
            // max = (rows - 4) * 76, using integer division for rows. For example, 18 slots means
            // 6 rows and max 152; 12 slots or fewer gives 0, so there is no scrolling.
            float max = (m_lstObjItemPacket.Count/3 - 4)*ITEM_WIDE;
            if (max < 0)
            {
                max = 0;
            }
            if (y > max)
            {
                y = max;
            }
            m_cItemParentParent.transform.localPosition = new UnityEngine.Vector3(m_cItemParentParent.transform.localPosition.x,
                                                                                  y,
                                                                                  m_cItemParentParent.transform.localPosition.z);
            float speed = 137;
            if (max > 0)
            {
                // Maps the offset linearly from 137 at the top to -137 at the bottom. For example,
                // y = 76 with max = 152 gives 137 - 137 = 0.
                speed = 137 - 274 * y / max;
            }
            m_cItemRoller.transform.localPosition = new UnityEngine.Vector3(m_cItemRoller.transform.localPosition.x,
                                                                            speed,
                                                                            m_cItemRoller.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Same drag scrolling as OnItem, so empty background slots also scroll the list. It has no
    /// auto-mode check and ignores clicks.
    /// </summary>
    void OnItemPacket(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
        }
        else if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
        {
            float y = info.m_vecDelta.y + m_cItemParentParent.transform.localPosition.y;
            if (y < 0)
            {
                y = 0;
            }
            float max = (m_lstObjItemPacket.Count / 3 - 4) * ITEM_WIDE;
            if (max < 0)
            {
                max = 0;
            }
            if (y > max)
            {
                y = max;
            }
            m_cItemParentParent.transform.localPosition = new UnityEngine.Vector3(m_cItemParentParent.transform.localPosition.x,
                                                                                  y,
                                                                                  m_cItemParentParent.transform.localPosition.z);
            float speed = 137;
            if (max > 0)
            {
                speed = 137 - 274 * y / max;
            }
            m_cItemRoller.transform.localPosition = new UnityEngine.Vector3(m_cItemRoller.transform.localPosition.x,
                                                                            speed,
                                                                            m_cItemRoller.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Stops auto mode, then hides the panel; Hiden also clears m_bAuto.
    /// </summary>
    void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_bAuto = false;
            this.Hiden();
        }
    }

    /// <summary>
    /// Sends one manual upgrade attempt for the selected item. It ends auto mode first, checks the
    /// cached counts, and refuses at star level 20.
    /// </summary>
    void OnLevelUp(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if (m_lSelectItemID <= 0)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("请选择需要加强的装备");
                return;
            }
            m_bAuto = false;
            //检测需求物品是否充足
            if (m_iNowNum >= m_iNeedNum)
            {
                ItemBase itemBase = Role.ROLE.GetItemProperty().GetItemById(m_lSelectItemID);
                if (itemBase == null)
                {
                    foreach (Hero h in Role.ROLE.GetHeroProperty().GetHeros())
                    {
                        //装备
                        itemBase = h.GetEquipItemByID(m_lSelectItemID);
                        if (itemBase != null)
                        {
                            break;
                        }
                    }
                }
                // Twenty is the highest star level the ten two-level sprites can show.
                if (itemBase.StarLevel >= 20)
                {
                    m_cGUIMgr.GetMessage().ShowMessageYes("您已强化到最高等级");
                    return;
                }

                // Does not wait for the result; it only sends the request and shows the loading
                // screen.
                Game.Base.Singleton<SendAgent>.GetInstance().ReqItemLevelUp(m_lSelectItemID);
                m_cGUIMgr.GetGUILoading().Show();
            }
            else
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("强化石不足");
            }
        }
    }
    /// <summary>
    /// Opens the auto-upgrade dialog with the next star level as its starting value. Auto mode
    /// itself begins only when AutoLevelUpItem is called.
    /// </summary>
    void OnAutoLevelUp(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if (m_lSelectItemID <= 0)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("请选择需要加强的装备");
                return;
            }
            GUIItemAutoLevelUp itemAutoLevelUp = m_cGUIMgr.GetGUIItemAutoLevel();
            ItemBase itemBase = Role.ROLE.GetItemProperty().GetItemById(m_lSelectItemID);
            if (itemBase == null)
            {
                foreach (Hero h in Role.ROLE.GetHeroProperty().GetHeros())
                {
                    //装备
                    itemBase = h.GetEquipItemByID(m_lSelectItemID);
                    if (itemBase != null)
                    {
                        break;
                    }
                }
            }
            if (itemBase.StarLevel >= 20)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("您的装备已到达顶级");
                return;
            }
            itemAutoLevelUp.m_iNowStarLevel = itemBase.StarLevel + 1;
            itemAutoLevelUp.Show();
        }
    }
    /// <summary>
    /// Reverts the buttons and clears m_bAuto, so Update takes no further steps; m_bAutoLevelUping
    /// is left unchanged.
    /// </summary>
    void OnAutoLevelUpCancel(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cAutoLevelUpCancleBtn.SetActiveRecursively(false);
            m_cAutoLevelUpBtn.SetActiveRecursively(true);
            m_bAuto = false;
        }
    }

    /// <summary>
    /// Needs a required material (non-zero table ID). It sends a price request for that material,
    /// then opens the shop dialog and sets the dialog to that table ID.
    /// </summary>
    void OnBuyItem(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if (this.m_iNeedItemTableID == 0)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("无购买道具");
                return;
            }
            Game.Base.Singleton<SendAgent>.GetInstance().ReqItemPrice(m_iNeedItemTableID);
            int itemID = m_iNeedItemTableID;
            GUIShopBuy shopBuy = m_cGUIMgr.GetGUIShopBuy();
            shopBuy.Show();
            shopBuy.SetBuyItemTableID(itemID);
        }
    }
    /// <summary>
    /// Starts the guide through GUIGuideManager whenever the base check returns true, and passes
    /// that result on.
    /// </summary>
    public override bool CheckGuide()
    {
        bool bInBird = base.CheckGuide();
        if (bInBird)
        {
            Game.Base.Singleton<GUIGuideManager>.GetInstance().StartGuide();
        }
        return bInBird;
    }
}
