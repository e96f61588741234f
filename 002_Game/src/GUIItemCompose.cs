/*
 * Shows the item crafting panel: a tab per category and, per craftable item, a row with the
 * product, up to five material slots showing owned/required counts, and a Compose button enabled
 * only when every material is held in enough quantity. Show builds the panel once and selects tab
 * 1; selecting a tab destroys the current rows and instantiates one row per ItemComposeTable
 * entry, recorded in m_mapItemObj by product ItemID. Refresh updates those rows in place. Compose
 * sends a request and starts a row effect that Update steps and frees; Hiden clears rows, effect
 * and tip panel.
 */
using System.Collections.Generic;

using UnityEngine;

using Game.Base;
using Game.Utili;

public class GUIItemCompose : GUIBase
{
    private const string GUI_ANCHOR = "Anchor_Center";
    private const string RES_MAIN = "GUIItemCompose/ItemCompose";
    private const string RES_ITEM = "GUIItemCompose/Item";
    //	主界面
    private const string GUI_BTN_CLOSE = "Buttons/Close";
    private const string GUI_TAG_WEAPON = "Buttons/Tag/Weapon";
    private const string GUI_TAG_ARMOR = "Buttons/Tag/Armor";
    private const string GUI_TAG_MEDICINE = "Buttons/Tag/Medicine";
    private const string GUI_TAG_OTHER = "Buttons/Tag/Other";
    private const string GUI_TAG_HERO = "Buttons/Tag/Hero";
    private const string GUI_ITEM_PARENT = "Parent";
    private const string GUI_SPRITE_TAG_BACK = "Back";
    private const string GUI_LABEL_TAG_TXT = "Text";
    //	GUI Child
    private const string GUI_LABEL_ITEM_NAME = "Name";
    private const string GUI_OBJ_ITEM = "ComposeItem";
    private const string GUI_OBJ_MATERIAL_ITEM = "Item";
    private const string GUI_LABEL_ITEM_NUM = "Num";
    private const string GUI_SPRITE_ITEM_ICON = "Icon";
    private const string GUI_BTN_COMPOSE = "Compose";
    //  播放特效
    private const string GUI_COMPOSE_EFFOBJ = "Item/ComposeItem/ComposeEffect";
    private const string GUI_Compose_EFFECT = "Atlas/Battle/ComposeEffect";
    private GameObject m_cResCompose = null;
    /// <summary>
    /// The compose effect now playing; at most one exists, as a new compose, Hiden and Update each
    /// destroy the old one.
    /// </summary>
    private TDEffect m_cComposeEffect = null;

    /// <summary>
    /// Scroll container for the rows; it carries the UIDraggablePanel that SelectTag and OnClose
    /// reset.
    /// </summary>
    private GameObject m_cItemParent = null;
    private GameObject m_cResItem = null;

    /// <summary>
    /// Tab buttons keyed by category 1, 2, 3, 5 and 7; the same key is passed to GetItemCompose to
    /// fetch that tab's rows.
    /// </summary>
    private Dictionary<int, GameObject> m_mapTagObjs = new Dictionary<int, GameObject>();
    /// <summary>
    /// Rows of the current tab keyed by product ItemID; emptied by ClearShowItems and read by
    /// Refresh and OnCompose to find a row.
    /// </summary>
    private Dictionary<int, GameObject> m_mapItemObj = new Dictionary<int, GameObject>();

    /// <summary>
    /// Stays -1 until the first SelectTag, so no previous tab is unhighlighted then.
    /// </summary>
    private int m_iCurTag = -1;

    private Vector3 m_cVectorNextItemPos = Vector3.zero;
    /// <summary>
    /// Each row sits 150 units below the one before, starting at zero: row 0 at y 0, row 2 at y
    /// -300.
    /// </summary>
    private Vector3 m_cVectorNextItemDis = new Vector3(0, -150, 0);

    /// <summary>
    /// Created in CreateGUI, and hidden and destroyed along with this panel.
    /// </summary>
    public GUIBagItemInfo m_cGUIItemInfo = null;
    

    public GUIItemCompose(GUIManager guiMgr)
    : base(guiMgr)
    {

    }

    public override void Initialize()
    {
        m_iID = GUI_DEFINE.GUI_ITEM_COMPLETE;
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public override void Show()
    {
        CreateGUI();

        SetLocalPos(0, 0);

        // Rows are rebuilt on every Show because Hiden destroys them.
        SelectTag(1);

        base.Show();
    }

    public override void Refresh()
    {
        // Works on rows already built for m_iCurTag, looked up by ItemID, so it needs
        // RefreshCurComposeTag to have run for the same tab since the last clear; the dictionary
        // indexer throws for an ItemID with no row.
        List<ItemComposeTable> mapItems = Singleton<ItemTableManager>.GetInstance().GetItemCompose(m_iCurTag);
        ItemProperty itemProperty = Role.ROLE.GetItemProperty();

        for (int i = 0; i < mapItems.Count; ++i)
        {
            GameObject cItem = m_mapItemObj[mapItems[i].ItemID];

            UISprite[] aSpriteNums = new UISprite[5];
            UILabel[] aLabelNums = new UILabel[5];

            GameObject cObjComposeBtn = cItem.transform.Find(GUI_BTN_COMPOSE).gameObject;


            GameObject cObjCompose = cItem.transform.Find(GUI_OBJ_ITEM).gameObject;
            UISprite cSpriteComposeIcon = cObjCompose.transform.Find(GUI_SPRITE_ITEM_ICON).GetComponent<UISprite>();
            UILabel cLabelName = cItem.transform.Find(GUI_LABEL_ITEM_NAME).GetComponent<UILabel>();

            ItemTable cItemCompose = Singleton<ItemTableManager>.GetInstance().GetItem(mapItems[i].ItemID);

            cSpriteComposeIcon.spriteName = cItemCompose.Img;

            cLabelName.text = cItemCompose.Name;

            // Button state is recomputed because owned counts may have changed since the rows were
            // built.
            GameGUIUtility.SetGreenImageButtonEnable(cObjComposeBtn, CheckItemMaterialEnough(mapItems[i]));

            for (int u = 0; u < 5; ++u)
            {
                GameObject cObjCompose1 = cItem.transform.Find(GUI_OBJ_MATERIAL_ITEM + u).gameObject;
                aSpriteNums[u] = cObjCompose1.transform.Find(GUI_SPRITE_ITEM_ICON).GetComponent<UISprite>();
                aLabelNums[u] = cObjCompose1.transform.Find(GUI_LABEL_ITEM_NUM).GetComponent<UILabel>();

                // A zero ID or zero count marks an unused slot, whose icon and label are hidden;
                // filled slots show owned/required, such as 2/3.
                if (mapItems[i].LstComposeItemID[u] == 0 || mapItems[i].LstComposeItemNum[u] == 0)
                {
                    aSpriteNums[u].enabled = false;
                    aLabelNums[u].enabled = false;
                }
                else
                {
                    ItemTable cItemCompose1 = Singleton<ItemTableManager>.GetInstance().GetItem(mapItems[i].LstComposeItemID[u]);
                    aSpriteNums[u].spriteName = cItemCompose1.Img;
                    aLabelNums[u].text = itemProperty.GetItemNum(mapItems[i].LstComposeItemID[u]) + "/" + mapItems[i].LstComposeItemNum[u];
                }
            }
        }

        CheckGuide();

        base.Refresh();
    }

    public override void Hiden()
    {
        // Does nothing when already hidden, so the cleanup below runs once per Show.
        if (IsShow() == false)
        {
            return;
        }

        if (m_cGUIItemInfo != null)
        {
            m_cGUIItemInfo.Hiden();
        }

        if (m_cComposeEffect != null)
        {
            m_cComposeEffect.Destory();
            m_cComposeEffect = null;
        }

        ClearShowItems();

        // Moved off-screen rather than destroyed, so the built panel is kept for the next Show.
        SetLocalPos(Vector3.one * 100000);

        base.Hiden();
    }

    public override void Destory()
    {
        if (m_cGUIItemInfo != null)
        {
            m_cGUIItemInfo.Destory();
        }

        base.Destory();
    }

    public override bool Update()
    {
        // Steps the effect each frame while it plays and frees it as soon as it stops.
        if (m_cComposeEffect != null)
        {
            if (m_cComposeEffect.IsPlay() == true)
            {
                m_cComposeEffect.Update();
            }
            else
            {
                m_cComposeEffect.Destory();
                m_cComposeEffect = null;
            }
        }

        return base.Update();
    }

    private void CreateGUI()
    {
        // Only the first call builds; the row prefab is loaded once and kept in m_cResItem for
        // every later rebuild.
        if (m_cGUIObject != null)
        {
            return;
        }

        GameObject cGUIRoot = GameObject.Find(GUI_ANCHOR);

        m_cResItem = Resources.Load(RES_ITEM) as GameObject;
        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject;

        m_cGUIItemInfo = new GUIBagItemInfo(m_cGUIMgr);

        SetParent(cGUIRoot.transform);
        GameObject cObjClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        GameObject cObjWeapon = m_cGUIObject.transform.Find(GUI_TAG_WEAPON).gameObject;
        GameObject cObjArmor = m_cGUIObject.transform.Find(GUI_TAG_ARMOR).gameObject;
        GameObject cObjMedicine = m_cGUIObject.transform.Find(GUI_TAG_MEDICINE).gameObject;
        GameObject cObjOther = m_cGUIObject.transform.Find(GUI_TAG_OTHER).gameObject;
        GameObject cObjHero = m_cGUIObject.transform.Find(GUI_TAG_HERO).gameObject;

        m_cItemParent = m_cGUIObject.transform.Find(GUI_ITEM_PARENT).gameObject;

        // All tabs start unhighlighted; SelectTag highlights one.
        GameGUIUtility.SetTagState(cObjWeapon, false);
        GameGUIUtility.SetTagState(cObjArmor, false);
        GameGUIUtility.SetTagState(cObjMedicine, false);
        GameGUIUtility.SetTagState(cObjOther, false);
        GameGUIUtility.SetTagState(cObjHero, false);

        m_mapTagObjs.Clear();
        // These keys must match the arguments bound to the tab handlers below, since SelectTag
        // looks the clicked key up here.
        m_mapTagObjs.Add(1, cObjWeapon);
        m_mapTagObjs.Add(2, cObjArmor);
        m_mapTagObjs.Add(3, cObjMedicine);
        m_mapTagObjs.Add(5, cObjOther);
        m_mapTagObjs.Add(7, cObjHero);

        GUIComponentEvent cGUIEvent = cObjClose.AddComponent<GUIComponentEvent>();
        cGUIEvent.AddIntputDelegate(OnClose);

        cGUIEvent = cObjWeapon.AddComponent<GUIComponentEvent>();
        cGUIEvent.AddIntputDelegate(OnTag, 1);

        cGUIEvent = cObjArmor.AddComponent<GUIComponentEvent>();
        cGUIEvent.AddIntputDelegate(OnTag, 2);

        cGUIEvent = cObjMedicine.AddComponent<GUIComponentEvent>();
        cGUIEvent.AddIntputDelegate(OnTag, 3);

        cGUIEvent = cObjOther.AddComponent<GUIComponentEvent>();
        cGUIEvent.AddIntputDelegate(OnTag, 5);

        cGUIEvent = cObjHero.AddComponent<GUIComponentEvent>();
        // The hero tab goes to OnHero, which selects its tab just as OnTag does.
        cGUIEvent.AddIntputDelegate(OnHero, 7);
    }

    private void SelectTag(int index)
    {
        // Unhighlights the tab shown so far, if any.
        if (m_iCurTag != -1)
        {
            GameObject cObj = m_mapTagObjs[m_iCurTag];
            GameGUIUtility.SetTagState(cObj, false);
        }

        GameObject cObjNew = m_mapTagObjs[index];
        GameGUIUtility.SetTagState(cObjNew, true);
        m_iCurTag = index;

        // Scrolls back to the top before the rows are replaced.
        UIDraggablePanel cDragPanel = m_cItemParent.GetComponent<UIDraggablePanel>();
        cDragPanel.ResetPosition();

        // Old rows go first, so m_mapItemObj holds only the new tab's rows when they are added.
        ClearShowItems();

        RefreshCurComposeTag();

        CheckGuide();
    }

    private void ClearShowItems()
    {
        // GameObject.Destroy takes effect at the end of the frame, so GetChild(i) still sees every
        // child while this loop runs.
        int iNum = m_cItemParent.transform.childCount;
        for (int i = 0; i < iNum; ++i)
        {
            GameObject cObj = m_cItemParent.transform.GetChild(i).gameObject;
            GameObject.Destroy(cObj);
        }

        m_mapItemObj.Clear();
    }

    private void RefreshCurComposeTag()
    {
        // No rows are made until CreateGUI has loaded the row prefab.
        if (m_cResItem == null)
        {
            return;
        }

        m_cVectorNextItemPos = Vector3.zero;
        List<ItemComposeTable> mapItems = Singleton<ItemTableManager>.GetInstance().GetItemCompose(m_iCurTag);
        ItemProperty itemProperty = Role.ROLE.GetItemProperty();

        for (int i = 0; i < mapItems.Count; ++i)
        {
            ItemTable itemTable = Singleton<ItemTableManager>.GetInstance().GetItem(mapItems[i].ItemID);

            string strAssetPath = "Item_" + mapItems[i].ItemID;

            // Each row is named Item_<ItemID> and placed at the next slot of the vertical list.
            GameObject cItem = GameObject.Instantiate(m_cResItem) as GameObject;
            cItem.name = strAssetPath;
            cItem.transform.parent = m_cItemParent.transform;
            cItem.transform.localScale = Vector3.one;
            cItem.transform.localPosition = m_cVectorNextItemPos;

            m_cVectorNextItemPos += m_cVectorNextItemDis;

            UISprite[] aSpriteNums = new UISprite[5];
            UILabel[] aLabelNums = new UILabel[5];

            GameObject cObjComposeBtn = cItem.transform.Find(GUI_BTN_COMPOSE).gameObject;


            GameObject cObjCompose = cItem.transform.Find(GUI_OBJ_ITEM).gameObject;
            UISprite cSpriteComposeIcon = cObjCompose.transform.Find(GUI_SPRITE_ITEM_ICON).GetComponent<UISprite>();
            UILabel cLabelName = cItem.transform.Find(GUI_LABEL_ITEM_NAME).GetComponent<UILabel>();

            // 播放特效直接在特效位置留一个UISprite资源，播放时先让其UISprite为Disabled
            GameObject cObjEffect = cItem.transform.Find(GUI_OBJ_ITEM).gameObject;
            UISprite cSpriteEffect1 = cObjEffect.transform.Find("ComposeEffect").GetComponent<UISprite>();
            cSpriteEffect1.enabled = false;

            cSpriteComposeIcon.spriteName = itemTable.Img;
            cLabelName.text = itemTable.Name;

            GUIComponentEvent cGUIEvent = cObjComposeBtn.AddComponent<GUIComponentEvent>();
            // The compose handler receives the product ItemID and the row index.
            cGUIEvent.AddIntputDelegate(OnCompose, mapItems[i].ItemID, i);

            cGUIEvent = cObjCompose.AddComponent<GUIComponentEvent>();
            // The product tip appears 200 left of and 100 above the icon's local position: an icon
            // at (50, 20) gives (-150, 120).
            int iX = (int)cSpriteComposeIcon.transform.localPosition.x - 200;
            int iY = (int)cSpriteComposeIcon.transform.localPosition.y + 100;
            cGUIEvent.AddIntputDelegate(OnHitItem, mapItems[i].ItemID, iX, iY);


            GameGUIUtility.SetGreenImageButtonEnable(cObjComposeBtn, CheckItemMaterialEnough(mapItems[i]));

            for (int u = 0; u < 5; ++u)
            {
                GameObject cObjCompose1 = cItem.transform.Find(GUI_OBJ_MATERIAL_ITEM + u).gameObject;
                aSpriteNums[u] = cObjCompose1.transform.Find(GUI_SPRITE_ITEM_ICON).GetComponent<UISprite>();
                aLabelNums[u] = cObjCompose1.transform.Find(GUI_LABEL_ITEM_NUM).GetComponent<UILabel>();

                // Unused slots are hidden as in Refresh; only filled slots get a tip handler,
                // offset 250 left and 100 up from the slot.
                if (mapItems[i].LstComposeItemID[u] == 0 || mapItems[i].LstComposeItemNum[u] == 0)
                {
                    aSpriteNums[u].enabled = false;
                    aLabelNums[u].enabled = false;
                }
                else
                {
                    ItemTable cItemCompose1 = Singleton<ItemTableManager>.GetInstance().GetItem(mapItems[i].LstComposeItemID[u]);
                    aSpriteNums[u].spriteName = cItemCompose1.Img;
                    aLabelNums[u].text = itemProperty.GetItemNum(mapItems[i].LstComposeItemID[u]) + "/"
                        + mapItems[i].LstComposeItemNum[u];

                    cGUIEvent = cObjCompose1.AddComponent<GUIComponentEvent>();
                    int iX1 = (int)cObjCompose1.transform.localPosition.x - 250;
                    int iY1 = (int)cObjCompose1.transform.localPosition.y + 100;
                    cGUIEvent.AddIntputDelegate(OnHitItem, mapItems[i].LstComposeItemID[u], iX1, iY1);
                }
            }

            // Dictionary.Add throws on a repeated key, so each product ItemID may appear only once
            // in a tab's list.
            m_mapItemObj.Add(mapItems[i].ItemID, cItem);
        }
    }

    private bool CheckItemMaterialEnough(ItemComposeTable itemT)
    {
        // True unless a filled slot needs more than the role owns; it stops at the first short
        // slot. Needing 3 of an item while owning 2 gives false; a recipe with every slot empty
        // gives true.
        bool bSingle = true;
        ItemProperty itemProperty = Role.ROLE.GetItemProperty();

        for (int i = 0; i < 5; ++i)
        {
            int iComposeItemID = itemT.LstComposeItemID[i];
            int iComposeItemNum = itemT.LstComposeItemNum[i];

            if (iComposeItemNum == 0 || iComposeItemID == 0)
            {
                continue;
            }

            int iOwnNum = itemProperty.GetItemNum(iComposeItemID);
            if (iOwnNum < iComposeItemNum)
            {
                bSingle = false;
                break;
            }
        }

        return bSingle;
    }

    //	引导
    public override bool CheckGuide()
    {
        // The base class decides whether a guide step applies here; if so, the guide manager is
        // started.
        bool bGuide = base.CheckGuide();
        if (bGuide == true)
        {
            Singleton<GUIGuideManager>.GetInstance().StartGuide();
        }

        return bGuide;
    }

    private void OnHitItem(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Any open tip is closed before a new one is shown.
            m_cGUIMgr.HidenAllTips();
            int iItemID = (int)arg[0];
            int iX = (int)arg[1];
            int iY = (int)arg[2];
            ItemTable cItemTable = Singleton<ItemTableManager>.GetInstance().GetItem(iItemID);
            // Type 3 items get the equipment tip and all others the compose tip; both are built
            // from a fresh ItemBase of the ID with BEnable false and positioned after Show.
            if (cItemTable.Type == 3)
            {
                GUIEquipTip cGUIEquipTip = m_cGUIMgr.GetGUIEquipTip();
                ItemBase cItem = new ItemBase(iItemID);
                cGUIEquipTip.Item = cItem;
                cGUIEquipTip.BEnable = false;
                cGUIEquipTip.Show();
                cGUIEquipTip.SetLocalPos(iX, iY);
                cGUIEquipTip.CheckGuide();
            }
            else
            {
                GUIComposeTip cGUIComposeTip = m_cGUIMgr.GetGUIComposeTip();
                ItemBase cItem = new ItemBase(iItemID);
                cGUIComposeTip.Item = cItem;
                cGUIComposeTip.BEnable = false;
                cGUIComposeTip.Show();
                cGUIComposeTip.SetLocalPos(iX, iY);
                cGUIComposeTip.CheckGuide();
            }
        }
    }

    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Tips are closed and the scroll reset before hiding.
            m_cGUIMgr.HidenAllTips();
            UIDraggablePanel cDragPanel = m_cItemParent.GetComponent<UIDraggablePanel>();
            cDragPanel.ResetPosition();
            Hiden();
        }
    }

    private void OnTag(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.HidenAllTips();
            int index = (int)arg[0];
            SelectTag(index);
        }
    }

    private void OnHero(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.HidenAllTips();
            int index = (int)arg[0];
            SelectTag(index);
        }
    }

    private void OnCompose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.HidenAllTips();
            int iItemID = (int)arg[0];
            int iGridIndex = (int)arg[1];

            // The compose request is sent and the loading screen shown; the row effect starts at
            // once without waiting for a reply.
            Singleton<SendAgent>.GetInstance().ReqItemCompose(iItemID);
            m_cGUIMgr.GetGUILoading().Show();

            GameObject cObj = m_mapItemObj[iItemID].transform.Find(GUI_OBJ_ITEM).gameObject;
            UISprite cSprite = cObj.transform.Find("ComposeEffect").GetComponent<UISprite>();

            // Any playing effect is destroyed first so only one runs; the new one is parented to
            // the row's product slot at z -100 and plays once.
            m_cResCompose = Resources.Load(GUI_Compose_EFFECT) as GameObject;
            if (m_cComposeEffect != null)
            {
                m_cComposeEffect.Destory();
                m_cComposeEffect = null;
            }
            m_cComposeEffect = new TDEffect(cObj.transform, m_cResCompose.GetComponent<UIAtlas>());
            m_cComposeEffect.SetLocalPos(new Vector3(0f, 0f, -100f));
            m_cComposeEffect.PlayAnimation("idel", Game.Base.TDAnimationMode.Once, 1.0f);
        }
    }
}
