/*
 * Drives an equipment star-level transfer panel. The player picks a source item and a target item
 * from a scrolling three-column grid that holds the bag's equipment items and every item worn by a
 * hero. The panel previews the target's stats at the source's star level, and the OK button sends
 * both item ids after checking the pair. CreateUI must run before any other member, because it
 * loads the prefab and caches every widget; Show then calls Clear and rebuilds the grid. Selection
 * state lives in m_lSrcItem, m_lTarItem and m_lSelectItemID, where 0 means nothing is chosen, and
 * the click handlers, SelectSrcItem, SelectTarItem and UpdateItem read those fields and redraw
 * both detail panels from them. Items are always resolved by id, first in the bag and then on each
 * hero in turn.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Base;

public class GUIItemExtend : GUIBase
{
	/// <summary>
	/// Resource paths loaded with Resources.Load in CreateUI: the panel prefab, one grid cell, and
	/// one empty background slot.
	/// </summary>
	private const string RES_MAIN                       = "GUIItemLevelUp/GUIItemExtend";
    private const string RES_ITEM                       = "GUIItemLevelUp/ItemIcon";
    private const string RES_ITEM_PACKET                = "GUIItemLevelUp/ItemPacketIcon";

    /// <summary>
    /// Side length in pixels of one grid cell. Item positions step by this amount, background slots
    /// are scaled to it minus 9, and the scroll range is counted in multiples of it.
    /// </summary>
    private const int ITEM_PACKET_WIDE                  = 75;

	/// <summary>
	/// Scene object the panel is parented to; the paths that follow are child paths inside the
	/// panel prefab, resolved through GUI_FINDATION.
	/// </summary>
	private const string GUI_ROOT                       = "ROOT/Anchor_Center";
    private const string CLOSE_BTN_PATH                 = "Buttons/Close";
    private const string OK_BTN_PATH                    = "Buttons/JiCheng_Button";
    private const string ITEM_ROLLER                    = "Slider/roller";
    private const string ITEM_PARENT_ROOT               = "Parent/Parent";
    private const string ITEM_PACKET_PARENT             = "Parent/Parent/ItemPacketParent";
    private const string ITEM_PARENT                    = "Parent/Parent/ItemParent";
    /// <summary>
    /// Child names inside each cloned grid cell: the item sprite, the highlight sprite that OnItem
    /// toggles, and the wearer's name label.
    /// </summary>
    private const string ITEM_OBJECT_ICON               = "ItemIcon";
    private const string ITEM_OBJECT_SELECT             = "select";
    private const string ITEM_OBJECT_HERONAME           = "HeroName";
    /// <summary>
    /// Source panel widgets; the ItemIcon path is fetched both as a GameObject (the click target
    /// that is shown or hidden) and as a UISprite (whose sprite name is the item image).
    /// </summary>
    private const string SRC_ITEM_NAME_PATH             = "Dats/ItemNameText";
    private const string SRC_ITEM_ICON_PATH             = "Dats/ItemIcon";
    private const string SRC_ITEM_INT_TEXT_PATH         = "Dats/INTText";
    private const string SRC_ITEM_INT_PATH              = "Dats/INTValue";
    private const string SRC_ITEM_STR_TEXT_PATH         = "Dats/STRText";
    private const string SRC_ITEM_STR_PATH              = "Dats/STRValue";
    private const string SRC_ITEM_FIGHT_TEXT_PATH       = "Dats/FightText";
    private const string SRC_ITEM_FIGHT_PATH            = "Dats/FightValue";
    private const string SRC_ITEM_EXTEND_TEXT_PATH      = "Dats/ExtendText";
    private const string SRC_ITEM_EXTEND_PATH           = "Dats/ExtendValue";
    private const string SRC_ITEM_STAR_PATH             = "Dats/Star";
    /// <summary>
    /// Target panel widgets; the extra Compare labels hold the "(+n)" gain that appears only when
    /// the chosen pair is valid.
    /// </summary>
    private const string TAR_ITEM_NAME_PATH             = "Dats/TargetItemNameText";
    private const string TAR_ITEM_ICON_PATH             = "Dats/TargetItemIcon";
    private const string TAR_ITEM_INT_TEXT_PATH         = "Dats/TargetINTText";
    private const string TAR_ITEM_INT_PATH              = "Dats/TargetINTValue";
    private const string TAR_ITEM_INT_COMPARE_PATH      = "Dats/TargetCompareINTValue";
    private const string TAR_ITEM_STR_TEXT_PATH         = "Dats/TargetSTRText";
    private const string TAR_ITEM_STR_PATH              = "Dats/TargetSTRValue";
    private const string TAR_ITEM_STR_COMPARE_PATH      = "Dats/TargetCompareSTRValue";
    private const string TAR_ITEM_FIGHT_TEXT_PATH       = "Dats/TargetFightText";
    private const string TAR_ITEM_FIGHT_PATH            = "Dats/TargetFightValue";
    private const string TAR_ITEM_FIGHT_COMPARE_PATH    = "Dats/TargetCompareFightValue";
    private const string TAR_ITEM_EXTEND_TEXT_PATH      = "Dats/TargetExtendText";
    private const string TAR_ITEM_EXTEND_PATH           = "Dats/TargetExtendValue";
    private const string TAR_ITEM_EXTEND_COMPARE_PATH   = "Dats/TargetCompareExtendValue";
    private const string TAR_ITEM_STAR_PATH             = "Dats/TargetStar";
    private const string ERROR_TEXT                     = "Dats/ErrorText";

    /// <summary>
    /// One cell step to the right; the column index times this gives the x offset, so column 2 sits
    /// at x = 150.
    /// </summary>
    private Vector3 ITEM_VECTOR_X = new Vector3(ITEM_PACKET_WIDE, 0, 0);
    /// <summary>
    /// One cell step downward (negative y), so row 3 sits at y = -225 inside the grid parent.
    /// </summary>
    private Vector3 ITEM_VECTOR_Y = new Vector3(0, -1*(ITEM_PACKET_WIDE), 0);

    /// <summary>
    /// Grid cell objects keyed by item ID. OnItem looks up the clicked cell and the previously
    /// highlighted cell here, so each ID in the list that Show builds must be unique or
    /// Dictionary.Add throws.
    /// </summary>
    Dictionary<long, GameObject> m_mapItem = new Dictionary<long, GameObject>();
    /// <summary>
    /// Empty-slot backgrounds drawn behind the grid, three per row; the drag handlers set the
    /// scroll range from this count, not from the item count.
    /// </summary>
    List<GameObject>       m_lstItemPacket = new List<GameObject>();

	GameObject              m_cResItem;	
    GameObject              m_cResItemPack;
    /// <summary>
    /// Scroll bar knob whose y mirrors the grid's scroll position, from 137 at the top to -137 at
    /// the bottom.
    /// </summary>
    GameObject              m_cItemRoller;
    /// <summary>
    /// Common parent of the cells and the backgrounds; dragging moves this object, so both layers
    /// scroll together.
    /// </summary>
    GameObject              m_cItemParentRoot;
    GameObject              m_cItemParent;
    GameObject              m_cItemPacketParent;
    /// <summary>
    /// Icon objects of the two panels; they are also the click targets that clear a selection.
    /// </summary>
    GameObject              m_cSrcItemObj;
    GameObject              m_cTarItemObj;
    GameObject				m_cCloseBtn;
    GameObject              m_cOKBtn;

    /// <summary>
    /// Source panel texts: the *Text GameObjects are captions toggled with SetActive, while the
    /// Extend caption is a UILabel toggled with enabled, and its text switches between the damage
    /// caption and the HP caption.
    /// </summary>
    UILabel                 m_cSrcItemName;
    UISprite                m_cSrcItemIcon;
    GameObject              m_cSrcItemINTText;
    UILabel                 m_cSrcItemINT;
    GameObject              m_cSrcItemSTRText;
    UILabel                 m_cSrcItemSTR;
    GameObject              m_cSrcItemFightText;
    UILabel                 m_cSrcItemFight;
    UILabel                 m_cSrcItemExtend;
    UILabel                 m_cSrcItemExtendText;
    /// <summary>
    /// Ten star sprites per panel, each covering two star levels (see the fill loop in
    /// SelectSrcItem).
    /// </summary>
    UISprite[]              m_vecSrcItemStar;

    UILabel                 m_cTarItemName;
    UISprite                m_cTarItemIcon;
    GameObject              m_cTarItemINTText;
    UILabel                 m_cTarItemINT;
    UILabel                 m_cTarItemINTCompare;
    GameObject              m_cTarItemSTRText;
    UILabel                 m_cTarItemSTR;
    UILabel                 m_cTarItemSTRCompare;
    GameObject              m_cTarItemFightText;
    UILabel                 m_cTarItemFight;
    UILabel                 m_cTarItemFightCompare;
    UILabel                 m_cTarItemExtendText;
    UILabel                 m_cTarItemExtend;
    UILabel                 m_cTarItemExtendCompare;
    UISprite[]              m_vecTarItemStar;
    /// <summary>
    /// Shown when the chosen pair cannot be combined (the source star level is not above the
    /// target's, or the EquipPos values differ), hidden otherwise.
    /// </summary>
    UILabel                 m_cErrorText;

    /// <summary>
    /// Item ID of the chosen source item, 0 when none is chosen; every check compares with &gt; 0
    /// or &lt;= 0, so item IDs are treated as positive.
    /// </summary>
    long                    m_lSrcItem;
    /// <summary>
    /// Item ID of the chosen target item, 0 when none is chosen.
    /// </summary>
    long                    m_lTarItem;
    /// <summary>
    /// ID of the grid cell whose select sprite is lit, 0 when none; only OnItem sets it, and Clear
    /// resets it.
    /// </summary>
    long                    m_lSelectItemID;

    /// <summary>
    /// Registers the panel under its GUI id on the panel layer; no widgets exist until CreateUI
    /// runs.
    /// </summary>
    public GUIItemExtend(GUIManager guiManager) : base(guiManager)
    {
        m_iID = GUI_DEFINE.GUI_ITEM_EXTEND;
        m_eLayer = GUILAYER.GUI_PANEL;
    }
    // 清除
    void Clear()
    {
        // Destroys every grid cell and background slot built by the last Show, then empties both
        // detail panels and zeroes all three ids. It dereferences the cached widgets, so CreateUI
        // must have run first.
        foreach(GameObject obj in m_mapItem.Values)
        {
            GameObject.Destroy(obj);
        }
        m_mapItem.Clear();
        foreach (GameObject obj in m_lstItemPacket)
        {
            GameObject.Destroy(obj);
        }
        m_lstItemPacket.Clear();
        // Source and then target widgets are emptied and their captions hidden; the icon objects
        // themselves are not deactivated here, only their sprite names are cleared.
        m_cSrcItemName.text = string.Empty;
        m_cSrcItemIcon.spriteName = string.Empty;
        m_cSrcItemINTText.SetActive(false);
        m_cSrcItemINT.text = string.Empty;
        m_cSrcItemSTRText.SetActive(false);
        m_cSrcItemSTR.text = string.Empty;
        m_cSrcItemFightText.SetActive(false);
        m_cSrcItemFight.text = string.Empty;
        m_cSrcItemExtendText.enabled = false;
        m_cSrcItemExtend.text = string.Empty;
        for (int i = 0; i < m_vecSrcItemStar.Length; i++)
        {
            m_vecSrcItemStar[i].enabled = false;
        }
        m_cTarItemName.text = string.Empty;
        m_cTarItemIcon.spriteName = string.Empty;
        m_cTarItemINTText.SetActive(false);
        m_cTarItemINT.text = string.Empty;
        m_cTarItemINTCompare.text = string.Empty;
        m_cTarItemSTRText.SetActive(false);
        m_cTarItemSTR.text = string.Empty;
        m_cTarItemSTRCompare.text = string.Empty;
        m_cTarItemFightText.SetActive(false);
        m_cTarItemFight.text = string.Empty;
        m_cTarItemFightCompare.text = string.Empty;
        m_cTarItemExtendText.enabled = false;
        m_cTarItemExtend.text = string.Empty;
        m_cTarItemExtendCompare.text = string.Empty;
        for (int i = 0; i < m_vecTarItemStar.Length; i++)
        {
            m_vecTarItemStar[i].enabled = false;
        }
        m_cErrorText.enabled = false;
        // Zero ids mark both slots and the highlight as empty, which OnItem relies on to route the
        // next click into the source slot.
        m_lSrcItem = 0;
        m_lTarItem = 0;
        m_lSelectItemID = 0;
    }
    // 选择装备
    void SelectSrcItem(long srcItem)
    {
        // Stores the source id and redraws the source panel at the item's own star level, then
        // redraws the target panel against it if a target is already set.
        m_lSrcItem = srcItem;
        // Looks the id up in the bag first, then in each hero's equipped items, stopping at the
        // first hero that has it. The result is used below without a null check, so the id must
        // resolve in one of these two places.
        ItemBase src = Role.ROLE.GetItemProperty().GetItemById(m_lSrcItem);
        if (src == null)
        {
            foreach (Hero hero in Role.ROLE.GetHeroProperty().GetHeros())
            {
                src = hero.GetEquipItemByID(m_lSrcItem);
                if (src != null)
                {
                    break;
                }
            }
        }
        // All ten star sprites are switched on; the loop below only chooses the sprite name each
        // one shows.
        for (int i = 0; i < m_vecSrcItemStar.Length; i++)
        {
            m_vecSrcItemStar[i].enabled = true;
        }
        // Walks 20 half-steps, two per sprite. While starLevel is below the item's StarLevel, an
        // even step names sprite starLevel/2 "Star2_hei" and the next odd step renames it "Star".
        // Once the level is reached, an odd starLevel is bumped once to realign, and every
        // remaining step names sprite i/2 "Star_hei". Example with StarLevel 3: sprite 0 becomes
        // Star, sprite 1 stays Star2_hei, and sprites 2 to 9 become Star_hei; with StarLevel 0,
        // all ten become Star_hei.
        int starLevel = 0;
        for (int i = 0; i < 20; i++)
        {
            if (starLevel < src.StarLevel)
            {
                if (starLevel % 2 == 1)
                {
                    m_vecSrcItemStar[starLevel / 2].spriteName = "Star";
                }
                else
                {
                    m_vecSrcItemStar[starLevel / 2].spriteName = "Star2_hei";
                }
                starLevel++;
            }
            else if (starLevel % 2 == 1)
            {
                starLevel++;
            }
            else
            {
                m_vecSrcItemStar[i / 2].spriteName = "Star_hei";
            }
        }
        // Reveals the caption rows that Clear and the deselect handlers hide.
        m_cSrcItemFightText.SetActive(true);
        m_cSrcItemINTText.SetActive(true);
        m_cSrcItemSTRText.SetActive(true);
        m_cSrcItemExtendText.enabled = true;
        m_cSrcItemObj.SetActive(true);
        m_cSrcItemName.text = src.Name;
        m_cSrcItemIcon.spriteName = src.Img;
        // Stat values pass through the GameLogicManager level-up formulas with the item's own star
        // level, so the source panel shows the item as it is now.
        m_cSrcItemFight.text = GameLogicManager.CalcEquipScore(src).ToString();
        m_cSrcItemINT.text = GameLogicManager.GetItemLevelUpValueINT(src.Intelligence, src.StarLevel).ToString();
        m_cSrcItemSTR.text = GameLogicManager.GetItemLevelUpValueSTR(src.Strength, src.StarLevel).ToString();
        // Only one extra stat is shown: damage when IDamageOffset is positive, otherwise HP from
        // IHpOffset, with the caption text switched to match.
        if (src.IDamageOffset > 0)
        {
            m_cSrcItemExtendText.text = "部队伤害";
            m_cSrcItemExtend.text = GameLogicManager.GetItemLevelUpValueDamage(src.IDamageOffset, src.StarLevel).ToString();
        }
        else
        {
            m_cSrcItemExtendText.text = "部队生命";
            m_cSrcItemExtend.text = GameLogicManager.GetItemLevelUpValueHp(src.IHpOffset, src.StarLevel).ToString();
        }
        // If a target was already chosen, its panel is redrawn so that the comparison reflects the
        // new source.
        if (m_lTarItem > 0)
        {
            ItemBase tar = Role.ROLE.GetItemProperty().GetItemById(m_lTarItem);
            if (tar == null)
            {
                foreach (Hero hero in Role.ROLE.GetHeroProperty().GetHeros())
                {
                    tar = hero.GetEquipItemByID(m_lTarItem);
                    if (tar != null)
                    {
                        break;
                    }
                }
            }
            for (int i = 0; i < m_vecTarItemStar.Length; i++)
            {
                m_vecTarItemStar[i].enabled = true;
            }
            starLevel = 0;
            for (int i = 0; i < 20; i++)
            {
                if (starLevel < tar.StarLevel)
                {
                    if (starLevel % 2 == 1)
                    {
                        m_vecTarItemStar[starLevel / 2].spriteName = "Star";
                    }
                    else
                    {
                        m_vecTarItemStar[starLevel / 2].spriteName = "Star2_hei";
                    }
                    starLevel++;
                }
                else if (starLevel % 2 == 1)
                {
                    starLevel++;
                }
                else
                {
                    m_vecTarItemStar[i / 2].spriteName = "Star_hei";
                }
            }
            m_cTarItemFightText.SetActive(true);
            m_cTarItemINTText.SetActive(true);
            m_cTarItemSTRText.SetActive(true);
            m_cTarItemExtendText.enabled = true;
            m_cTarItemObj.SetActive(true);
            m_cTarItemName.text = tar.Name;
            m_cTarItemIcon.spriteName = tar.Img;

            // The pair is valid only when the source has strictly more stars and both items fill
            // the same EquipPos, the same two rules OnOKBtn checks before sending. In that case
            // each compare label shows the gain as "(+n)": for example, a level-up INT of 10 at
            // the target's level and 14 at the source's level gives "(+4)".
            if (src.StarLevel > tar.StarLevel && src.EquipPos == tar.EquipPos)
            {
                m_cTarItemFightCompare.text = "0";
                m_cTarItemINTCompare.text = "(+"+ (GameLogicManager.GetItemLevelUpValueINT(tar.Intelligence, src.StarLevel) - GameLogicManager.GetItemLevelUpValueINT(tar.Intelligence, tar.StarLevel)) + ")";
                m_cTarItemSTRCompare.text = "(+"+ (GameLogicManager.GetItemLevelUpValueSTR(tar.Strength, src.StarLevel) - GameLogicManager.GetItemLevelUpValueSTR(tar.Strength, tar.StarLevel)) + ")";
                if (tar.IDamageOffset > 0)
                {
                    m_cTarItemExtendCompare.text = "(+" + (GameLogicManager.GetItemLevelUpValueDamage(tar.IDamageOffset, src.StarLevel) - GameLogicManager.GetItemLevelUpValueDamage(tar.IDamageOffset, tar.StarLevel)) + ")";
                }
                else
                {
                    m_cTarItemExtendCompare.text = "(+" + (GameLogicManager.GetItemLevelUpValueHp(tar.IHpOffset, src.StarLevel) - GameLogicManager.GetItemLevelUpValueHp(tar.IHpOffset, tar.StarLevel)) + ")";
                }
                m_cErrorText.enabled = false;

                // The target's displayed values are computed with the source's star level, so the
                // panel shows what the target would become after the transfer.
                m_cTarItemFight.text = GameLogicManager.CalcEquipScore(tar, src.StarLevel).ToString();
                m_cTarItemINT.text = GameLogicManager.GetItemLevelUpValueINT(tar.Intelligence, src.StarLevel).ToString();
                m_cTarItemSTR.text = GameLogicManager.GetItemLevelUpValueSTR(tar.Strength, src.StarLevel).ToString();
                if (tar.IDamageOffset > 0)
                {
                    m_cTarItemExtendText.text = "部队伤害";
                    m_cTarItemExtend.text = GameLogicManager.GetItemLevelUpValueDamage(tar.IDamageOffset, src.StarLevel).ToString();
                }
                else
                {
                    m_cTarItemExtendText.text = "部队生命";
                    m_cTarItemExtend.text = GameLogicManager.GetItemLevelUpValueHp(tar.IHpOffset, src.StarLevel).ToString();
                }
            }
            else
            {
                // Invalid pair: the compare labels are emptied, the error text appears, and the
                // target falls back to its own star level.
                m_cTarItemFightCompare.text = string.Empty;
                m_cTarItemINTCompare.text = string.Empty;
                m_cTarItemSTRCompare.text = string.Empty;
                m_cTarItemExtendCompare.text = string.Empty;

                m_cErrorText.enabled = true;

                m_cTarItemFight.text = GameLogicManager.CalcEquipScore(tar, tar.StarLevel).ToString();
                m_cTarItemINT.text = GameLogicManager.GetItemLevelUpValueINT(tar.Intelligence, tar.StarLevel).ToString();
                m_cTarItemSTR.text = GameLogicManager.GetItemLevelUpValueSTR(tar.Strength, tar.StarLevel).ToString();
                if (tar.IDamageOffset > 0)
                {
                    m_cTarItemExtendText.text = "部队伤害";
                    m_cTarItemExtend.text = GameLogicManager.GetItemLevelUpValueDamage(tar.IDamageOffset, tar.StarLevel).ToString();
                }
                else
                {
                    m_cTarItemExtendText.text = "部队生命";
                    m_cTarItemExtend.text = GameLogicManager.GetItemLevelUpValueHp(tar.IHpOffset, tar.StarLevel).ToString();
                }
            }
        }
    }
    /// <summary>
    /// Stores the target id and draws the target panel against the current source. It is reached
    /// from OnItem only once a source is set; both ids must resolve, because tar and src are
    /// dereferenced without a check.
    /// </summary>
    void SelectTarItem(long tarItem)
    {
        m_lTarItem = tarItem;
        ItemBase tar = Role.ROLE.GetItemProperty().GetItemById(m_lTarItem);
        if (tar == null)
        {
            foreach (Hero hero in Role.ROLE.GetHeroProperty().GetHeros())
            {
                tar = hero.GetEquipItemByID(m_lTarItem);
                if (tar != null)
                {
                    break;
                }
            }
        }
        // Resolves the source again from m_lSrcItem with the same bag-then-heroes lookup.
        ItemBase src = Role.ROLE.GetItemProperty().GetItemById(m_lSrcItem);
        if (src == null)
        {
            foreach (Hero hero in Role.ROLE.GetHeroProperty().GetHeros())
            {
                src = hero.GetEquipItemByID(m_lSrcItem);
                if (src != null)
                {
                    break;
                }
            }
        }
        for (int i = 0; i < m_vecTarItemStar.Length; i++)
        {
            m_vecTarItemStar[i].enabled = true;
        }
        int starLevel = 0;
        // Same two-levels-per-sprite fill as in SelectSrcItem, applied to the target stars.
        for (int i = 0; i < 20; i++)
        {
            if (starLevel < tar.StarLevel)
            {
                if (starLevel % 2 == 1)
                {
                    m_vecTarItemStar[starLevel / 2].spriteName = "Star";
                }
                else
                {
                    m_vecTarItemStar[starLevel / 2].spriteName = "Star2_hei";
                }
                starLevel++;
            }
            else if (starLevel % 2 == 1)
            {
                starLevel++;
            }
            else
            {
                m_vecTarItemStar[i / 2].spriteName = "Star_hei";
            }
        }
        m_cTarItemFightText.SetActive(true);
        m_cTarItemINTText.SetActive(true);
        m_cTarItemSTRText.SetActive(true);
        m_cTarItemExtendText.enabled = true;
        m_cTarItemObj.SetActive(true);
        m_cTarItemName.text = tar.Name;
        m_cTarItemIcon.spriteName = tar.Img;

        // Same validity rule as in SelectSrcItem and OnOKBtn; here every compare label, the fight
        // score included, shows the value at the source level minus the value at the target level.
        if (src.StarLevel > tar.StarLevel && src.EquipPos == tar.EquipPos)
        {
            m_cTarItemFightCompare.text = "(+"+ (GameLogicManager.CalcEquipScore(tar, src.StarLevel) - GameLogicManager.CalcEquipScore(tar, tar.StarLevel)) + ")";
            m_cTarItemINTCompare.text = "(+"+ (GameLogicManager.GetItemLevelUpValueINT(tar.Intelligence, src.StarLevel) - GameLogicManager.GetItemLevelUpValueINT(tar.Intelligence, tar.StarLevel)) + ")";
            m_cTarItemSTRCompare.text = "(+"+ (GameLogicManager.GetItemLevelUpValueSTR(tar.Strength, src.StarLevel) - GameLogicManager.GetItemLevelUpValueSTR(tar.Strength, tar.StarLevel)) + ")";
            if (tar.IDamageOffset > 0)
            {
                m_cTarItemExtendCompare.text = "(+" + (GameLogicManager.GetItemLevelUpValueDamage(tar.IDamageOffset, src.StarLevel) - GameLogicManager.GetItemLevelUpValueDamage(tar.IDamageOffset, tar.StarLevel))+")";
            }
            else
            {
                m_cTarItemExtendCompare.text = "(+" + (GameLogicManager.GetItemLevelUpValueHp(tar.IHpOffset, src.StarLevel) - GameLogicManager.GetItemLevelUpValueHp(tar.IHpOffset, tar.StarLevel)) + ")";
            }

            m_cTarItemFight.text = GameLogicManager.CalcEquipScore(tar, src.StarLevel).ToString();
            m_cTarItemINT.text = GameLogicManager.GetItemLevelUpValueINT(tar.Intelligence, src.StarLevel).ToString();
            m_cTarItemSTR.text = GameLogicManager.GetItemLevelUpValueSTR(tar.Strength, src.StarLevel).ToString();
            if (tar.IDamageOffset > 0)
            {
                m_cTarItemExtendText.text = "部队伤害";
                m_cTarItemExtend.text = GameLogicManager.GetItemLevelUpValueDamage(tar.IDamageOffset, src.StarLevel).ToString();
            }
            else
            {
                m_cTarItemExtendText.text = "部队生命";
                m_cTarItemExtend.text = GameLogicManager.GetItemLevelUpValueHp(tar.IHpOffset, src.StarLevel).ToString();
            }
            m_cErrorText.enabled = false;
        }
        else
        {
            // Invalid pair: the target is shown at its own level with no compare text, and the
            // error text is visible.
            m_cTarItemFightCompare.text = string.Empty;
            m_cTarItemINTCompare.text = string.Empty;
            m_cTarItemSTRCompare.text = string.Empty;
            m_cTarItemExtendCompare.text = string.Empty;

            m_cTarItemFight.text = GameLogicManager.CalcEquipScore(tar, tar.StarLevel).ToString();
            m_cTarItemINT.text = GameLogicManager.GetItemLevelUpValueINT(tar.Intelligence, tar.StarLevel).ToString();
            m_cTarItemSTR.text = GameLogicManager.GetItemLevelUpValueSTR(tar.Strength, tar.StarLevel).ToString();
            if (tar.IDamageOffset > 0)
            {
                m_cTarItemExtendText.text = "部队伤害";
                m_cTarItemExtend.text = GameLogicManager.GetItemLevelUpValueDamage(tar.IDamageOffset, tar.StarLevel).ToString();
            }
            else
            {
                m_cTarItemExtendText.text = "部队生命";
                m_cTarItemExtend.text = GameLogicManager.GetItemLevelUpValueHp(tar.IHpOffset, tar.StarLevel).ToString();
            }
            m_cErrorText.enabled = true;
        }
    }
    /// <summary>
    /// Redraws both panels from the given ids at each item's own star level and empties all compare
    /// labels. Unlike the selection path, it does not evaluate the pair or touch the error text.
    /// Both ids must resolve, because neither lookup result is null-checked.
    /// </summary>
    public void UpdateItem(long srcItemID,long tarItemID)
    {
        m_lSrcItem = srcItemID;
        ItemBase src = Role.ROLE.GetItemProperty().GetItemById(m_lSrcItem);
        if (src == null)
        {
            foreach (Hero hero in Role.ROLE.GetHeroProperty().GetHeros())
            {
                src = hero.GetEquipItemByID(m_lSrcItem);
                if (src != null)
                {
                    break;
                }
            }
        }
        for (int i = 0; i < m_vecSrcItemStar.Length; i++)
        {
            m_vecSrcItemStar[i].enabled = true;
        }
        int starLevel = 0;
        for (int i = 0; i < 20; i++)
        {
            if (starLevel < src.StarLevel)
            {
                if (starLevel % 2 == 1)
                {
                    m_vecSrcItemStar[starLevel / 2].spriteName = "Star";
                }
                else
                {
                    m_vecSrcItemStar[starLevel / 2].spriteName = "Star2_hei";
                }
                starLevel++;
            }
            else if (starLevel % 2 == 1)
            {
                starLevel++;
            }
            else
            {
                m_vecSrcItemStar[i / 2].spriteName = "Star_hei";
            }
        }
        m_cSrcItemFightText.SetActive(true);
        m_cSrcItemINTText.SetActive(true);
        m_cSrcItemSTRText.SetActive(true);
        m_cSrcItemExtendText.enabled = true;
        m_cSrcItemObj.SetActive(true);
        m_cSrcItemName.text = src.Name;
        m_cSrcItemIcon.spriteName = src.Img;
        m_cSrcItemFight.text = GameLogicManager.CalcEquipScore(src, src.StarLevel).ToString();
        m_cSrcItemINT.text = GameLogicManager.GetItemLevelUpValueINT(src.Intelligence, src.StarLevel).ToString();
        m_cSrcItemSTR.text = GameLogicManager.GetItemLevelUpValueSTR(src.Strength, src.StarLevel).ToString();
        if (src.IDamageOffset > 0)
        {
            m_cSrcItemExtendText.text = "部队伤害";
            m_cSrcItemExtend.text = GameLogicManager.GetItemLevelUpValueDamage(src.IDamageOffset, src.StarLevel).ToString();
        }
        else
        {
            m_cSrcItemExtendText.text = "部队生命";
            m_cSrcItemExtend.text = GameLogicManager.GetItemLevelUpValueHp(src.IHpOffset, src.StarLevel).ToString();
        }
        // The target id is stored and resolved after the source panel is drawn; neither half reads
        // the other's data.
        m_lTarItem = tarItemID;
        ItemBase tar = Role.ROLE.GetItemProperty().GetItemById(m_lTarItem);
        if (tar == null)
        {
            foreach (Hero hero in Role.ROLE.GetHeroProperty().GetHeros())
            {
                tar = hero.GetEquipItemByID(m_lTarItem);
                if (tar != null)
                {
                    break;
                }
            }
        }
        for (int i = 0; i < m_vecTarItemStar.Length; i++)
        {
            m_vecTarItemStar[i].enabled = true;
        }
        starLevel = 0;
        for (int i = 0; i < 20; i++)
        {
            if (starLevel < tar.StarLevel)
            {
                if (starLevel % 2 == 1)
                {
                    m_vecTarItemStar[starLevel / 2].spriteName = "Star";
                }
                else
                {
                    m_vecTarItemStar[starLevel / 2].spriteName = "Star2_hei";
                }
                starLevel++;
            }
            else if (starLevel % 2 == 1)
            {
                starLevel++;
            }
            else
            {
                m_vecTarItemStar[i / 2].spriteName = "Star_hei";
            }
        }
        m_cTarItemFightText.SetActive(true);
        m_cTarItemINTText.SetActive(true);
        m_cTarItemSTRText.SetActive(true);
        m_cTarItemExtendText.enabled = true;
        m_cTarItemObj.SetActive(true);
        m_cTarItemName.text = tar.Name;
        m_cTarItemIcon.spriteName = tar.Img;
        // Every target value uses tar.StarLevel, so no gain preview is shown.
        m_cTarItemFight.text = GameLogicManager.CalcEquipScore(tar, tar.StarLevel).ToString();
        m_cTarItemFightCompare.text = string.Empty;
        m_cTarItemINT.text = GameLogicManager.GetItemLevelUpValueINT(tar.Intelligence, tar.StarLevel).ToString();
        m_cTarItemINTCompare.text = string.Empty;
        m_cTarItemSTR.text = GameLogicManager.GetItemLevelUpValueSTR(tar.Strength, tar.StarLevel).ToString();
        m_cTarItemSTRCompare.text = string.Empty;
        if (tar.IDamageOffset > 0)
        {
            m_cTarItemExtendText.text = "部队伤害";
            m_cTarItemExtend.text = GameLogicManager.GetItemLevelUpValueDamage(tar.IDamageOffset, tar.StarLevel).ToString();
            m_cTarItemExtendCompare.text = string.Empty;
        }
        else
        {
            m_cTarItemExtendText.text = "部队生命";
            m_cTarItemExtend.text = GameLogicManager.GetItemLevelUpValueHp(tar.IHpOffset, tar.StarLevel).ToString();
            m_cTarItemExtendCompare.text = string.Empty;
        }
    }
    /// <summary>
    /// Builds the panel once. Later calls find m_cGUIObject set and return at once, so cached
    /// widget references stay valid across Show and Hiden cycles.
    /// </summary>
    public void CreateUI()
    {
		if( m_cGUIObject == null)
		{
			// Instantiates the main prefab and parents it under the object found at GUI_ROOT,
			// which must exist in the scene.
			m_cGUIObject = Object.Instantiate( Resources.Load( RES_MAIN ) ) as GameObject;		
			
			//找到挂接的GUI根节点
			GameObject uiRoot = GameObject.Find( GUI_ROOT );
			m_cGUIObject.transform.parent = uiRoot.transform;
			m_cGUIObject.transform.localScale = Vector3.one;

            // 控件
            m_cResItem = Resources.Load(RES_ITEM) as GameObject;
            // The item-cell and background-slot prefabs are kept as templates that Show clones for
            // each cell.
            m_cResItemPack = Resources.Load(RES_ITEM_PACKET) as GameObject;
            m_cItemRoller = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, ITEM_ROLLER);
            m_cItemParentRoot = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, ITEM_PARENT_ROOT);
            m_cItemParent = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, ITEM_PARENT);
            m_cItemPacketParent = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, ITEM_PACKET_PARENT);
            m_cCloseBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, CLOSE_BTN_PATH);
            m_cOKBtn = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, OK_BTN_PATH);
            // The icon objects double as click targets; their GUIComponentEvent is added further
            // down, and they start hidden.
            m_cSrcItemObj = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, SRC_ITEM_ICON_PATH);
            m_cTarItemObj = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, TAR_ITEM_ICON_PATH);
            m_cSrcItemName = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, SRC_ITEM_NAME_PATH);
            m_cSrcItemIcon = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cGUIObject, SRC_ITEM_ICON_PATH);
            m_cSrcItemINTText = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, SRC_ITEM_INT_TEXT_PATH);
            m_cSrcItemINT = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, SRC_ITEM_INT_PATH);
            m_cSrcItemSTRText = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, SRC_ITEM_STR_TEXT_PATH);
            m_cSrcItemSTR = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, SRC_ITEM_STR_PATH);
            m_cSrcItemFightText = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, SRC_ITEM_FIGHT_TEXT_PATH);
            m_cSrcItemFight = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, SRC_ITEM_FIGHT_PATH);
            m_cSrcItemExtendText = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, SRC_ITEM_EXTEND_TEXT_PATH);
            m_cSrcItemExtend = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, SRC_ITEM_EXTEND_PATH);
            // Star sprites are found by appending the index to the path, so the prefab must hold
            // children Star0 to Star9 and TargetStar0 to TargetStar9; each starts disabled.
            m_vecSrcItemStar = new UISprite[10];
            for (int i = 0; i < 10; i++)
            {
                m_vecSrcItemStar[i] = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cGUIObject, SRC_ITEM_STAR_PATH + i.ToString());
                m_vecSrcItemStar[i].enabled = false;
            }

            m_cTarItemName = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, TAR_ITEM_NAME_PATH); ;
            m_cTarItemIcon = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cGUIObject, TAR_ITEM_ICON_PATH);
            m_cTarItemINTText = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, TAR_ITEM_INT_TEXT_PATH);
            m_cTarItemINT = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, TAR_ITEM_INT_PATH);
            m_cTarItemINTCompare = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, TAR_ITEM_INT_COMPARE_PATH);
            m_cTarItemSTRText = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, TAR_ITEM_STR_TEXT_PATH);
            m_cTarItemSTR = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, TAR_ITEM_STR_PATH);
            m_cTarItemSTRCompare = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, TAR_ITEM_STR_COMPARE_PATH);
            m_cTarItemFightText = GUI_FINDATION.GET_GAME_OBJECT(m_cGUIObject, TAR_ITEM_FIGHT_TEXT_PATH);
            m_cTarItemFight = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, TAR_ITEM_FIGHT_PATH);
            m_cTarItemFightCompare = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, TAR_ITEM_FIGHT_COMPARE_PATH);
            m_cTarItemExtendText = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, TAR_ITEM_EXTEND_TEXT_PATH);
            m_cTarItemExtend = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, TAR_ITEM_EXTEND_PATH);
            m_cTarItemExtendCompare = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, TAR_ITEM_EXTEND_COMPARE_PATH);
            m_vecTarItemStar = new UISprite[10];
            for (int i = 0; i < 10; i++)
            {
                m_vecTarItemStar[i] = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cGUIObject, TAR_ITEM_STAR_PATH + i.ToString());
                m_vecTarItemStar[i].enabled = false;
            }
            m_cErrorText = GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(m_cGUIObject, ERROR_TEXT);

            

            // Attaches input handlers to the two icons and the two buttons; each delegate receives
            // every input type and filters by type itself.
            GUIComponentEvent guiComponentEvent = null;
            guiComponentEvent = m_cSrcItemObj.AddComponent<GUIComponentEvent>();
            guiComponentEvent.AddIntputDelegate(OnSrcItemObj);
            guiComponentEvent = m_cTarItemObj.AddComponent<GUIComponentEvent>();
            guiComponentEvent.AddIntputDelegate(OnTarItemObj);
            guiComponentEvent = m_cCloseBtn.AddComponent<GUIComponentEvent>();
            guiComponentEvent.AddIntputDelegate(OnCloseBtn);
            guiComponentEvent = m_cOKBtn.AddComponent<GUIComponentEvent>();
            guiComponentEvent.AddIntputDelegate(OnOKBtn);

            // Both icons stay hidden until an item is chosen.
            m_cSrcItemObj.SetActive(false);
            m_cTarItemObj.SetActive(false);

		}
    }
	
	/// <summary>
	/// Rebuilds the whole list each time the panel opens: it runs CreateUI, then Clear, then builds
	/// the grid, then places the panel on screen and checks the tutorial guide before calling the
	/// base Show.
	/// </summary>
	public override void Show()
	{
        CreateUI();
        Clear();

        // Bag items get HeroID 0 and worn items get their hero's Id, so the name label below can
        // tell them apart. The worn items are appended to the list that GetEquipItem returned.
        List<ItemBase> lstItem = Role.ROLE.GetItemProperty().GetEquipItem();
        for (int i = 0; i < lstItem.Count; i++)
        {
            lstItem[i].HeroID = 0;
        }
        foreach (Hero hero in Role.ROLE.GetHeroProperty().GetHeros())
        {
            // Empty equipment slots are null and are skipped.
            for (int i = 0; i < hero.GetAllEquItem().Length; i++)
            {
                if (hero.GetAllEquItem()[i] != null)
                {
                    hero.GetAllEquItem()[i].HeroID = hero.Id;
                    lstItem.Add(hero.GetAllEquItem()[i]);
                }
            }
        }

        // Orders items by highest TableID first, breaking ties by higher StarLevel first (see
        // OnCompareItem).
        lstItem.Sort(OnCompareItem);
        int preIndex = -1;
        for (int i = 0; i < lstItem.Count; i++)
        {
            ItemBase item = lstItem[i];
            // Each cell is named after its TableID, shows the item sprite, starts unselected, and
            // shows its wearer's name with the quality colour prefix, or nothing for a bag item.
            GameObject obj = GameObject.Instantiate(m_cResItem) as GameObject;
            obj.name = "Item_" + item.TableID.ToString();
            GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(obj, ITEM_OBJECT_ICON).spriteName = item.Img;
            GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(obj, ITEM_OBJECT_SELECT).enabled = false;
            Hero hero = Role.ROLE.GetHeroProperty().GetHero(item.HeroID);
            if (hero != null)
            {
                GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, ITEM_OBJECT_HERONAME).text = hero.GetHeroQualityColor() + hero.Name;
            }
            else
            {
                GUI_FINDATION.GET_OBJ_COMPONENT<UILabel>(obj, ITEM_OBJECT_HERONAME).text = string.Empty;
            }
            obj.transform.parent = m_cItemParent.transform;
            // Removes the UIPanel component from the cloned cell before the cell is placed in the
            // grid.
            GameObject.Destroy(obj.GetComponent<UIPanel>());
            obj.transform.localScale = Vector3.one;
            // Keyed by the instance ID rather than by TableID, because the sort allows several
            // items with equal TableIDs.
            m_mapItem.Add(item.ID, obj);

            // Three columns: item 4 lands at column 1, row 1, which is local position (75, -75,
            // 0).
            int indexx = i % 3;
            int indexy = i / 3;
            Vector3 posItem = ITEM_VECTOR_X * indexx + ITEM_VECTOR_Y * indexy;
            obj.transform.localPosition = posItem;

            GUIComponentEvent guiComponentEvent = null;
            guiComponentEvent = obj.AddComponent<GUIComponentEvent>();
            // The item ID is passed as the delegate argument and read back as arg[0] in OnItem.
            guiComponentEvent.AddIntputDelegate(OnItem, item.ID);

            // Three background slots are created the first time a row is reached, so every started
            // row gets a full row of backgrounds even when it holds only one item.
            if (preIndex != indexy)
            {
                preIndex = indexy;
                for (int j = 0; j < 3; j++)
                {
                    GameObject objPackage = GameObject.Instantiate(m_cResItemPack) as GameObject;
                    objPackage.transform.parent = m_cItemPacketParent.transform;
                    // Backgrounds are scaled to 66 by 66, which is 9 less than the cell pitch.
                    objPackage.transform.localScale = new Vector3(ITEM_PACKET_WIDE - 9, ITEM_PACKET_WIDE - 9, 1);
                    m_lstItemPacket.Add(objPackage);
                    posItem = ITEM_VECTOR_X * j + ITEM_VECTOR_Y * indexy;
                    objPackage.transform.localPosition = posItem;
                    guiComponentEvent = objPackage.AddComponent<GUIComponentEvent>();
                    // Backgrounds forward drags too, so the list scrolls when a drag starts on an
                    // empty slot.
                    guiComponentEvent.AddIntputDelegate(OnItemPacket);
                }
            }
        }
        // Pads the backgrounds to at least four rows (12 slots). Example: 4 items make two rows
        // and 6 slots, so indexy is 2 and rows 2 and 3 are added; with no items, all four rows are
        // added starting from row 0.
        if (m_lstItemPacket.Count < 12)
        {
            int indexy = 0;
            if (m_lstItemPacket.Count > 0)
            {
                if (m_lstItemPacket.Count % 3 == 0)
                {
                    indexy = m_lstItemPacket.Count / 3;
                }
                else
                {
                    indexy = m_lstItemPacket.Count / 3 + 1;
                }
            }
            for (int i = indexy; i < 4; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    GameObject objPackage = GameObject.Instantiate(m_cResItemPack) as GameObject;
                    objPackage.transform.parent = m_cItemPacketParent.transform;
                    objPackage.transform.localScale = new Vector3(ITEM_PACKET_WIDE - 9, ITEM_PACKET_WIDE - 9, 1);
                    m_lstItemPacket.Add(objPackage);
                    Vector3 posItem = ITEM_VECTOR_X * j + ITEM_VECTOR_Y * i;
                    objPackage.transform.localPosition = posItem;
                    GUIComponentEvent guiComponentEvent = objPackage.AddComponent<GUIComponentEvent>();
                    guiComponentEvent.AddIntputDelegate(OnItemPacket);
                }
            }
        }

        // Places the panel at the origin; Hiden moves it far away instead of deactivating it.
        SetLocalPos(0, 0);
        CheckGuide();
        base.Show();
	}

    /// <summary>
    /// Sort comparer for List.Sort: it returns -1 to put item1 first, 1 to put item2 first, and 0
    /// when both TableID and StarLevel match. Example: TableIDs 5 and 3 give -1, so 5 comes first;
    /// equal TableIDs with StarLevels 2 and 4 give 1, so the 4-star item comes first.
    /// </summary>
    int OnCompareItem(ItemBase item1, ItemBase item2)
    {
        int value = 0;
        if (item1.TableID > item2.TableID)
        {
            value = -1;
        }
        else if (item1.TableID < item2.TableID)
        {
            value = 1;
        }
        else if (item1.StarLevel > item2.StarLevel)
        {
            value = -1;
        }
        else if (item1.StarLevel < item2.StarLevel)
        {
            value = 1;
        }
        return value;
    }
  
	/// <summary>
	/// Hides the panel by moving it to 1048575 on each axis before the base hide; cells and
	/// selection stay in place until the next Show calls Clear.
	/// </summary>
	public override void Hiden()
	{
        SetLocalPos(Vector3.one * 1048575f);
		base.Hiden();
	}

	/// <summary>
	/// Skips the base update while the panel is not showing.
	/// </summary>
	public override bool Update()
	{
		if( !IsShow() )
		{
			return false;
		}
		
		return base.Update();
	}

	
	/// <summary>
	/// Nothing to prepare here, because all widget setup happens in CreateUI on the first Show.
	/// </summary>
	public override void Initialize()
	{
	
	}
	
	/// <summary>
	/// Adds nothing beyond the base teardown.
	/// </summary>
	public override void Destory()
	{
		base.Destory();
	}

    /// <summary>
    /// Handles clicks and drags on grid cells. A click moves the highlight to the clicked cell,
    /// then acts on the slots: clicking the current source clears it, clicking the current target
    /// clears it, and any other item fills the source slot if it is empty, else the target slot if
    /// that is empty. When both slots are filled, only the highlight moves.
    /// </summary>
    void OnItem(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if (m_lSelectItemID > 0)
            {
                GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_mapItem[m_lSelectItemID], ITEM_OBJECT_SELECT).enabled = false;
            }
            // arg[0] is the boxed long item ID attached in Show; unboxing requires exactly a long.
            long itemID = (long)arg[0];
            m_lSelectItemID = itemID;
            GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_mapItem[m_lSelectItemID], ITEM_OBJECT_SELECT).enabled = true;
            // Deselecting the source also hides the error text and, if a target remains, redraws
            // the target at its own star level with no comparison, since no source is left to
            // preview against.
            if (m_lSrcItem == itemID)
            {
                m_lSrcItem = 0;
                for (int i = 0; i < m_vecSrcItemStar.Length; i++)
                {
                    m_vecSrcItemStar[i].enabled = false;
                }
                m_cSrcItemObj.SetActive(false);
                m_cSrcItemName.text = string.Empty;
                m_cSrcItemIcon.spriteName = string.Empty;
                m_cSrcItemFightText.SetActive(false);
                m_cSrcItemFight.text = string.Empty;
                m_cSrcItemINTText.SetActive(false);
                m_cSrcItemINT.text = string.Empty;
                m_cSrcItemSTRText.SetActive(false);
                m_cSrcItemSTR.text = string.Empty;
                m_cSrcItemExtendText.enabled = false;
                m_cSrcItemExtend.text = string.Empty;
                m_cErrorText.enabled = false;
                if (m_lTarItem > 0)
                {
                    ItemBase tar = Role.ROLE.GetItemProperty().GetItemById(m_lTarItem);
                    if (tar == null)
                    {
                        foreach(Hero hero in Role.ROLE.GetHeroProperty().GetHeros())
                        {
                            tar = hero.GetEquipItemByID(m_lTarItem);
                            if (tar != null)
                            {
                                break;
                            }
                        }
                    }
                    m_cTarItemFight.text = GameLogicManager.CalcEquipScore(tar).ToString();
                    m_cTarItemFightCompare.text = string.Empty;
                    m_cTarItemINT.text = GameLogicManager.GetItemLevelUpValueINT(tar.Intelligence, tar.StarLevel).ToString();
                    m_cTarItemINTCompare.text = string.Empty;
                    m_cTarItemSTR.text = GameLogicManager.GetItemLevelUpValueSTR(tar.Strength, tar.StarLevel).ToString();
                    m_cTarItemSTRCompare.text = string.Empty;
                    if (tar.IDamageOffset > 0)
                    {
                        m_cTarItemExtendText.text = "部队伤害";
                        m_cTarItemExtend.text = GameLogicManager.GetItemLevelUpValueDamage(tar.IDamageOffset, tar.StarLevel).ToString();
                        m_cTarItemExtendCompare.text = string.Empty;
                    }
                    else
                    {
                        m_cTarItemExtendText.text = "部队生命";
                        m_cTarItemExtend.text = GameLogicManager.GetItemLevelUpValueHp(tar.IHpOffset, tar.StarLevel).ToString();
                        m_cTarItemExtendCompare.text = string.Empty;
                    }
                }
            }
            else if (m_lTarItem == itemID)
            {
                // Deselecting the target only empties its panel; the source panel stays as it is.
                m_lTarItem = 0;
                for (int i = 0; i < m_vecTarItemStar.Length; i++)
                {
                    m_vecTarItemStar[i].enabled = false;
                }
                m_cTarItemObj.SetActive(false);
                m_cTarItemName.text = string.Empty;
                m_cTarItemIcon.spriteName = string.Empty;
                m_cTarItemFightText.SetActive(false);
                m_cTarItemFight.text = string.Empty;
                m_cTarItemFightCompare.text = string.Empty;
                m_cTarItemINTText.SetActive(false);
                m_cTarItemINT.text = string.Empty;
                m_cTarItemINTCompare.text = string.Empty;
                m_cTarItemSTRText.SetActive(false);
                m_cTarItemSTR.text = string.Empty;
                m_cTarItemSTRCompare.text = string.Empty;
                m_cTarItemExtendText.enabled = false;
                m_cTarItemExtend.text = string.Empty;
                m_cTarItemExtendCompare.text = string.Empty;
                m_cErrorText.enabled = false;
            }
            else
            {
                // A new item always goes to the source slot first, so the first pick is the item
                // whose star level the target panel previews.
                if (m_lSrcItem <= 0)
                {
                    SelectSrcItem(itemID);
                }
                else if (m_lTarItem <= 0)
                {
                    SelectTarItem(itemID);
                }
            }
        }
        else if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
        {
            // Drag scroll: the grid root's y is offset by the drag's vertical delta and clamped to
            // 0 at the top and to maxHigh at the bottom.
            float change =  info.m_vecDelta.y + m_cItemParentRoot.transform.localPosition.y;
            if (change < 0)
            {
                change = 0;
            }
            // The scroll range is the number of background rows beyond four, times 75, and is
            // never negative. Example: 21 slots are 7 rows, giving (7 - 4) * 75 = 225; 12 or fewer
            // slots give 0, so the grid cannot move.
            float maxHigh = (m_lstItemPacket.Count/3-4) * ITEM_PACKET_WIDE;
            if (maxHigh < 0)
            {
                maxHigh = 0;
            }

            if (change > maxHigh)
            {
                change = maxHigh;
            }
            m_cItemParentRoot.transform.localPosition = new Vector3(m_cItemParentRoot.transform.localPosition.x, change, m_cItemParentRoot.transform.localPosition.z);
            // Maps the scroll position onto the roller's y, from 137 at the top to -137 at the
            // bottom. With maxHigh 225 and change 112.5 the roller sits at 0; when the list cannot
            // scroll it stays at 137.
            float percentage = 137;
            if (maxHigh > 0)
            {
                percentage = 137 - 274 * change / maxHigh;
            }
            m_cItemRoller.transform.localPosition = new Vector3(m_cItemRoller.transform.localPosition.x, percentage, m_cItemRoller.transform.localPosition.z);
        }
    }
    /// <summary>
    /// Background slots ignore clicks and apply the same drag-scroll and roller math as OnItem, so
    /// the two copies must change together.
    /// </summary>
    void OnItemPacket(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {

        }
        else if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
        {
            float change = info.m_vecDelta.y + m_cItemParentRoot.transform.localPosition.y;
            if (change < 0)
            {
                change = 0;
            }
            float maxHigh = (m_lstItemPacket.Count / 3 - 4) * ITEM_PACKET_WIDE;
            if (maxHigh < 0)
            {
                maxHigh = 0;
            }

            if (change > maxHigh)
            {
                change = maxHigh;
            }
            m_cItemParentRoot.transform.localPosition = new Vector3(m_cItemParentRoot.transform.localPosition.x, change, m_cItemParentRoot.transform.localPosition.z);
            float percentage = 137;
            if (maxHigh > 0)
            {
                percentage = 137 - 274 * change / maxHigh;
            }
            m_cItemRoller.transform.localPosition = new Vector3(m_cItemRoller.transform.localPosition.x, percentage , m_cItemRoller.transform.localPosition.z);
        }
    }
    /// <summary>
    /// Clicking the source icon clears the source the same way a grid click does, but leaves the
    /// grid highlight where it is; a remaining target is redrawn at its own star level.
    /// </summary>
    void OnSrcItemObj(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if (m_lSrcItem > 0)
            {
                m_lSrcItem = 0;
                for (int i = 0; i < m_vecSrcItemStar.Length; i++)
                {
                    m_vecSrcItemStar[i].enabled = false;
                }
                m_cSrcItemObj.SetActive(false);
                m_cSrcItemName.text = string.Empty;
                m_cSrcItemIcon.spriteName = string.Empty;
                m_cSrcItemFightText.SetActive(false);
                m_cSrcItemFight.text = string.Empty;
                m_cSrcItemINTText.SetActive(false);
                m_cSrcItemINT.text = string.Empty;
                m_cSrcItemSTRText.SetActive(false);
                m_cSrcItemSTR.text = string.Empty;
                m_cSrcItemExtendText.enabled = false;
                m_cSrcItemExtend.text = string.Empty;
                m_cErrorText.enabled = false;
                if (m_lTarItem > 0)
                {
                    ItemBase tar = Role.ROLE.GetItemProperty().GetItemById(m_lTarItem);
                    if (tar == null)
                    {
                        foreach (Hero hero in Role.ROLE.GetHeroProperty().GetHeros())
                        {
                            tar = hero.GetEquipItemByID(m_lTarItem);
                            if (tar != null)
                            {
                                break;
                            }
                        }
                    }
                    m_cTarItemFight.text = GameLogicManager.CalcEquipScore(tar, tar.StarLevel).ToString();
                    m_cTarItemFightCompare.text = string.Empty;
                    m_cTarItemINT.text = GameLogicManager.GetItemLevelUpValueINT(tar.Intelligence, tar.StarLevel).ToString();
                    m_cTarItemINTCompare.text = string.Empty;
                    m_cTarItemSTR.text = GameLogicManager.GetItemLevelUpValueSTR(tar.Strength, tar.StarLevel).ToString();
                    m_cTarItemSTRCompare.text = string.Empty;
                    if (tar.IDamageOffset > 0)
                    {
                        m_cTarItemExtendText.text = "部队伤害";
                        m_cTarItemExtend.text = GameLogicManager.GetItemLevelUpValueDamage(tar.IDamageOffset, tar.StarLevel).ToString();
                        m_cTarItemExtendCompare.text = string.Empty;
                    }
                    else
                    {
                        m_cTarItemExtendText.text = "部队生命";
                        m_cTarItemExtend.text = GameLogicManager.GetItemLevelUpValueHp(tar.IHpOffset, tar.StarLevel).ToString();
                        m_cTarItemExtendCompare.text = string.Empty;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Clicking the target icon empties the target panel and hides the error text; the source is
    /// not touched.
    /// </summary>
    void OnTarItemObj(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if (m_lTarItem > 0)
            {
                m_lTarItem = 0;
                for (int i = 0; i < m_vecTarItemStar.Length; i++)
                {
                    m_vecTarItemStar[i].enabled = false;
                }
                m_cTarItemObj.SetActive(false);
                m_cTarItemName.text = string.Empty;
                m_cTarItemIcon.spriteName = string.Empty;
                m_cTarItemFightText.SetActive(false);
                m_cTarItemFight.text = string.Empty;
                m_cTarItemFightCompare.text = string.Empty;
                m_cTarItemINTText.SetActive(false);
                m_cTarItemINT.text = string.Empty;
                m_cTarItemINTCompare.text = string.Empty;
                m_cTarItemSTRText.SetActive(false);
                m_cTarItemSTR.text = string.Empty;
                m_cTarItemSTRCompare.text = string.Empty;
                m_cTarItemExtendText.enabled = false;
                m_cTarItemExtend.text = string.Empty;
                m_cTarItemExtendCompare.text = string.Empty;
                m_cErrorText.enabled = false;
            }
        }
    }
    /// <summary>
    /// Close only hides the panel; the selection is discarded by Clear on the next Show.
    /// </summary>
    void OnCloseBtn(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }
    /// <summary>
    /// Resolves both ids again and checks, in order, that both items exist, that the source has
    /// strictly more stars than the target, and that both share an EquipPos. It shows a message box
    /// and returns on the first failed check; only after all three pass is the request sent.
    /// </summary>
    void OnOKBtn(GUI_INPUT_INFO info, params object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            ItemBase src = Role.ROLE.GetItemProperty().GetItemById(m_lSrcItem);
            if (src == null)
            {
                foreach (Hero hero in Role.ROLE.GetHeroProperty().GetHeros())
                {
                    src = hero.GetEquipItemByID(m_lSrcItem);
                    if (src != null)
                    {
                        break;
                    }
                }
            }
            ItemBase tar = Role.ROLE.GetItemProperty().GetItemById(m_lTarItem);
            if (tar == null)
            {
                foreach (Hero hero in Role.ROLE.GetHeroProperty().GetHeros())
                {
                    tar = hero.GetEquipItemByID(m_lTarItem);
                    if (tar != null)
                    {
                        break;
                    }
                }
            }
            if (src == null || tar == null)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("请选择继承装备");
                return;
            }
            if (src.StarLevel <= tar.StarLevel)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("继承装备强化等级必须小于原装备");
                return;
            }
            if (src.EquipPos != tar.EquipPos)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("继承装备必须为同类型装备");
                return;
            }
            // Passes the source id first and the target id second, then shows the loading overlay
            // over the still-open panel.
            Singleton<SendAgent>.GetInstance().ReqItemLevelExtend(m_lSrcItem, m_lTarItem);
            m_cGUIMgr.GetGUILoading().Show();
        }
    }

    /// <summary>
    /// Runs the base guide check and starts the tutorial guide when that check returns true; the
    /// base result is returned unchanged.
    /// </summary>
    public override bool CheckGuide()
    {
        bool ret = base.CheckGuide();
        if (ret)
            Singleton<GUIGuideManager>.GetInstance().StartGuide();
        return ret;
    }
}
