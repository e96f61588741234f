/*
 * Drives a bag panel. Show builds the prefab once through CreateGUI, then Refresh rebuilds a
 * sorted, clickable hero column and a five-column grid of item slots filtered by the current tag.
 * Clicks on a hero, an item or one of the hero's two equip slots update shared selection state
 * (m_lCurSelectHeroID, m_lCurSelectItemID, m_iCurSelectHeroItemIndex and m_bIsEquiped). They then
 * call SetHeroInfo to redraw stats with previewed differences and RefreshButtonState to choose
 * which action buttons are shown and enabled. Action buttons show a loading panel and send use,
 * equip, unequip or discard requests through SendAgent, and Hiden resets all selection so the next
 * Show starts fresh.
 */
using System;
using System.Collections.Generic;
using Game.Base;
using Game.Utili;
using UnityEngine;

/// <summary>
/// Bag screen on the panel layer. Its widget fields stay null until Show calls CreateGUI;
/// RefreshHeroContain, RefreshItemContain and RefreshMoneyGold return early while their widgets are
/// missing.
/// </summary>
public class GUIBag : GUIBase
{
	public GUIBag(GUIManager guiMgr) : base(guiMgr)
	{
		this.m_eLayer = GUILAYER.GUI_PANEL;
		this.m_iID = GUI_DEFINE.GUI_BAG_INFO;
	}

	/// <summary>
	/// Setting this from outside runs RefreshButtonState so the buttons match the new selection,
	/// and -1 means no item. The Select markers in the grid are not touched here.
	/// </summary>
	public long LCurSelectItemID
	{
		get
		{
			return this.m_lCurSelectItemID;
		}
		set
		{
			this.m_lCurSelectItemID = value;
			this.RefreshButtonState();
		}
	}

	/// <summary>
	/// Equip slot index 0 or 1, or -1 for none. Unlike LCurSelectItemID, setting it refreshes
	/// neither the buttons nor the markers.
	/// </summary>
	public int ICurSelectHeroItemIndex
	{
		get
		{
			return this.m_iCurSelectHeroItemIndex;
		}
		set
		{
			this.m_iCurSelectHeroItemIndex = value;
		}
	}

	public override void Initialize()
	{
	}

	/// <summary>
	/// Runs once, because the m_cGUIObject check makes later Show calls reuse the existing panel.
	/// It loads the main, hero-row and item-slot prefabs, caches widgets by child path and blanks
	/// the hero detail area and both equip slots. It then attaches GUIComponentEvent handlers whose
	/// object[] argument tells each shared handler which button fired. The path strings are written
	/// inline and match the RES_/GUI_ constants at the end of the class, so renaming a prefab child
	/// means changing both.
	/// </summary>
	private void CreateGUI()
	{
		if (this.m_cGUIObject != null)
		{
			return;
		}
		GameObject anchor = GameObject.Find("ROOT/Anchor_Center");
		this.m_cGUIBagItemInfo = new GUIBagItemInfo(this.m_cGUIMgr);
		GameObject original = Resources.Load("Bag/GUIBag") as GameObject;
		this.m_cResHero = (Resources.Load("Bag/GUIBagHeroIconContain") as GameObject);
		this.m_cResItem = (Resources.Load("Bag/GUIBagItemContain") as GameObject);
		this.m_cGUIObject = (UnityEngine.Object.Instantiate(original) as GameObject);
		// SetParent acts on m_cGUIObject, so it has to come after the Instantiate above.
		base.SetParent(anchor.transform);
		GameObject closeButton = this.m_cGUIObject.transform.Find("Buttons/Close").gameObject;
		this.m_callUse = this.m_cGUIObject.transform.Find("Buttons/all_Use").gameObject;
		this.m_cdiscard = this.m_cGUIObject.transform.Find("Buttons/DisCard").gameObject;
		this.m_cuse = this.m_cGUIObject.transform.Find("Buttons/Use").gameObject;
		this.m_cequip = this.m_cGUIObject.transform.Find("Buttons/Equip").gameObject;
		this.m_lstTagBtns[0] = this.m_cGUIObject.transform.Find("Buttons/Tag/All").gameObject;
		this.m_lstTagBtns[1] = this.m_cGUIObject.transform.Find("Buttons/Tag/Equip").gameObject;
		this.m_lstTagBtns[2] = this.m_cGUIObject.transform.Find("Buttons/Tag/Other").gameObject;
		GameObject shopButton = this.m_cGUIObject.transform.Find("Buttons/Shop").gameObject;
		this.m_cItemParent = this.m_cGUIObject.transform.Find("Dats/ItemParent").gameObject;
		this.m_cHeroParent = this.m_cGUIObject.transform.Find("Dats/HeroParent").gameObject;
		this.m_cDragPanelItem = this.m_cItemParent.GetComponent<UIDraggablePanel>();
		this.m_cLabelGold = this.m_cGUIObject.transform.Find("Dats/Gold").GetComponent<UILabel>();
		this.m_cLabelHeroName = this.m_cGUIObject.transform.Find("Dats/HeroName").GetComponent<UILabel>();
		this.m_cLabelHeroLevel = this.m_cGUIObject.transform.Find("Dats/HeroLevel").GetComponent<UILabel>();
		this.m_cLabelHeroFightPoint = this.m_cGUIObject.transform.Find("Dats/HeroFightPoint").GetComponent<UILabel>();
		this.m_cLabelHeroStrength = this.m_cGUIObject.transform.Find("Dats/HeroStrength").GetComponent<UILabel>();
		this.m_cLabelHeroIntelligence = this.m_cGUIObject.transform.Find("Dats/HeroIntelligence").GetComponent<UILabel>();
		this.m_cLabelHeroArmyHp = this.m_cGUIObject.transform.Find("Dats/HeroArmyHp").GetComponent<UILabel>();
		this.m_cLabelHeroArmyDamage = this.m_cGUIObject.transform.Find("Dats/HeroArmyDamage").GetComponent<UILabel>();
		// Slot objects are named HeroEquip0 and HeroEquip1. In SetHeroInfo slot 0 pairs with
		// EquipPos 1 and slot 1 with EquipPos 2.
		this.m_lstHeroEquips[0] = this.m_cGUIObject.transform.Find("Dats/HeroEquip" + 0).gameObject;
		this.m_lstHeroEquips[1] = this.m_cGUIObject.transform.Find("Dats/HeroEquip" + 1).gameObject;
		this.m_cSpriteHeroIcon = this.m_cGUIObject.transform.Find("Dats/HeroIcon").GetComponent<UISprite>();
		this.m_cSpriteHeroIcon.gameObject.SetActiveRecursively(false);
		this.m_cLabelHeroName.text = string.Empty;
		this.m_cLabelHeroLevel.text = string.Empty;
		this.m_cLabelHeroFightPoint.text = string.Empty;
		this.m_cLabelHeroStrength.text = string.Empty;
		this.m_cLabelHeroIntelligence.text = string.Empty;
		this.m_cLabelHeroArmyHp.text = string.Empty;
		this.m_cLabelHeroArmyDamage.text = string.Empty;
		UISprite firstIcon = this.m_lstHeroEquips[0].transform.Find("Icon").GetComponent<UISprite>();
		GameObject firstSelect = this.m_lstHeroEquips[0].transform.Find("Select").gameObject;
		firstIcon.gameObject.SetActiveRecursively(false);
		firstSelect.SetActiveRecursively(false);
		UISprite secondIcon = this.m_lstHeroEquips[1].transform.Find("Icon").GetComponent<UISprite>();
		GameObject secondSelect = this.m_lstHeroEquips[1].transform.Find("Select").gameObject;
		secondIcon.gameObject.SetActiveRecursively(false);
		secondSelect.SetActiveRecursively(false);
		GameGUIUtility.SetTagState(this.m_lstTagBtns[0], false);
		GameGUIUtility.SetTagState(this.m_lstTagBtns[1], false);
		GameGUIUtility.SetTagState(this.m_lstTagBtns[2], false);
		GUIComponentEvent guicomponentEvent = closeButton.AddComponent<GUIComponentEvent>();
		guicomponentEvent.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(this.OnClose), new object[0]);
		// All Use, Use and Equip all go to OnUse. The bool argument becomes isAll for ReqItemUse:
		// true only for All Use.
		guicomponentEvent = this.m_callUse.AddComponent<GUIComponentEvent>();
		guicomponentEvent.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(this.OnUse), new object[]
		{
			true
		});
		guicomponentEvent = this.m_cdiscard.AddComponent<GUIComponentEvent>();
		guicomponentEvent.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(this.OnDiscard), new object[0]);
		guicomponentEvent = this.m_cuse.AddComponent<GUIComponentEvent>();
		guicomponentEvent.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(this.OnUse), new object[]
		{
			false
		});
		// Equip also goes to OnUse with false. OnUse picks equip or unequip from the selection
		// state, and RefreshButtonState swaps the button's text sprite to match.
		guicomponentEvent = this.m_cequip.AddComponent<GUIComponentEvent>();
		guicomponentEvent.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(this.OnUse), new object[]
		{
			false
		});
		// Tag index 0, 1 or 2 becomes m_iCurSelectTag in OnTag and selects all, equipment-only or
		// non-equipment filtering in RefreshItemContain.
		guicomponentEvent = this.m_lstTagBtns[0].AddComponent<GUIComponentEvent>();
		guicomponentEvent.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(this.OnTag), new object[]
		{
			0
		});
		guicomponentEvent = this.m_lstTagBtns[1].AddComponent<GUIComponentEvent>();
		guicomponentEvent.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(this.OnTag), new object[]
		{
			1
		});
		guicomponentEvent = this.m_lstTagBtns[2].AddComponent<GUIComponentEvent>();
		guicomponentEvent.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(this.OnTag), new object[]
		{
			2
		});
		guicomponentEvent = shopButton.AddComponent<GUIComponentEvent>();
		guicomponentEvent.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(this.OnShop), new object[0]);
		// The slot index 0 or 1 goes to OnHeroEquip, which uses it for both GetEquipItemByIndex
		// and m_lstGUIBagEquipItemInfoPos.
		guicomponentEvent = this.m_lstHeroEquips[0].AddComponent<GUIComponentEvent>();
		guicomponentEvent.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(this.OnHeroEquip), new object[]
		{
			0
		});
		guicomponentEvent = this.m_lstHeroEquips[1].AddComponent<GUIComponentEvent>();
		guicomponentEvent.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(this.OnHeroEquip), new object[]
		{
			1
		});
		// With the initial -1 item selection this disables every action button.
		this.RefreshButtonState();
	}

	/// <summary>
	/// Rebuilds the hero column from scratch. It destroys the old rows, clears the id-to-row map
	/// and the running position, then adds one row per hero in OnCompare order. Object.Destroy is
	/// deferred until after the current update, so the old children still exist briefly; every
	/// lookup afterwards goes through the freshly filled map.
	/// </summary>
	public void RefreshHeroContain()
	{
		// `!` on a UnityEngine.Object uses Unity's null check, so a destroyed parent also counts
		// as missing.
		if (!this.m_cHeroParent)
		{
			return;
		}
		int childCount = this.m_cHeroParent.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			Transform child = this.m_cHeroParent.transform.GetChild(i);
			UnityEngine.Object.Destroy(child.gameObject);
		}
		this.m_mapHeroContains.Clear();
		this.m_cVectorHeroContainNextPos = Vector3.zero;
		HeroProperty heroProperty = Role.ROLE.GetHeroProperty();
		List<Hero> heros = heroProperty.GetHeros();
		// List.Sort reorders the list object GetHeros returned in place.
		heros.Sort(new Comparison<Hero>(this.OnCompare));
		foreach (Hero current in heros)
		{
			this.AddHeroContain(current);
		}
		// With no hero chosen, the first lord (HERO_QUALITY_PLAYER) is preselected; this indexes [0]
		// and so expects at least one such hero to exist.
		if (this.m_lCurSelectHeroID == -1L)
		{
			this.m_lCurSelectHeroID = Role.ROLE.GetHeroProperty().GetHero_Quality(GAME_DEFINE.HERO_QUALITY_PLAYER)[0].Id;
		}
		// Throws KeyNotFoundException if the selected id has no row, that is, if GetHeros no
		// longer returns that hero.
		GameObject heroObj = this.m_mapHeroContains[this.m_lCurSelectHeroID];
		GameObject heroSelect = heroObj.transform.Find("Select").gameObject;
		heroSelect.SetActiveRecursively(true);
		// SetHeroInfo also reads the current item selection, so a still-selected item keeps its
		// stat preview after the rebuild.
		Hero hero = Role.ROLE.GetHeroProperty().GetHero(this.m_lCurSelectHeroID);
		this.SetHeroInfo(hero);
	}

	/// <summary>
	/// Sort order: higher quality first, then higher ITransfer, then higher level, then lower
	/// TableID. Equal heroes return 0.
	/// </summary>
	private int OnCompare(Hero hero1, Hero hero2)
	{
		int result = 0;
		if (hero1.Quality > hero2.Quality)
		{
			result = -1;
		}
		else if (hero1.Quality < hero2.Quality)
		{
			result = 1;
		}
		else if (hero1.ITransfer > hero2.ITransfer)
		{
			result = -1;
		}
		else if (hero1.ITransfer < hero2.ITransfer)
		{
			result = 1;
		}
		else
		{
			// Worked example: levels 10 vs 8 give -1, so hero1 comes first; 8 vs 10 gives 1. Equal
			// levels fall to TableID: 1003 vs 1001 gives 1, so the lower TableID comes first.
			result = ((hero1.Level <= hero2.Level) ? 1 : -1);
			if (hero1.Level == hero2.Level)
			{
				result = ((hero1.TableID > hero2.TableID) ? 1 : (hero1.TableID < hero2.TableID ? -1 : 0));
			}
		}
		return result;
	}

	/// <summary>
	/// Rows stack downward. Each new row sits at the running position, which then moves by
	/// m_cVectorHeroContainDis (0, -65, 0), so the third hero lands at y = -130. Dictionary.Add
	/// throws if two heroes share an Id.
	/// </summary>
	private void AddHeroContain(Hero hero)
	{
		GameObject heroObj = UnityEngine.Object.Instantiate(this.m_cResHero) as GameObject;
		heroObj.transform.parent = this.m_cHeroParent.transform;
		heroObj.transform.localScale = Vector3.one;
		heroObj.transform.localPosition = this.m_cVectorHeroContainNextPos;
		this.m_cVectorHeroContainNextPos += this.m_cVectorHeroContainDis;
		UILabel nameLabel = heroObj.transform.Find("HeroName").GetComponent<UILabel>();
		UISprite iconSprite = heroObj.transform.Find("HeroIcon").GetComponent<UISprite>();
		GameObject selectObj = heroObj.transform.Find("Select").gameObject;
		selectObj.SetActiveRecursively(false);
		string heroName = hero.Name;
		// Names longer than four characters become their first three characters plus "...". A
		// five-character name shows three characters and the dots; a four-character name stays
		// whole.
		if (heroName.Length > 4)
		{
			heroName = heroName.Substring(0, 3);
			heroName += "...";
		}
		nameLabel.text = hero.GetHeroQualityColor() + heroName;
		nameLabel.effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);
		// The lord (HERO_QUALITY_PLAYER) takes the player portrait atlas, both here and on the large
		// icon in SetHeroInfo.
		bool isPlayer = hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
		GameGUIUtility.GUISetHeroIconMiddle(iconSprite, hero.Icon, isPlayer);
		GUIComponentEvent guicomponentEvent = heroObj.AddComponent<GUIComponentEvent>();
		// The Hero object itself is the click argument, so OnHeroContain gets the instance
		// captured at build time, not a fresh lookup.
		guicomponentEvent.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(this.OnHeroContain), new object[]
		{
			hero
		});
		this.m_mapHeroContains.Add(hero.Id, heroObj);
	}

	/// <summary>
	/// Fills up to MaxCapacity slots in sorted order. slotIndex counts grid cells and itemIndex
	/// walks the sorted list; an item rejected by the tag advances only itemIndex. Once items run
	/// out, tag 0 pads with empty cells up to capacity, while tags 1 and 2 just advance slotIndex
	/// until the loop ends. Items beyond capacity are not shown. Example: MaxCapacity 4, tag 0, two
	/// items gives two item cells at slots 0 and 1 and empty cells at 2 and 3.
	/// </summary>
	private void RefreshItemContain()
	{
		if (this.m_cItemParent == null)
		{
			return;
		}
		int childCount = this.m_cItemParent.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			Transform child = this.m_cItemParent.transform.GetChild(i);
			UnityEngine.Object.Destroy(child.gameObject);
		}
		this.m_mapItemContains.Clear();
		this.m_cVectorItemContainNextPos = Vector3.zero;
		ItemProperty itemProperty = Role.ROLE.GetItemProperty();
		List<ItemBase> allItem = itemProperty.GetAllItem();
		allItem.Sort(new Comparison<ItemBase>(this.OnCompareItem));
		int itemIndex = 0;
		int slotIndex = 0;
		while (slotIndex < itemProperty.MaxCapacity)
		{
			if (itemIndex < allItem.Count)
			{
				// Tag 1 keeps only equipment and tag 2 only non-equipment items; tag 0 takes every
				// item in the first branch, so the "|| tag == 0" in the second branch is never
				// reached.
				if ((this.m_iCurSelectTag == 1 && allItem[itemIndex].Type == GAME_DEFINE.ITEM_TYPE_EQUIP) || this.m_iCurSelectTag == 0)
				{
					this.AddItemContain(slotIndex, allItem[itemIndex]);
					slotIndex++;
				}
				else if ((this.m_iCurSelectTag == 2 && allItem[itemIndex].Type != GAME_DEFINE.ITEM_TYPE_EQUIP) || this.m_iCurSelectTag == 0)
				{
					this.AddItemContain(slotIndex, allItem[itemIndex]);
					slotIndex++;
				}
				itemIndex++;
			}
			else if (this.m_iCurSelectTag == 0)
			{
				this.AddItemContain(slotIndex, null);
				slotIndex++;
			}
			else
			{
				slotIndex++;
			}
		}
	}

	/// <summary>
	/// Sorts by TableID descending, then StarLevel descending; a full tie returns 0. Example:
	/// TableID 500 sorts before 300, and of two TableID 500 items with stars 3 and 1 the 3-star
	/// comes first.
	/// </summary>
	private int OnCompareItem(ItemBase item1, ItemBase item2)
	{
		int result = 0;
		if (item1.TableID > item2.TableID)
		{
			result = -1;
		}
		else if (item1.TableID < item2.TableID)
		{
			result = 1;
		}
		else if (item1.StarLevel > item2.StarLevel)
		{
			result = -1;
		}
		else if (item1.StarLevel < item2.StarLevel)
		{
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// The cell position comes from the slot index alone: five columns per row, spaced by
	/// m_cVectorItemContainDis (75, -75). Slot 7 is column 2, row 1, so it sits at local (150,
	/// -75). Empty cells (null item) get no click handler and no map entry, so only real items can
	/// be selected.
	/// </summary>
	private void AddItemContain(int bagIndex, ItemBase item)
	{
		int column = bagIndex % 5;
		int row = bagIndex / 5;
		this.m_cVectorItemContainNextPos.x = this.m_cVectorItemContainDis.x * (float)column;
		this.m_cVectorItemContainNextPos.y = this.m_cVectorItemContainDis.y * (float)row;
		GameObject itemObj = UnityEngine.Object.Instantiate(this.m_cResItem) as GameObject;
		itemObj.transform.parent = this.m_cItemParent.transform;
		itemObj.transform.localScale = Vector3.one;
		if (item != null)
		{
			itemObj.name = "Item_" + item.TableID;
		}
		itemObj.transform.localPosition = this.m_cVectorItemContainNextPos;
		GameObject itemSelect = itemObj.transform.Find("Select").gameObject;
		UILabel numLabel = itemObj.transform.Find("Num").GetComponent<UILabel>();
		UISprite iconSprite = itemObj.transform.Find("Icon").GetComponent<UISprite>();
		if (item == null)
		{
			itemSelect.SetActiveRecursively(false);
			numLabel.text = string.Empty;
			iconSprite.gameObject.SetActiveRecursively(false);
		}
		else
		{
			itemSelect.SetActiveRecursively(false);
			// Equipment hides the count label; every other type shows item.Count.
			if (item.Type == GAME_DEFINE.ITEM_TYPE_EQUIP)
			{
				numLabel.gameObject.SetActiveRecursively(false);
			}
			else
			{
				numLabel.gameObject.SetActiveRecursively(true);
				numLabel.text = item.Count.ToString();
			}
			iconSprite.gameObject.SetActiveRecursively(true);
			iconSprite.spriteName = item.Img;
			GUIComponentEvent guicomponentEvent = itemObj.AddComponent<GUIComponentEvent>();
			guicomponentEvent.AddIntputDelegate(new GUIComponentEvent.OnInputFunc(this.OnItem), new object[]
			{
				item
			});
			// Keyed by the item instance ID; Dictionary.Add throws on a duplicate ID.
			this.m_mapItemContains.Add(item.ID, itemObj);
		}
	}

	/// <summary>
	/// Item click. Clears any earlier item or equip-slot highlight, stores the new item ID,
	/// refreshes the buttons and highlights the cell. It then opens the tip matching the item's
	/// type and redraws hero stats as a preview. A type outside the five handled here opens no tip.
	/// </summary>
	private void OnItem(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			this.m_cGUIMgr.HidenAllTips();
			ItemBase itemBase = (ItemBase)arg[0];
			int slotIndex = 0;
			// The tip's position depends only on a column. The loop counts the map keys enumerated
			// before the clicked ID, and count % 5 indexes m_lstGUIBagItemInfoPos. Example: a
			// count of 7 gives column 2 and a tip at (-398, 130).
			foreach (long itemID in this.m_mapItemContains.Keys)
			{
				if (itemID == itemBase.ID)
				{
					break;
				}
				slotIndex++;
			}
			int column = slotIndex % 5;
			if (this.m_lCurSelectItemID != -1L)
			{
				// Requires the previous ID to still have a cell in m_mapItemContains. OnTag clears
				// the selection before it rebuilds the grid.
				GameObject oldItemObj = this.m_mapItemContains[this.m_lCurSelectItemID];
				GameObject oldItemSelect = oldItemObj.transform.Find("Select").gameObject;
				oldItemSelect.SetActiveRecursively(false);
			}
			if (this.m_iCurSelectHeroItemIndex != -1)
			{
				GameObject oldEquipSelect = this.m_lstHeroEquips[this.m_iCurSelectHeroItemIndex].transform.Find("Select").gameObject;
				oldEquipSelect.SetActiveRecursively(false);
				this.m_iCurSelectHeroItemIndex = -1;
			}
			this.m_lCurSelectItemID = itemBase.ID;
			this.RefreshButtonState();
			GameObject itemObj = this.m_mapItemContains[itemBase.ID];
			GameObject itemSelect = itemObj.transform.Find("Select").gameObject;
			itemSelect.SetActiveRecursively(true);
			if (itemBase.Type == GAME_DEFINE.ITEM_TYPE_BUNDLE)
			{
				// Bundle and use-able tips receive the selected hero ID; the compose and special
				// tips do not.
				GUIBundleTip guiboundTip = this.m_cGUIMgr.GetGUIBoundTip();
				guiboundTip.HeroID = this.m_lCurSelectHeroID;
				guiboundTip.BEnable = true;
				guiboundTip.Item = itemBase;
				guiboundTip.Show();
				guiboundTip.SetLocalPos(this.m_lstGUIBagItemInfoPos[column, 0], this.m_lstGUIBagItemInfoPos[column, 1]);
			}
			else if (itemBase.Type == GAME_DEFINE.ITEM_TYPE_USE_ABLE)
			{
				GUIUseAbleTip guiableTip = this.m_cGUIMgr.GetGUIAbleTip();
				guiableTip.HeroID = this.m_lCurSelectHeroID;
				guiableTip.BEnable = true;
				guiableTip.Item = itemBase;
				guiableTip.Show();
				guiableTip.SetLocalPos(this.m_lstGUIBagItemInfoPos[column, 0], this.m_lstGUIBagItemInfoPos[column, 1]);
			}
			else if (itemBase.Type == GAME_DEFINE.ITEM_TYPE_COMPOSE)
			{
				GUIComposeTip guicomposeTip = this.m_cGUIMgr.GetGUIComposeTip();
				guicomposeTip.Item = itemBase;
				guicomposeTip.BEnable = true;
				guicomposeTip.Show();
				guicomposeTip.SetLocalPos(this.m_lstGUIBagItemInfoPos[column, 0], this.m_lstGUIBagItemInfoPos[column, 1]);
			}
			else if (itemBase.Type == GAME_DEFINE.ITEM_TYPE_EQUIP)
			{
				// BIsEquiped false marks this as a bag item. OnHeroEquip opens the same tip with
				// true for an item already worn.
				GUIEquipTip guiequipTip = this.m_cGUIMgr.GetGUIEquipTip();
				guiequipTip.Item = itemBase;
				guiequipTip.BEnable = true;
				guiequipTip.BIsEquiped = false;
				guiequipTip.HeroID = this.m_lCurSelectHeroID;
				guiequipTip.Show();
				guiequipTip.SetLocalPos(this.m_lstGUIBagItemInfoPos[column, 0], this.m_lstGUIBagItemInfoPos[column, 1]);
			}
			else if (itemBase.Type == GAME_DEFINE.ITEM_TYPE_SPECIAL)
			{
				GUISpecialTip guispecialTip = this.m_cGUIMgr.GetGUISpecialTip();
				guispecialTip.Item = itemBase;
				guispecialTip.Show();
				guispecialTip.SetLocalPos(this.m_lstGUIBagItemInfoPos[column, 0], this.m_lstGUIBagItemInfoPos[column, 1]);
			}
			// Runs after the new item ID is stored, so the stat labels show what equipping the
			// selected item would change.
			Hero hero = Role.ROLE.GetHeroProperty().GetHero(this.m_lCurSelectHeroID);
			this.SetHeroInfo(hero);
		}
	}

	/// <summary>
	/// Order matters. CreateGUI comes first so the tag buttons and containers exist. The tag is
	/// reset to All before Refresh builds the grid. The panel is moved back to (0, 0) because Hiden
	/// parks it at 10000 on each axis.
	/// </summary>
	public override void Show()
	{
		this.CreateGUI();
		this.m_iCurSelectTag = 0;
		for (int i = 0; i < 3; i++)
		{
			if (this.m_iCurSelectTag == i)
			{
				GameGUIUtility.SetTagState(this.m_lstTagBtns[i], true);
			}
			else
			{
				GameGUIUtility.SetTagState(this.m_lstTagBtns[i], false);
			}
		}
		this.Refresh();
		base.SetLocalPos(0f, 0f);
		base.Show();
		this.CheckGuide();
	}

	/// <summary>
	/// Clearing the selected hero makes the next Show pick the default lord again. The
	/// panel is moved far off screen as well as hidden.
	/// </summary>
	public override void Hiden()
	{
		this.m_lCurSelectHeroID = -1L;
		this.m_lCurSelectItemID = -1L;
		this.m_iCurSelectHeroItemIndex = -1;
		this.m_bIsEquiped = false;
		this.RefreshButtonState();
		base.SetLocalPos(Vector3.one * 10000f);
		this.m_cGUIBagItemInfo.Hiden();
		base.Hiden();
	}

	/// <summary>
	/// The item info sub-panel is created in CreateGUI, so the null check covers a bag that was
	/// never shown.
	/// </summary>
	public override void Destory()
	{
		if (this.m_cGUIBagItemInfo != null)
		{
			this.m_cGUIBagItemInfo.Destory();
		}
		base.Destory();
	}

	/// <summary>
	/// Hides the item info sub-panel, then rebuilds the hero column, which also redraws the hero
	/// details, and the item grid. The tag and the selection are kept.
	/// </summary>
	public override void Refresh()
	{
		this.CheckGuide();
		if (this.m_cGUIBagItemInfo != null)
		{
			this.m_cGUIBagItemInfo.Hiden();
		}
		this.RefreshHeroContain();
		this.RefreshItemContain();
	}

	/// <summary>
	/// Update calls this; it returns while the panel has not been created.
	/// </summary>
	public void RefreshMoneyGold()
	{
		if (this.m_cGUIObject == null)
		{
			return;
		}
		BaseProperty baseProperty = Role.ROLE.GetBaseProperty();
		this.m_cLabelGold.text = baseProperty.Gold.ToString();
	}

	/// <summary>
	/// A null hero blanks the detail area. Otherwise it totals hp and damage from the two equipped
	/// items, each scaled by star level through GameLogicManager. When a bag item is selected, it
	/// also computes the change in damage, hp, strength and intelligence if that item replaced the
	/// one in its EquipPos slot, or the item's full value if that slot is empty. Each label shows
	/// its value followed by a coloured delta.
	/// </summary>
	private void SetHeroInfo(Hero hero)
	{
		if (hero == null)
		{
			this.m_cSpriteHeroIcon.gameObject.SetActiveRecursively(false);
			this.m_cLabelHeroName.text = string.Empty;
			this.m_cLabelHeroLevel.text = string.Empty;
			this.m_cLabelHeroFightPoint.text = string.Empty;
			this.m_cLabelHeroStrength.text = string.Empty;
			this.m_cLabelHeroIntelligence.text = string.Empty;
			this.m_cLabelHeroArmyHp.text = string.Empty;
			this.m_cLabelHeroArmyDamage.text = string.Empty;
			UISprite firstIcon = this.m_lstHeroEquips[0].transform.Find("Icon").GetComponent<UISprite>();
			GameObject firstSelect = this.m_lstHeroEquips[0].transform.Find("Select").gameObject;
			firstIcon.gameObject.SetActiveRecursively(false);
			firstSelect.SetActiveRecursively(false);
			UISprite secondIcon = this.m_lstHeroEquips[1].transform.Find("Icon").GetComponent<UISprite>();
			GameObject secondSelect = this.m_lstHeroEquips[1].transform.Find("Select").gameObject;
			secondIcon.gameObject.SetActiveRecursively(false);
			secondSelect.SetActiveRecursively(false);
			return;
		}
		ItemBase firstEquip = hero.GetEquipItemByIndex(0);
		ItemBase secondEquip = hero.GetEquipItemByIndex(1);
		// Item lookup is skipped when nothing is selected. An item whose EquipPos is neither 1 nor
		// 2 leaves every delta at zero.
		ItemBase selectedItem = (this.m_lCurSelectItemID != -1L) ? Role.ROLE.GetItemProperty().GetItemById(this.m_lCurSelectItemID) : null;
		int damageTotal = 0;
		int moveSpeedTotal = 0;
		int hpTotal = 0;
		int damageDelta = 0;
		int hpDelta = 0;
		int strengthDelta = 0;
		int intelligenceDelta = 0;
		float attackSpeedTotal = 0f;
		Buff attBuff = Role.ROLE.GetBaseProperty().GetAttBuff();
		// The factor scales hp, damage and all deltas at display time. An attack buff whose table
		// IParam is 20 gives 1 + 20/100 = 1.2, so 150 hp shows as 180. The strength and
		// intelligence base values are shown unscaled; only their deltas are scaled.
		float buffFactor = 1f;
		if (attBuff != null)
		{
			buffFactor += Singleton<BuffTableManager>.GetInstance().GetBuff(attBuff.m_iID).IParam / 100f;
		}
		if (firstEquip != null)
		{
			damageTotal += GameLogicManager.GetItemLevelUpValueDamage(firstEquip.IDamageOffset, firstEquip.StarLevel);
			hpTotal += GameLogicManager.GetItemLevelUpValueHp(firstEquip.IHpOffset, firstEquip.StarLevel);
			attackSpeedTotal += firstEquip.FAttackSpeedOffset;
			moveSpeedTotal += firstEquip.IMoveSpeedOffset;
			// Example: an equipped item worth 40 damage and a selected item for the same slot
			// worth 55 give damageDelta 15. With that slot empty, the delta would be the full 55.
			if (selectedItem != null && selectedItem.EquipPos == 1)
			{
				damageDelta = GameLogicManager.GetItemLevelUpValueDamage(selectedItem.IDamageOffset, selectedItem.StarLevel) - GameLogicManager.GetItemLevelUpValueDamage(firstEquip.IDamageOffset, firstEquip.StarLevel);
				hpDelta = GameLogicManager.GetItemLevelUpValueHp(selectedItem.IHpOffset, selectedItem.StarLevel) - GameLogicManager.GetItemLevelUpValueHp(firstEquip.IHpOffset, firstEquip.StarLevel);
				strengthDelta = GameLogicManager.GetItemLevelUpValueSTR(selectedItem.Strength, selectedItem.StarLevel) - GameLogicManager.GetItemLevelUpValueSTR(firstEquip.Strength, firstEquip.StarLevel);
				intelligenceDelta = GameLogicManager.GetItemLevelUpValueINT(selectedItem.Intelligence, selectedItem.StarLevel) - GameLogicManager.GetItemLevelUpValueINT(firstEquip.Intelligence, firstEquip.StarLevel);
			}
		}
		else if (selectedItem != null && selectedItem.EquipPos == 1)
		{
			damageDelta = GameLogicManager.GetItemLevelUpValueDamage(selectedItem.IDamageOffset, selectedItem.StarLevel);
			hpDelta = GameLogicManager.GetItemLevelUpValueHp(selectedItem.IHpOffset, selectedItem.StarLevel);
			strengthDelta = GameLogicManager.GetItemLevelUpValueSTR(selectedItem.Strength, selectedItem.StarLevel);
			intelligenceDelta = GameLogicManager.GetItemLevelUpValueINT(selectedItem.Intelligence, selectedItem.StarLevel);
		}
		if (secondEquip != null)
		{
			damageTotal += GameLogicManager.GetItemLevelUpValueDamage(secondEquip.IDamageOffset, secondEquip.StarLevel);
			hpTotal += GameLogicManager.GetItemLevelUpValueHp(secondEquip.IHpOffset, secondEquip.StarLevel);
			attackSpeedTotal += secondEquip.FAttackSpeedOffset;
			moveSpeedTotal += secondEquip.IMoveSpeedOffset;
			if (selectedItem != null && selectedItem.EquipPos == 2)
			{
				damageDelta = GameLogicManager.GetItemLevelUpValueDamage(selectedItem.IDamageOffset, selectedItem.StarLevel) - GameLogicManager.GetItemLevelUpValueDamage(secondEquip.IDamageOffset, secondEquip.StarLevel);
				hpDelta = GameLogicManager.GetItemLevelUpValueHp(selectedItem.IHpOffset, selectedItem.StarLevel) - GameLogicManager.GetItemLevelUpValueHp(secondEquip.IHpOffset, secondEquip.StarLevel);
				strengthDelta = GameLogicManager.GetItemLevelUpValueSTR(selectedItem.Strength, selectedItem.StarLevel) - GameLogicManager.GetItemLevelUpValueSTR(secondEquip.Strength, secondEquip.StarLevel);
				intelligenceDelta = GameLogicManager.GetItemLevelUpValueINT(selectedItem.Intelligence, selectedItem.StarLevel) - GameLogicManager.GetItemLevelUpValueINT(secondEquip.Intelligence, secondEquip.StarLevel);
			}
		}
		else if (selectedItem != null && selectedItem.EquipPos == 2)
		{
			damageDelta = GameLogicManager.GetItemLevelUpValueDamage(selectedItem.IDamageOffset, selectedItem.StarLevel);
			hpDelta = GameLogicManager.GetItemLevelUpValueHp(selectedItem.IHpOffset, selectedItem.StarLevel);
			strengthDelta = GameLogicManager.GetItemLevelUpValueSTR(selectedItem.Strength, selectedItem.StarLevel);
			intelligenceDelta = GameLogicManager.GetItemLevelUpValueINT(selectedItem.Intelligence, selectedItem.StarLevel);
		}
		this.m_cSpriteHeroIcon.gameObject.SetActiveRecursively(true);
		bool isPlayer = hero.Quality == GAME_DEFINE.HERO_QUALITY_PLAYER;
		GameGUIUtility.GUISetHeroIconBig(this.m_cSpriteHeroIcon, hero.Icon, isPlayer);
		this.m_cLabelHeroName.text = hero.GetHeroQualityColor() + hero.Name;
		this.m_cLabelHeroName.effectColor = Hero.GetHeroQualityOutLineColor(hero.Quality);
		this.m_cLabelHeroLevel.text = hero.Level.ToString();
		int scoreDelta = GameLogicManager.CalcHeroEquipScoreItemOffset(hero, selectedItem);
		// Fight points use CalcHeroEquipScoreItemOffset rather than the deltas above, and
		// selectedItem may be null. Like the other labels, a positive difference gets one colour
		// tag and a "+", a negative one another tag with its own minus sign, and zero shows the
		// bare value.
		if (scoreDelta == 0)
		{
			this.m_cLabelHeroFightPoint.text = hero.IHeroWeaponScore.ToString();
		}
		else if (scoreDelta > 0)
		{
			this.m_cLabelHeroFightPoint.text = hero.IHeroWeaponScore + "[719970] +" + scoreDelta;
		}
		else
		{
			this.m_cLabelHeroFightPoint.text = hero.IHeroWeaponScore + "[C88383] " + scoreDelta;
		}
		UISprite firstEquipIcon = this.m_lstHeroEquips[0].transform.Find("Icon").GetComponent<UISprite>();
		GameObject firstEquipSelect = this.m_lstHeroEquips[0].transform.Find("Select").gameObject;
		if (firstEquip == null)
		{
			firstEquipIcon.gameObject.SetActiveRecursively(false);
			firstEquipSelect.SetActiveRecursively(false);
		}
		else
		{
			// The marker stays on only for the slot recorded in m_iCurSelectHeroItemIndex, so a
			// redraw keeps an equip-slot selection visible.
			if (this.m_iCurSelectHeroItemIndex != 0)
			{
				firstEquipSelect.SetActiveRecursively(false);
			}
			firstEquipIcon.gameObject.SetActiveRecursively(true);
			firstEquipIcon.spriteName = firstEquip.Img;
		}
		UISprite secondEquipIcon = this.m_lstHeroEquips[1].transform.Find("Icon").GetComponent<UISprite>();
		GameObject secondEquipSelect = this.m_lstHeroEquips[1].transform.Find("Select").gameObject;
		if (secondEquip == null)
		{
			secondEquipIcon.gameObject.SetActiveRecursively(false);
			secondEquipSelect.SetActiveRecursively(false);
		}
		else
		{
			if (this.m_iCurSelectHeroItemIndex != 1)
			{
				secondEquipSelect.SetActiveRecursively(false);
			}
			secondEquipIcon.gameObject.SetActiveRecursively(true);
			secondEquipIcon.spriteName = secondEquip.Img;
		}
		if (strengthDelta == 0)
		{
			this.m_cLabelHeroStrength.text = hero.Strength.ToString();
		}
		else if (strengthDelta > 0)
		{
			this.m_cLabelHeroStrength.text = hero.Strength + "[719970] +" + (int)((float)strengthDelta * buffFactor);
		}
		else
		{
			this.m_cLabelHeroStrength.text = hero.Strength + "[C88383] " + (int)((float)strengthDelta * buffFactor);
		}
		if (intelligenceDelta == 0)
		{
			this.m_cLabelHeroIntelligence.text = hero.Intelligence.ToString();
		}
		else if (intelligenceDelta > 0)
		{
			this.m_cLabelHeroIntelligence.text = hero.Intelligence + "[719970] +" + (int)((float)intelligenceDelta * buffFactor);
		}
		else
		{
			this.m_cLabelHeroIntelligence.text = hero.Intelligence + "[C88383] " + (int)((float)intelligenceDelta * buffFactor);
		}
		if (hpDelta == 0)
		{
			// Scaling in float and then casting to int truncates toward zero: 25 * 1.2 shows as
			// 30, and -7 * 1.2 = -8.4 shows as -8.
			this.m_cLabelHeroArmyHp.text = ((int)((float)hpTotal * buffFactor)).ToString();
		}
		else if (hpDelta > 0)
		{
			this.m_cLabelHeroArmyHp.text = (int)((float)hpTotal * buffFactor) + "[719970] +" + (int)((float)hpDelta * buffFactor);
		}
		else
		{
			this.m_cLabelHeroArmyHp.text = (int)((float)hpTotal * buffFactor) + "[C88383] " + (int)((float)hpDelta * buffFactor);
		}
		if (damageDelta == 0)
		{
			this.m_cLabelHeroArmyDamage.text = ((int)((float)damageTotal * buffFactor)).ToString();
		}
		else if (damageDelta > 0)
		{
			this.m_cLabelHeroArmyDamage.text = (int)((float)damageTotal * buffFactor) + "[719970] +" + (int)((float)damageDelta * buffFactor);
		}
		else
		{
			this.m_cLabelHeroArmyDamage.text = (int)((float)damageTotal * buffFactor) + "[C88383] " + (int)((float)damageDelta * buffFactor);
		}
	}

	/// <summary>
	/// Equip slot click. Nothing happens when no hero is selected or the slot is empty. Otherwise
	/// it moves the highlight from any item or other slot to this one, clears the item selection,
	/// and opens the equip tip flagged as worn.
	/// </summary>
	private void OnHeroEquip(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			this.m_cGUIMgr.HidenAllTips();
			int equipIndex = (int)arg[0];
			if (this.m_lCurSelectHeroID == -1L)
			{
				return;
			}
			Hero hero = Role.ROLE.GetHeroProperty().GetHero(this.m_lCurSelectHeroID);
			ItemBase equipItem = hero.GetEquipItemByIndex(equipIndex);
			if (equipItem == null)
			{
				return;
			}
			if (this.m_iCurSelectHeroItemIndex != -1)
			{
				GameObject oldEquipSelect = this.m_lstHeroEquips[this.m_iCurSelectHeroItemIndex].transform.Find("Select").gameObject;
				oldEquipSelect.SetActiveRecursively(false);
			}
			if (this.m_lCurSelectItemID != -1L)
			{
				GameObject oldItemObj = this.m_mapItemContains[this.m_lCurSelectItemID];
				GameObject oldItemSelect = oldItemObj.transform.Find("Select").gameObject;
				oldItemSelect.SetActiveRecursively(false);
				this.m_lCurSelectItemID = -1L;
				this.RefreshButtonState();
			}
			this.m_iCurSelectHeroItemIndex = equipIndex;
			GameObject equipSelect = this.m_lstHeroEquips[this.m_iCurSelectHeroItemIndex].transform.Find("Select").gameObject;
			equipSelect.SetActiveRecursively(true);
			GUIEquipTip guiequipTip = this.m_cGUIMgr.GetGUIEquipTip();
			guiequipTip.Item = equipItem;
			guiequipTip.HeroID = this.m_lCurSelectHeroID;
			guiequipTip.BIsEquiped = true;
			guiequipTip.BEnable = true;
			guiequipTip.Show();
			guiequipTip.SetLocalPos(this.m_lstGUIBagEquipItemInfoPos[equipIndex, 0], this.m_lstGUIBagEquipItemInfoPos[equipIndex, 1]);
			// Has to be set after the item ID is cleared. RefreshButtonState resets m_bIsEquiped
			// whenever an item ID is set, and only its -1 branch shows Equip with the XieXia
			// take-off text that makes OnUse send an unequip.
			this.m_bIsEquiped = true;
			this.RefreshButtonState();
		}
	}

	private void OnClose(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			this.m_cGUIMgr.HidenAllTips();
			this.Hiden();
		}
	}

	/// <summary>
	/// Switching tags clears the item selection and highlights only the chosen tag. It then
	/// rebuilds the grid and moves the drag panel back to its start so the new list is not left
	/// scrolled.
	/// </summary>
	private void OnTag(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			this.m_cGUIMgr.HidenAllTips();
			int tag = (int)arg[0];
			this.m_iCurSelectTag = tag;
			this.m_lCurSelectItemID = -1L;
			this.RefreshButtonState();
			for (int i = 0; i < 3; i++)
			{
				if (tag == i)
				{
					GameGUIUtility.SetTagState(this.m_lstTagBtns[i], true);
				}
				else
				{
					GameGUIUtility.SetTagState(this.m_lstTagBtns[i], false);
				}
			}
			this.RefreshItemContain();
			this.m_cDragPanelItem.MoveAbsolute(Vector3.zero);
			this.m_cDragPanelItem.ResetPosition();
		}
	}

	private void OnSell(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			this.m_cGUIMgr.HidenAllTips();
			if (this.m_lCurSelectItemID != -1L)
			{
				this.m_cGUIMgr.GetGUILoading().Show();
				Singleton<SendAgent>.GetInstance().ReqItemDiscard(this.m_lCurSelectItemID);
			}
			if (this.m_iCurSelectHeroItemIndex != -1)
			{
				this.m_cGUIMgr.GetMessage().ShowMessageYes("已装备物品不可出售");
			}
		}
	}

	/// <summary>
	/// Shared by Use, All Use and Equip. A selected worn slot (index set and m_bIsEquiped true)
	/// sends an unequip for that slot's item. Otherwise the selected bag item's table type decides:
	/// bundles and equipment send ReqItemUse with isAll, use-able items go through UseAble, and
	/// mission items do nothing. The else path expects m_lCurSelectItemID to name an existing item.
	/// </summary>
	private void OnUse(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			this.m_cGUIMgr.HidenAllTips();
			bool isAll = (bool)arg[0];
			if (this.m_iCurSelectHeroItemIndex != -1 && this.m_bIsEquiped)
			{
				ItemBase itemBase = Role.ROLE.GetHeroProperty().GetHero(this.m_lCurSelectHeroID).GetAllEquItem()[this.m_iCurSelectHeroItemIndex];
				this.m_cGUIMgr.GetGUILoading().Show();
				Singleton<SendAgent>.GetInstance().ReqItemUnEquip(itemBase.ID, this.m_lCurSelectHeroID);
			}
			else
			{
				ItemBase itemById = Role.ROLE.GetItemProperty().GetItemById(this.m_lCurSelectItemID);
				ItemTable item = Singleton<ItemTableManager>.GetInstance().GetItem(itemById.TableID);
				switch (item.Type)
				{
				case GAME_DEFINE.ITEM_TYPE_BUNDLE:
					if (this.m_lCurSelectItemID != -1L)
					{
						this.m_cGUIMgr.GetGUILoading().Show();
						Singleton<SendAgent>.GetInstance().ReqItemUse(this.m_lCurSelectItemID, this.m_lCurSelectHeroID, isAll);
					}
					break;
				case GAME_DEFINE.ITEM_TYPE_USE_ABLE:
					this.UseAble(item.ID, isAll);
					break;
				case GAME_DEFINE.ITEM_TYPE_EQUIP:
					if (this.m_iCurSelectHeroItemIndex != -1 && this.m_bIsEquiped)
					{
						long iD = Role.ROLE.GetHeroProperty().GetHero(this.m_lCurSelectHeroID).GetAllEquItem()[this.m_iCurSelectHeroItemIndex].ID;
						this.m_cGUIMgr.GetGUILoading().Show();
						Singleton<SendAgent>.GetInstance().ReqItemUnEquip(iD, this.m_lCurSelectHeroID);
					}
					else if (this.m_lCurSelectItemID != -1L)
					{
						this.m_cGUIMgr.GetGUILoading().Show();
						Singleton<SendAgent>.GetInstance().ReqItemUse(this.m_lCurSelectItemID, this.m_lCurSelectHeroID, isAll);
					}
					break;
				case GAME_DEFINE.ITEM_TYPE_MISSION:
					break;
				// Compose items are not sent to the server here; the bag closes and the item
				// level-up screen opens.
				case GAME_DEFINE.ITEM_TYPE_COMPOSE:
					this.Hiden();
					this.m_cGUIMgr.GetGUIItemLevelUpEnter().Show();
					break;
				}
			}
		}
	}

	/// <summary>
	/// A few table IDs are handled locally. One group opens the role hero info screen on tag 1 and
	/// hides the bag. Another switches chat to a fixed channel and shows it, or shows a message if
	/// there is no chat. One is refused while buff 102 is active. Every other ID sends ReqItemUse
	/// with the selected item and hero.
	/// </summary>
	private void UseAble(int nTableID, bool isAll)
	{
		UnityEngine.Debug.Log("UseAble " + nTableID);
		if (nTableID == 50051 || nTableID == 50052 || nTableID == 50104 || nTableID == 50105 || nTableID == 50106 || nTableID == 50107)
		{
			this.m_cGUIMgr.GetRoleHeroInfo().Show();
			this.m_cGUIMgr.GetRoleHeroInfo().ShowTag(1);
			this.m_cGUIMgr.GetGUIBag().Hiden();
		}
		else if (nTableID == 50040)
		{
			if (this.m_cGUIMgr.getGUIChat() != null)
			{
				this.m_cGUIMgr.getGUIChat().OnPoPSelectionChange("[e3d6af]世界");
				this.m_cGUIMgr.getGUIChat().Show();
			}
			else
			{
				this.m_cGUIMgr.GetMessage().ShowMessageYes("这个道具现在已经没用了");
			}
			this.m_cGUIMgr.GetGUIBag().Hiden();
		}
		else if (nTableID == 80001)
		{
			// Scans the role's buff list for ID 102; a match shows a message and sends nothing.
			bool flag = false;
			foreach (Buff buff in Role.ROLE.GetBaseProperty().LstBuff)
			{
				UnityEngine.Debug.Log("buff = " + buff.m_iID);
				if (buff.m_iID == 102)
				{
					flag = true;
					break;
				}
			}
			if (flag)
			{
				this.m_cGUIMgr.GetMessage().ShowMessageYes("有更高级的BUFF正在生效");
			}
			else
			{
				this.m_cGUIMgr.GetGUILoading().Show();
				Singleton<SendAgent>.GetInstance().ReqItemUse(this.m_lCurSelectItemID, this.m_lCurSelectHeroID, isAll);
			}
		}
		else
		{
			this.m_cGUIMgr.GetGUILoading().Show();
			Singleton<SendAgent>.GetInstance().ReqItemUse(this.m_lCurSelectItemID, this.m_lCurSelectHeroID, isAll);
		}
	}

	/// <summary>
	/// Runs only when a hero is selected. Asks for confirmation with error message table entry
	/// 4116; the request goes out only after yes, in ProcessDiscard.
	/// </summary>
	private void OnDiscard(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			this.m_cGUIMgr.HidenAllTips();
			if (this.m_lCurSelectHeroID != -1L)
			{
				ErrorMessageTable errorMessage = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4116);
				this.m_cGUIMgr.GetMessage().ShowMessageYesNo(errorMessage.MessageText, new GUIMessage.OnPressYesNo(this.ProcessDiscard), new object[0]);
			}
		}
	}

	/// <summary>
	/// Reads m_lCurSelectItemID when the answer arrives, so it discards whatever item is selected
	/// at that moment.
	/// </summary>
	private void ProcessDiscard(bool bYes, object[] obj)
	{
		if (bYes)
		{
			this.m_cGUIMgr.GetGUILoading().Show();
			Singleton<SendAgent>.GetInstance().ReqItemDiscard(this.m_lCurSelectItemID);
		}
	}

	/// <summary>
	/// Hides the bag, which also clears its selection, before showing the shop and requesting its
	/// contents.
	/// </summary>
	private void OnShop(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			this.m_cGUIMgr.HidenAllTips();
			this.Hiden();
			this.m_cGUIMgr.GetGUIShop().Show();
			Singleton<SendAgent>.GetInstance().ReqShop();
		}
	}

	private void OnItemContainer(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.DRAG)
		{
		}
	}

	/// <summary>
	/// Hero click. Clears the old hero highlight and any equip-slot selection, stores the new hero
	/// ID and redraws the details. The item selection is kept, so the new hero previews the same
	/// selected item.
	/// </summary>
	private void OnHeroContain(GUI_INPUT_INFO info, object[] arg)
	{
		if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
		{
			this.m_cGUIMgr.HidenAllTips();
			Hero hero = (Hero)arg[0];
			GameObject heroObj = this.m_mapHeroContains[hero.Id];
			if (this.m_lCurSelectHeroID != -1L)
			{
				GameObject oldHeroObj = this.m_mapHeroContains[this.m_lCurSelectHeroID];
				GameObject oldHeroSelect = oldHeroObj.transform.Find("Select").gameObject;
				oldHeroSelect.SetActiveRecursively(false);
			}
			if (this.m_iCurSelectHeroItemIndex != -1)
			{
				GameObject oldEquipSelect = this.m_lstHeroEquips[this.m_iCurSelectHeroItemIndex].transform.Find("Select").gameObject;
				oldEquipSelect.SetActiveRecursively(false);
				this.m_iCurSelectHeroItemIndex = -1;
				this.m_bIsEquiped = false;
				this.RefreshButtonState();
			}
			this.m_lCurSelectHeroID = hero.Id;
			GameObject heroSelect = heroObj.transform.Find("Select").gameObject;
			heroSelect.SetActiveRecursively(true);
			this.SetHeroInfo(hero);
		}
	}

	/// <summary>
	/// Returns true on every call, and each call rewrites the gold label.
	/// </summary>
	public override bool Update()
	{
		this.RefreshMoneyGold();
		return true;
	}

	/// <summary>
	/// With no item selected, it shows Use and disables every button, unless m_bIsEquiped is set;
	/// then Equip is shown enabled with the XieXia text. With an item selected, it clears
	/// m_bIsEquiped and shows Equip (ZhuangBei text) or Use by type. All Use follows the table's
	/// CanAllUse. Use is enabled for use-able, compose and bundle types. Discard is enabled except
	/// for table ID 55002, and Equip is enabled in every case.
	/// </summary>
	public void RefreshButtonState()
	{
		if (this.m_lCurSelectItemID == -1L)
		{
			if (this.m_cGUIObject == null)
			{
				return;
			}
			this.m_cequip.SetActiveRecursively(false);
			this.m_cuse.SetActiveRecursively(true);
			GameGUIUtility.SetGreenImageButtonEnable(this.m_callUse, false);
			GameGUIUtility.SetGreenImageButtonEnable(this.m_cuse, false);
			GameGUIUtility.SetRedImageButtonEnable(this.m_cequip, false);
			GameGUIUtility.SetRedImageButtonEnable(this.m_cdiscard, false);
			if (this.m_bIsEquiped)
			{
				this.m_cequip.SetActiveRecursively(true);
				this.m_cuse.SetActiveRecursively(false);
				GameGUIUtility.SetRedImageButtonEnable(this.m_cequip, true);
				UISprite equipTxt = this.m_cequip.transform.Find("Txt").GetComponent<UISprite>();
				equipTxt.spriteName = GUIBag.GUI_STR_BTN_EQUIP_DOWN_TXT;
			}
			return;
		}
		this.m_bIsEquiped = false;
		ItemBase itemById = Role.ROLE.GetItemProperty().GetItemById(this.m_lCurSelectItemID);
		// An ID that GetItemById no longer finds leaves the buttons as they were.
		if (itemById == null)
		{
			return;
		}
		ItemTable item = Singleton<ItemTableManager>.GetInstance().GetItem(itemById.TableID);
		if (item.Type == GAME_DEFINE.ITEM_TYPE_EQUIP)
		{
			UISprite equipTxt = this.m_cequip.transform.Find("Txt").GetComponent<UISprite>();
			equipTxt.spriteName = "ZhuangBei";
			this.m_cequip.SetActiveRecursively(true);
			this.m_cuse.SetActiveRecursively(false);
		}
		else
		{
			this.m_cequip.SetActiveRecursively(false);
			this.m_cuse.SetActiveRecursively(true);
		}
		// Case-sensitive match against "TRUE"; any other text, including "true", disables All Use.
		if (item.CanAllUse.Equals("TRUE"))
		{
			GameGUIUtility.SetGreenImageButtonEnable(this.m_callUse, true);
		}
		else
		{
			GameGUIUtility.SetGreenImageButtonEnable(this.m_callUse, false);
		}
		if (item.Type == GAME_DEFINE.ITEM_TYPE_USE_ABLE || item.Type == GAME_DEFINE.ITEM_TYPE_COMPOSE || item.Type == GAME_DEFINE.ITEM_TYPE_BUNDLE)
		{
			GameGUIUtility.SetGreenImageButtonEnable(this.m_cuse, true);
		}
		else
		{
			GameGUIUtility.SetGreenImageButtonEnable(this.m_cuse, false);
		}
		if (item.ID == 55002)
		{
			GameGUIUtility.SetRedImageButtonEnable(this.m_cdiscard, false);
		}
		else
		{
			GameGUIUtility.SetRedImageButtonEnable(this.m_cdiscard, true);
		}
		GameGUIUtility.SetRedImageButtonEnable(this.m_cequip, true);
	}

	/// <summary>
	/// Starts the guide manager when the base check reports a guide. Show calls this once through
	/// Refresh and again at its end.
	/// </summary>
	public override bool CheckGuide()
	{
		bool flag = base.CheckGuide();
		if (flag)
		{
			Singleton<GUIGuideManager>.GetInstance().StartGuide();
		}
		return flag;
	}

	/// <summary>
	/// Resource and child paths inside the bag prefab; CreateGUI, AddHeroContain and AddItemContain
	/// repeat these strings as literals.
	/// </summary>
	private const string RES_MAIN = "Bag/GUIBag";

	private const string RES_ITEM = "Bag/GUIBagItemContain";

	private const string RES_HERO = "Bag/GUIBagHeroIconContain";

	private const string GUI_BTN_CLOSE = "Buttons/Close";

	private const string GUI_BTN_ALLUSE = "Buttons/all_Use";

	private const string GUI_BTN_DISCARD = "Buttons/DisCard";

	private const string GUI_BTN_EQUIP = "Buttons/Equip";

	private const string GUI_BTN_USE = "Buttons/Use";

	private const string GUI_BTN_TAG_ALL = "Buttons/Tag/All";

	private const string GUI_BTN_TAG_EQUIP = "Buttons/Tag/Equip";

	private const string GUI_BTN_TAG_OTHER = "Buttons/Tag/Other";

	private const string GUI_BTN_USE_AND_EQUIP_DOWN = "Buttons/Use";

	private const string GUI_BTN_SHOP = "Buttons/Shop";

	private const string GUI_OBJ_ITEM_PARENT = "Dats/ItemParent";

	private const string GUI_OBJ_HERO_PARENT = "Dats/HeroParent";

	private const string GUI_LABEL_GOLD = "Dats/Gold";

	private const string GUI_LABEL_HERO_NAME = "Dats/HeroName";

	private const string GUI_LABEL_HERO_LEVEL = "Dats/HeroLevel";

	private const string GUI_LABEL_HERO_FIGHT_POINT = "Dats/HeroFightPoint";

	private const string GUI_LABEL_HERO_STRENGTH = "Dats/HeroStrength";

	private const string GUI_LABEL_HERO_INTELLIGENCE = "Dats/HeroIntelligence";

	private const string GUI_LABEL_HERO_ARMY_HP = "Dats/HeroArmyHp";

	private const string GUI_LABEL_HERO_ARMY_DAMAGE = "Dats/HeroArmyDamage";

	private const string GUI_OBJ_HERO_EQUIP = "Dats/HeroEquip";

	private const string GUI_SPRITE_HERO_EQUIP_ICON = "Icon";

	private const string GUI_SPRITE_HERO_EQUIP_SELECT = "Select";

	private const string GUI_SPRITE_HERO_ICON = "Dats/HeroIcon";

	private const string GUI_LABEL_HERO_CONTAIN_HERO_NAME = "HeroName";

	private const string GUI_SPRITE_HERO_CONTAIN_HERO_ICON = "HeroIcon";

	private const string GUI_OBJ_HERO_CONTAIN_SELECT = "Select";

	private const string GUI_LABEL_ITEM_CONTAIN_NUM = "Num";

	private const string GUI_SPRITE_ITEM_CONTAIN_ICON = "Icon";

	private const string GUI_OBJ_ITEM_CONTAIN_SELECT = "Select";

	private const string GUI_STR_BTN_USE_TXT = "ShiYong";

	/// <summary>
	/// Sprite name for the Equip button text when a worn item is selected; the bag-item state uses
	/// "ZhuangBei" as a literal.
	/// </summary>
	private const string GUI_STR_BTN_EQUIP_DOWN_TXT = "XieXia";

	/// <summary>
	/// Grid column count. AddItemContain and OnItem use the literal 5, so this has to change
	/// together with them.
	/// </summary>
	private const int GUI_BAG_PAGE_ITEM_WIDTH_NUM = 5;

	private const int GUI_TAG_ALL = 0;

	private const int GUI_TAG_EQUIP = 1;

	private const int GUI_TAG_OTHER = 2;

	private const int GUI_TAG_MAX = 3;

	private GameObject m_cResItem;

	private GameObject m_cResHero;

	private GameObject m_cItemParent;

	private GameObject m_cHeroParent;

	private UILabel m_cLabelGold;

	private UISprite m_cSpriteHeroIcon;

	private UILabel m_cLabelHeroName;

	private UILabel m_cLabelHeroLevel;

	private UILabel m_cLabelHeroFightPoint;

	private UILabel m_cLabelHeroStrength;

	private UILabel m_cLabelHeroIntelligence;

	private UILabel m_cLabelHeroArmyHp;

	private UILabel m_cLabelHeroArmyDamage;

	private UIDraggablePanel m_cDragPanelItem;

	private GameObject m_callUse;

	private GameObject m_cdiscard;

	private GameObject m_cuse;

	private GameObject m_cequip;

	/// <summary>
	/// Item tip positions, indexed [column, 0 for x / 1 for y] with a column from 0 to 4, as
	/// computed in OnItem.
	/// </summary>
	private float[,] m_lstGUIBagItemInfoPos = new float[,]
	{
		{
			-246f,
			130f
		},
		{
			-168f,
			130f
		},
		{
			-398f,
			130f
		},
		{
			-330f,
			130f
		},
		{
			-250f,
			130f
		}
	};

	/// <summary>
	/// Equip tip positions indexed by slot 0 or 1; both rows hold the same point.
	/// </summary>
	private float[,] m_lstGUIBagEquipItemInfoPos = new float[,]
	{
		{
			-153f,
			130f
		},
		{
			-153f,
			130f
		}
	};

	private int m_iAddItemIndex;

	/// <summary>
	/// Next hero row position. It is reset to zero on each rebuild and advanced by
	/// m_cVectorHeroContainDis after each row.
	/// </summary>
	private Vector3 m_cVectorHeroContainNextPos = Vector3.zero;

	private Vector3 m_cVectorHeroContainDis = new Vector3(0f, -65f, 0f);

	private Vector3 m_cVectorItemContainNextPos = Vector3.zero;

	/// <summary>
	/// Item grid spacing: x per column, and a negative y per row so rows go downward.
	/// </summary>
	private Vector3 m_cVectorItemContainDis = new Vector3(75f, -75f, 0f);

	private GameObject[] m_lstHeroEquips = new GameObject[2];

	private GameObject[] m_lstTagBtns = new GameObject[3];

	/// <summary>
	/// 0 all, 1 equipment, 2 other; Show resets it to 0.
	/// </summary>
	private int m_iCurSelectTag;

	/// <summary>
	/// True while a worn equip slot, not a bag item, is the selection. OnHeroEquip sets it; item
	/// selection, hero clicks and Hiden clear it.
	/// </summary>
	private bool m_bIsEquiped;

	/// <summary>
	/// -1 means nothing selected. The click handlers keep the item ID and the equip slot index
	/// mutually exclusive, while the hero ID stays set as either one changes.
	/// </summary>
	private long m_lCurSelectItemID = -1L;

	private int m_iCurSelectHeroItemIndex = -1;

	private long m_lCurSelectHeroID = -1L;

	private int m_iCurSelectItemPage;

	private bool m_bDragPrev;

	private bool m_bDragNext;

	private GUIBagItemInfo m_cGUIBagItemInfo;

	/// <summary>
	/// Hero id to row object, filled by AddHeroContain and used to move the Select marker between
	/// rows.
	/// </summary>
	private Dictionary<long, GameObject> m_mapHeroContains = new Dictionary<long, GameObject>();

	/// <summary>
	/// Item instance ID to cell, for non-empty cells only. Its key enumeration order also supplies
	/// the count OnItem turns into a tip column.
	/// </summary>
	private Dictionary<long, GameObject> m_mapItemContains = new Dictionary<long, GameObject>();
}
