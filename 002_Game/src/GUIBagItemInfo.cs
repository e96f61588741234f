/*
 * Runs the bag's item detail popup for a single item. The item comes from the player's bag or from
 * one hero's equipment, chosen by BIsInBag, LCurShowItemID and LCurTargetHeroID. Callers set these
 * before calling Refresh. Show builds and wires the prefab, and Refresh fills the equipment or
 * other-item layout, the star rating and the button captions. RefreshFromTable shows a table entry
 * with all actions hidden. Button handlers send equip, unequip, use or discard requests behind the
 * loading panel. Closing resets the bag's selection.
 */
using UnityEngine;
using Game.Utili;
using Game.Base;

public class GUIBagItemInfo : GUIBase {
    const string RES_MAIN = "Bag/BagItemInfo";
    const string GUI_LABEL_NAME = "Dats/Name";
    const string GUI_LABEL_LVDISCRIBE = "Display/LV_lable";
    const string GUI_LABEL_LEVEL = "Dats/Level";
    const string GUI_OBJ_TYPE_EQUIP = "Equip";
    const string GUI_OBJ_TYPE_OTHER = "Other";
    const string GUI_LABEL_TYPE = "Other/Type";
    const string GUI_LABEL_DESCRIPT = "Other/Descript";
    const string GUI_LABEL_FIGHT_POINT = "Equip/FightPoint";
    const string GUI_LABEL_STRENGTH = "Equip/Strength";
    const string GUI_LABEL_INTELLIGENCE = "Equip/Intelligence";
    const string GUI_LABEL_SOLDIER_HP = "Equip/SoldierHp";
    const string GUI_LABEL_SOLDIER_DES = "Equip/Army_shengming_num_lable";
    const string GUI_BTN_EQUIP = "Buttons/Equip";
    const string GUI_BTN_USE = "Buttons/Use";
    const string GUI_BTN_DISCARD = "Buttons/DisCard";
    const string GUI_BTN_CLOSE = "Buttons/Close";
    const string ITEM_LEVEL_START_PATH = "Dats/LevelStart";
    const string GUI_BTN_TXT = "Txt";

    /// <summary>
    /// These label and object references are set only by CreateGUI. They stay null until Show has
    /// run, so Refresh, RefreshFromTable and UpdateSelectItem must not be called before it.
    /// </summary>
    UILabel m_cLabelName = null;
    UILabel m_cLabelFightPoint = null;
    UILabel m_cLabelLevel = null;
    UILabel m_cLabelLvDiscribe = null;
    UILabel m_cLabelStrength = null;
    UILabel m_cLabelIntelligence = null;
    /// <summary>
    /// Caption for the soldier bonus in m_cLabelSoldierHp. It switches between the HP text and the
    /// damage text, whichever bonus is shown.
    /// </summary>
    UILabel m_cLableSoldierAdd = null;
    UILabel m_cLabelSoldierHp = null;
    UILabel m_cLabelType = null;
    UILabel m_cLabelDescript = null;
    /// <summary>
    /// Ten star sprites, each standing for two star levels. UpdateSelectItem fills them and Hiden
    /// disables them.
    /// </summary>
    UISprite[] m_vecItemLevelStart = null;
    GameObject m_cObjEquip = null;
    GameObject m_cObjOther = null;
    GameObject m_cBtnEquip = null;
    GameObject m_cBtnUse = null;
    GameObject m_cBtnDisCard = null;


    /// <summary>
    /// Selects the data source for Refresh: true reads the bag, false reads the target hero's
    /// equipment. The same flag picks the equip or unequip caption and request.
    /// </summary>
    bool m_bIsInBag = false;
    /// <summary>
    /// Refresh, UpdateSelectItem, every action handler and the discard confirmation all read this
    /// ID.
    /// </summary>
    long m_lCurShowItemID = -1; //显示道具的id(英雄物品才需要)
    /// <summary>
    /// When the item comes from a hero, Refresh uses this ID to find that hero. Equip, use and
    /// unequip requests also send it.
    /// </summary>
    long m_lCurTargetHeroID = -1; //当前选取的英雄ID

    public GUIBagItemInfo(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL1;
    }
    public long LCurShowItemID
    {
        set { m_lCurShowItemID = value;}
        get { return m_lCurShowItemID;}
    }
    public long LCurTargetHeroID
    {
        set { m_lCurTargetHeroID = value; }
        get { return m_lCurTargetHeroID; }
    }
    public bool BIsInBag
    {
        set { m_bIsInBag = value;}
        get { return m_bIsInBag;}
    }

    public override void Initialize()
    {
        
    }

    /// <summary>
    /// CreateGUI returns at once after the first build, so later Show calls reuse the same
    /// instance. Refresh is a separate step that fills it.
    /// </summary>
    public override void Show()
    {
        CreateGUI();
        
        base.Show();
    }

    public override void Hiden()
    {
        // The stars are turned off so a later item without a rating does not show stale ones. The
        // loop assumes the ten-entry array that CreateGUI builds.
        if (m_vecItemLevelStart != null)
        {
            for (int loop = 0; loop < 10; ++loop)
            {
                if (m_vecItemLevelStart[loop] != null)
                {
                    m_vecItemLevelStart[loop].enabled = false;
                }
            }
        }
        
        // Parking the popup 100000 units away keeps it out of view while the instance stays alive
        // for reuse.
        SetLocalPos(Vector3.one * 100000);
        base.Hiden();
    }

    public override void Destory()
    {

        base.Destory();
    }

    /// <summary>
    /// Looks the item up in the bag or on the target hero, then fills one of two layouts. Equipment
    /// gets stats, stars and equip or unequip. Everything else gets a description, a type caption
    /// and a use button. item_base is used without a null check, so the item must exist in the
    /// chosen source.
    /// </summary>
    public override void Refresh()
    {
        ItemBase item_base;

        if (m_bIsInBag == true)
        {
            item_base = Role.ROLE.GetItemProperty().GetItemById(m_lCurShowItemID);
        }
        else
        {
            // GetHero is called with m_lCurTargetHeroID, so the hero ID must be valid whenever
            // m_bIsInBag is false.
            item_base = Role.ROLE.GetHeroProperty().GetHero(m_lCurTargetHeroID).GetEquipItemByID(m_lCurShowItemID);
        }

        // Discard is reactivated on every Refresh because RefreshFromTable deactivates it.
        m_cBtnDisCard.SetActiveRecursively(true);
        if (item_base.Type == (int)GAME_DEFINE.ITEM_TYPE_EQUIP) //装备
        {
            m_cObjEquip.SetActiveRecursively(true);
            m_cObjOther.SetActiveRecursively(false);
            m_cBtnEquip.SetActiveRecursively(true);//显示配装按钮
            m_cBtnUse.SetActiveRecursively(false);
            m_cLabelFightPoint.text = item_base.IFightPoint.ToString();
            m_cLabelStrength.text = item_base.Strength.ToString();
            m_cLabelIntelligence.text = item_base.Intelligence.ToString();

            // Only one soldier bonus is shown, and HP takes priority over damage; if both are
            // zero, the labels are blanked.
            if (item_base.IHpOffset > 0)
            {
                m_cLabelSoldierHp.text = item_base.IHpOffset.ToString();
                m_cLableSoldierAdd.text = "部队生命:";
            }
            else if (item_base.IDamageOffset > 0)
            {
                m_cLabelSoldierHp.text = GameLogicManager.GetItemLevelUpValueDamage(item_base.IDamageOffset, item_base.StarLevel).ToString();
                m_cLableSoldierAdd.text = "部队伤害:";
            }
            else
            {
                m_cLabelSoldierHp.text = string.Empty;
                m_cLableSoldierAdd.text = string.Empty;
            }

            // For items with a positive EquipPos, UpdateSelectItem redraws the stars. It also
            // overwrites the stat labels above with star-adjusted values, so the raw values
            // written here remain only for other items.
            UpdateSelectItem(item_base.ID);

            // The same button equips from the bag or unequips from a hero. OnEquip branches on the
            // same flag, so the caption always matches the request sent.
            if (m_bIsInBag == true)
            {
                UISprite sprite = m_cBtnEquip.transform.Find(GUI_BTN_TXT).GetComponent<UISprite>();
                sprite.spriteName = "ZhuangBei";
                sprite.MakePixelPerfect();
            }
            else
            {
                UISprite sprite = m_cBtnEquip.transform.Find(GUI_BTN_TXT).GetComponent<UISprite>();
                sprite.spriteName = "XieXia";
                sprite.MakePixelPerfect();
            }

            // The discard button is disabled while advance task 1305 or 1312 exists. It is also
            // disabled when task 1312 is found among the completed ability tasks. Only when all
            // lookups return null is it enabled.
            Task task1305 = Role.ROLE.GetTaskProperty().GetAdvanceTask(1305);
            Task task1312 = Role.ROLE.GetTaskProperty().GetAdvanceTask(1312);

            if(task1312 == null)
            {
                task1312 = Role.ROLE.GetTaskProperty().GetCompleteAbilityTask(1312);
            }

            if (task1305 != null || task1312 != null)
            {
                GameGUIUtility.SetRedImageButtonEnable(m_cBtnDisCard, false);
            }
            else
            {
                GameGUIUtility.SetRedImageButtonEnable(m_cBtnDisCard, true);
            }
        }
        else if(item_base.Type == (int)GAME_DEFINE.ITEM_TYPE_COMPOSE) //材料
        {
            // Materials hide the equipment block and the equip button, and show the use button
            // instead.
            m_cObjEquip.SetActiveRecursively(false);
            m_cObjOther.SetActiveRecursively(true);
            m_cBtnEquip.SetActiveRecursively(false);
            m_cBtnUse.SetActiveRecursively(true);//显示使用按钮
            m_cLabelDescript.text = item_base.Describe;
            m_cLabelType.text = "材料";

            // For materials the use button opens the item level-up screen in OnUse, so its text
            // sprite differs from the ordinary use caption.
            UISprite sprite = m_cBtnUse.transform.Find(GUI_BTN_TXT).GetComponent<UISprite>();
            sprite.spriteName = "LianHua";
            sprite.MakePixelPerfect();
        }
        else
        {
            m_cObjEquip.SetActiveRecursively(false);
            m_cObjOther.SetActiveRecursively(true);
            m_cBtnEquip.SetActiveRecursively(false);
            m_cBtnUse.SetActiveRecursively(true);//显示使用按钮
            m_cLabelDescript.text = item_base.Describe;

            // A type other than bundle, mission or usable has no case here, so the type label
            // keeps whatever text it held before.
            switch (item_base.Type)
            {
                case (int)(GAME_DEFINE.ITEM_TYPE_BUNDLE):
                    m_cLabelType.text = "宝箱";
                    break;
                case (int)(GAME_DEFINE.ITEM_TYPE_MISSION):
                    m_cLabelType.text = "任务物品";
                    break;
                case (int)(GAME_DEFINE.ITEM_TYPE_USE_ABLE):
                    m_cLabelType.text = "消耗品";
                    break;
            }
            UISprite sprite = m_cBtnUse.transform.Find(GUI_BTN_TXT).GetComponent<UISprite>();
            sprite.spriteName = "Shiyong";
            sprite.MakePixelPerfect();
        }

        m_cLabelName.text = item_base.Name;

        // A hero level requirement takes priority over an honour level requirement. If both are
        // zero or below, the caption and the value are both blanked.
        if (item_base.Level > 0)
        {
            m_cLabelLvDiscribe.text = "英雄等级: ";
            m_cLabelLevel.text = item_base.Level.ToString();
        }
        else if (item_base.HonourLevel > 0)
        {
            m_cLabelLvDiscribe.text = "声望等级: ";
            m_cLabelLevel.text = item_base.HonourLevel.ToString();
        }
        else
        {
            m_cLabelLvDiscribe.text = string.Empty;
            m_cLabelLevel.text = string.Empty;
        }

        base.Refresh();
    }

     /// <summary>
     /// Shows a catalogue entry by table ID instead of an owned item. No star rating is drawn, and
     /// every action button is hidden, including discard. The GUI must already exist from Show,
     /// because the cached labels are used directly.
     /// </summary>
     public void RefreshFromTable(int nItemID)
     {
         ItemTable item_base = Singleton<ItemTableManager>.GetInstance().GetItem(nItemID);

         if (item_base.Type == (int)GAME_DEFINE.ITEM_TYPE_EQUIP) //装备
         {
             m_cObjEquip.SetActiveRecursively(true);
             m_cObjOther.SetActiveRecursively(false);
             m_cBtnEquip.SetActiveRecursively(false);
             m_cBtnUse.SetActiveRecursively(false);
             m_cBtnDisCard.SetActiveRecursively(false);
             // Fight points come from the table entry alone, without the star level that
             // UpdateSelectItem passes for owned items.
             m_cLabelFightPoint.text = ((int)GameLogicManager.CalCulaEquipFightPoint(item_base)).ToString();
             m_cLabelIntelligence.text = item_base.Intelligence.ToString();
             m_cLabelStrength.text = item_base.Strength.ToString();

             if (item_base.IHpOffset > 0)
             {
                 m_cLabelSoldierHp.text = item_base.IHpOffset.ToString();
                 m_cLableSoldierAdd.text = "部队生命:";
             }
             else if (item_base.IDamageOffset > 0)
             {
                 // Unlike Refresh, the damage bonus here is the raw table value, with no
                 // star-level adjustment.
                 m_cLabelSoldierHp.text = item_base.IDamageOffset.ToString();
                 m_cLableSoldierAdd.text = "部队伤害:";
             }
             else
             {
                 m_cLabelSoldierHp.text = string.Empty;
                 m_cLableSoldierAdd.text = string.Empty;
             }
         }
         else if (item_base.Type == (int)GAME_DEFINE.ITEM_TYPE_COMPOSE) //材料
         {
             m_cObjEquip.SetActiveRecursively(false);
             m_cObjOther.SetActiveRecursively(true);
             m_cBtnEquip.SetActiveRecursively(false);
             m_cBtnUse.SetActiveRecursively(false);
             m_cBtnDisCard.SetActiveRecursively(false);
             m_cLabelDescript.text = item_base.Describe;
             m_cLabelType.text = "材料";

             UISprite sprite = m_cBtnUse.transform.Find(GUI_BTN_TXT).GetComponent<UISprite>();
             sprite.spriteName = "LianHua";
             sprite.MakePixelPerfect();
         }
         else
         {
             m_cObjEquip.SetActiveRecursively(false);
             m_cObjOther.SetActiveRecursively(true);
             m_cBtnEquip.SetActiveRecursively(false);
             m_cBtnUse.SetActiveRecursively(false);
             m_cBtnDisCard.SetActiveRecursively(false);
             m_cLabelDescript.text = item_base.Describe;

             switch (item_base.Type)
             {
                 case (int)(GAME_DEFINE.ITEM_TYPE_BUNDLE):
                     m_cLabelType.text = "宝箱";
                     break;
                 case (int)(GAME_DEFINE.ITEM_TYPE_MISSION):
                     m_cLabelType.text = "任务物品";
                     break;
                 case (int)(GAME_DEFINE.ITEM_TYPE_USE_ABLE):
                     m_cLabelType.text = "消耗品";
                     break;
             }
         }

         m_cLabelName.text = item_base.Name;
         // The level is written as it stands, even when zero, and the level caption is not touched
         // here.
         m_cLabelLevel.text = item_base.Level.ToString();
         base.Refresh();
     }

    /// <summary>
    /// Returns at once when the instance exists. This also keeps a second round of
    /// GUIComponentEvent handlers from being added to the same buttons.
    /// </summary>
    void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }

        // The popup is parented under ROOT/Anchor_Center, so that object must be in the scene
        // before the first Show.
        GameObject parentObj = GameObject.Find("ROOT/Anchor_Center");
        m_cGUIObject = Object.Instantiate(Resources.Load(RES_MAIN)) as GameObject;
        SetParent(parentObj.transform);

        //按钮
        m_cBtnEquip = m_cGUIObject.transform.Find(GUI_BTN_EQUIP).gameObject;
        m_cBtnUse = m_cGUIObject.transform.Find(GUI_BTN_USE).gameObject;
        m_cBtnDisCard = m_cGUIObject.transform.Find(GUI_BTN_DISCARD).gameObject;
        GameObject btnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;

        m_cLabelName = m_cGUIObject.transform.Find(GUI_LABEL_NAME).GetComponent<UILabel>();
        m_cLabelFightPoint = m_cGUIObject.transform.Find(GUI_LABEL_FIGHT_POINT).GetComponent<UILabel>();
        m_cLabelLevel = m_cGUIObject.transform.Find(GUI_LABEL_LEVEL).GetComponent<UILabel>();
        m_cLabelLvDiscribe = m_cGUIObject.transform.Find(GUI_LABEL_LVDISCRIBE).GetComponent<UILabel>();
        m_cLabelStrength = m_cGUIObject.transform.Find(GUI_LABEL_STRENGTH).GetComponent<UILabel>();
        m_cLabelIntelligence = m_cGUIObject.transform.Find(GUI_LABEL_INTELLIGENCE ).GetComponent<UILabel>();
        m_cLableSoldierAdd = m_cGUIObject.transform.Find(GUI_LABEL_SOLDIER_DES).GetComponent<UILabel>();
        m_cLabelSoldierHp = m_cGUIObject.transform.Find(GUI_LABEL_SOLDIER_HP).GetComponent<UILabel>();

        m_cObjEquip = m_cGUIObject.transform.Find(GUI_OBJ_TYPE_EQUIP).gameObject;
        m_cObjOther = m_cGUIObject.transform.Find(GUI_OBJ_TYPE_OTHER).gameObject;


        m_cLabelDescript = m_cGUIObject.transform.Find(GUI_LABEL_DESCRIPT).GetComponent<UILabel>();
        m_cLabelType = m_cGUIObject.transform.Find(GUI_LABEL_TYPE).GetComponent<UILabel>();

        GUIComponentEvent guiComEvent;
        guiComEvent = m_cBtnEquip.AddComponent<GUIComponentEvent>();
        guiComEvent.AddIntputDelegate(OnEquip);

        guiComEvent = m_cBtnUse.AddComponent<GUIComponentEvent>();
        guiComEvent.AddIntputDelegate(OnUse);

        guiComEvent = m_cBtnDisCard.AddComponent<GUIComponentEvent>();
        guiComEvent.AddIntputDelegate(OnDisCard);

        guiComEvent = btnClose.AddComponent<GUIComponentEvent>();
        guiComEvent.AddIntputDelegate(OnClose);

        // OnClose is registered on the popup's root object as well as on the close button, so
        // input the root receives also closes it.
        guiComEvent = m_cGUIObject.AddComponent<GUIComponentEvent>();
        guiComEvent.AddIntputDelegate(OnClose);

        // The stars are found by numeric suffix, so index 3 reads Dats/LevelStart3. All of them
        // start disabled until UpdateSelectItem enables them.
        m_vecItemLevelStart = new UISprite[10];
        for (int loop = 0; loop < 10; ++loop)
        {
            m_vecItemLevelStart[loop] = GUI_FINDATION.GET_OBJ_COMPONENT<UISprite>(m_cGUIObject, ITEM_LEVEL_START_PATH + loop.ToString());
            m_vecItemLevelStart[loop].enabled = false;
        }

    }
    /// <summary>
    /// Searches the bag first, then each hero's equipment, and stops at the first match. The item
    /// must be found, because itemBase is read without a check after the search. The rating and
    /// stat rewrite apply only to items with a positive EquipPos.
    /// </summary>
    public void UpdateSelectItem(long itemID)
    {
        ItemBase itemBase = Role.ROLE.GetItemProperty().GetItemById(itemID);
        if (itemBase == null)
        {
            foreach (Hero hero in Role.ROLE.GetHeroProperty().GetHeros())
            {
                itemBase = hero.GetEquipItemByID(itemID);
                if (itemBase != null)
                {
                    break;
                }
            }
        }

        // Items with an EquipPos of zero or below keep their stars hidden and the stat labels as
        // Refresh set them.
        if (itemBase.EquipPos > 0)
        {
            for (int loop = 0; loop < 10; ++loop)
            {
                m_vecItemLevelStart[loop].enabled = true;
            }

            // Each sprite covers two levels. The first level of a pair sets sprite k to Star2_hei
            // and the second upgrades it to Star, and sprites beyond the rating get Star_hei. For
            // StarLevel 3: sprite 0 becomes Star, sprite 1 Star2_hei, and sprites 2 to 9 Star_hei.
            int loopIcon = 0;
            int loopNum = 0;
            while (loopIcon < 20)
            {
                if (loopNum < itemBase.StarLevel)
                {
                    if (loopNum % 2 == 1)
                        m_vecItemLevelStart[loopNum / 2].spriteName = "Star";
                    else
                    {
                        m_vecItemLevelStart[loopNum / 2].spriteName = "Star2_hei";
                    }

                    ++loopNum;
                    ++loopIcon;
                }
                else
                {
                    // After an odd rating, the last sprite is half filled. Both counters then skip
                    // one step so loopIcon/2 lands on the next free sprite. Capping loopIcon at 20
                    // limits any rating to ten sprites.
                    if (loopNum % 2 == 1)
                    {
                        ++loopNum;
                        ++loopIcon;
                    }
                    else
                    {
                        m_vecItemLevelStart[loopIcon / 2].spriteName = "Star_hei";
                        ++loopIcon;
                    }
                }
            }

            // Stats are recomputed from the base values and the star level, which replaces what
            // Refresh wrote.
            m_cLabelIntelligence.text = GameLogicManager.GetItemLevelUpValueINT(itemBase.Intelligence, itemBase.StarLevel).ToString();
            m_cLabelStrength.text = GameLogicManager.GetItemLevelUpValueSTR(itemBase.Strength, itemBase.StarLevel).ToString();
            m_cLabelFightPoint.text = ((int)GameLogicManager.CalCulaEquipFightPoint(itemBase, itemBase.StarLevel)).ToString();

            // If neither bonus is positive, the soldier labels keep the text Refresh gave them.
            if (itemBase.IHpOffset > 0)
            {
                m_cLabelSoldierHp.text = GameLogicManager.GetItemLevelUpValueHp(itemBase.IHpOffset, itemBase.StarLevel).ToString();
                m_cLableSoldierAdd.text = "部队生命:";
            }
            else if (itemBase.IDamageOffset > 0)
            {
                m_cLabelSoldierHp.text = GameLogicManager.GetItemLevelUpValueDamage(itemBase.IDamageOffset, itemBase.StarLevel).ToString();
                m_cLableSoldierAdd.text = "部队伤害:";
            }
        }
    }

    /// <summary>
    /// From the bag it sends an item-use request naming the target hero. Otherwise it sends an
    /// unequip request for that hero. In both cases the loading panel is shown while the request is
    /// pending.
    /// </summary>
    void OnEquip(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if (m_bIsInBag == true)
            {
                m_cGUIMgr.GetGUILoading().Show();
                Singleton<SendAgent>.GetInstance().ReqItemUse(m_lCurShowItemID, m_lCurTargetHeroID, false);
            }
            else
            {
                m_cGUIMgr.GetGUILoading().Show();
                Singleton<SendAgent>.GetInstance().ReqItemUnEquip(m_lCurShowItemID, m_lCurTargetHeroID);
            }
        }
        
    }

    /// <summary>
    /// The item is looked up in the bag only, and its type comes from the item table through
    /// TableID. Bundles and usables send a use request. Materials hide the bag and open the item
    /// level-up entry screen, and mission items do nothing.
    /// </summary>
    void OnUse(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            ItemBase item_obj = Role.ROLE.GetItemProperty().GetItemById(m_lCurShowItemID);
            ItemTable item_table = Singleton<ItemTableManager>.GetInstance().GetItem(item_obj.TableID);
            switch (item_table.Type)
            {
                case (int)(GAME_DEFINE.ITEM_TYPE_BUNDLE):
                    m_cGUIMgr.GetGUILoading().Show();
                    Singleton<SendAgent>.GetInstance().ReqItemUse(m_lCurShowItemID, m_lCurTargetHeroID, false);
                    break;
                case (int)(GAME_DEFINE.ITEM_TYPE_COMPOSE):
                    m_cGUIMgr.GetGUIBag().Hiden();
                    m_cGUIMgr.GetGUIItemLevelUpEnter().Show();
                    break;
                case (int)(GAME_DEFINE.ITEM_TYPE_MISSION):
                    break;
                case (int)(GAME_DEFINE.ITEM_TYPE_USE_ABLE):
                    m_cGUIMgr.GetGUILoading().Show();
                    Singleton<SendAgent>.GetInstance().ReqItemUse(m_lCurShowItemID, m_lCurTargetHeroID, false);
                    break;
            }
        }
    }
    /// <summary>
    /// An item missing from the bag gets message 4117, and a starred item gets 4115; both offer
    /// only Yes. An unstarred bag item gets 4116 with Yes and No, and only that dialog calls
    /// ProcessDiscard.
    /// </summary>
    void OnDisCard(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            ItemBase item_obj = Role.ROLE.GetItemProperty().GetItemById(m_lCurShowItemID);

            if (item_obj == null)
            {
                ErrorMessageTable table = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4117);
                m_cGUIMgr.GetMessage().ShowMessageYes(table.MessageText);
            }
            else
            {
                if (item_obj.StarLevel > 0)
                {
                    ErrorMessageTable table = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4115);
                    m_cGUIMgr.GetMessage().ShowMessageYes(table.MessageText);
                }
                else
                {
                    ErrorMessageTable table = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4116);
                    m_cGUIMgr.GetMessage().ShowMessageYesNo(table.MessageText, ProcessDiscard);
                }
            }
        }
    }

    /// <summary>
    /// Only a Yes answer sends the discard request. It reads m_lCurShowItemID when the answer
    /// arrives, so that ID must not change while the dialog is open.
    /// </summary>
    void ProcessDiscard(bool bYes, object[] obj)
    {
        if (bYes == true)
        {
            m_cGUIMgr.GetGUILoading().Show();
            Singleton<SendAgent>.GetInstance().ReqItemDiscard(m_lCurShowItemID);
        }
    }

    /// <summary>
    /// Hides the popup, then sets the bag's selected hero item index and item ID to -1 before
    /// refreshing the bag, so no item stays highlighted.
    /// </summary>
    void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();

            m_cGUIMgr.GetGUIBag().ICurSelectHeroItemIndex = -1;
            m_cGUIMgr.GetGUIBag().LCurSelectItemID = -1;
            m_cGUIMgr.GetGUIBag().Refresh();
        }
    }

    /// <summary>
    /// Starts the guide only when the base check reports true, and returns that result unchanged.
    /// </summary>
    public override bool CheckGuide()
    {
        bool ok = base.CheckGuide();
        if (ok)
        {
            Singleton<GUIGuideManager>.GetInstance().StartGuide();
        }
        return ok;
    }
}
