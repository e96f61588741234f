/*
 * Builds and runs the in-game shop window and its quantity-and-purchase dialog on top of the GUI
 * manager's panel system. GUIShop instantiates its panel once on Show and leaves it parked
 * off-screen until Refresh runs. Refresh rebuilds the tag buttons from ShopManager, selects the
 * first tag, shows the player's gold, lays out one row per shop item and moves the panel into
 * view. Clicking a row opens the tip that matches the item's table type. Clicking a row's Buy
 * button shows GUIShopBuy and then passes it the item ID; the panel must be shown first, because
 * that is when its input and cost label are created. GUIShopBuy computes a maximum quantity and
 * unit cost, keeps the cost label in step with the quantity, checks gold and asks for confirmation
 * before sending the buy request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game;
using Game.Utili;
using Game.Base;

public class GUIShop : GUIBase
{
    /// <summary>
    /// Vertical offset passed to SetLocalPos at the end of Refresh, when the panel is moved from
    /// its parked position into view.
    /// </summary>
    private const int GUI_OFFSET_Y = -15;//界面一开始就往下移
    /// <summary>
    /// Added to m_vectorNextTagPos after each tag in RefreshTags, so tags sit at x = 0, 100, 200
    /// and so on.
    /// </summary>
    private const int GUI_TAG_OFFSET_X = 100;//两个标签的间隔
    /// <summary>
    /// Local position given to every tip opened from OnItem, together with GUI_TIP_POSY.
    /// </summary>
    private const int GUI_TIP_POSX = -235;
    private const int GUI_TIP_POSY = 85;
    private const string RES_SHOP_GUI = "GUIShop/Shop";//商店路径
    private const string RES_ITEM = "GUIShop/Shop_Item";
    private const string RES_SHOP_TAG = "GUIShop/Shop_Tag";
    private const string GUI_ANCHOR = "ROOT/Anchor_Center";//Anchor_Center
    private const string GUI_SHOP = "";//商店
    private const string GUI_BTN_CLOSE = "All_Button/CloseButton";//关闭
    private const string GUI_ITEM_PARENT = "Dats/ItemParent";//物品列表
    private const string GUI_BTN_RECHARGE = "All_Button/Recharge";
    private const string GUI_LABEL_GOLD = "Dats/Gold";
    private const string GUI_TAG_PARENT = "All_Button/TagParent";//标签物体的父亲
    /// <summary>
    /// Child names looked up under each instantiated item row in AddItemGameObject.
    /// </summary>
    private const string GUI_ITEM_NAME = "Name";
    private const string GUI_ITEM_SPRITE_ICON = "Icon";
    private const string GUI_ITEM_DESCRIPTION = "Description";
    private const string GUI_ITEM_GOLD = "Gold";
    private const string GUI_ITEM_BACKGROUND = "BackGround";
    private const string GUI_ITEM_BTN_BUY = "Buy";
    private const string GUI_OBJ_HOT = "Hot";
    private const string GUI_OBJ_SUGGEST = "Suggest";

    private GameObject m_cAnchor;//锚点
    private GameObject m_cClose;//关闭按钮
    private GameObject m_cItemParent;//物品列表
    private GameObject m_cTagParent;//标签物体
    private GameObject m_cBtnRecharge;//充值
    private GameObject m_cResItem;
    private GameObject m_cResShopTag;//商店标签的资源
    private int m_nLastSelectItemIndex;//上一次选择的索引
    public int G_nCurrentSelectIndex;//当前选择的索引

    private UILabel m_GoldLabel;

    /// <summary>
    /// Item rows owned by this panel; ClearAllItem destroys every entry before a rebuild.
    /// </summary>
    private List<GameObject> m_lstItems = new List<GameObject>();//物品物体列表
    //key tagid value 标签物体
    private Dictionary<int,GameObject> m_mapTags = new Dictionary<int, GameObject>();
    //Vector3 Dis
    private Vector3 m_vectorNextPos = Vector3.zero;
    /// <summary>
    /// Added after each row, so rows are placed at y = 0, -82, -164 and so on under the item
    /// parent.
    /// </summary>
    private Vector3 m_vectorDis = new Vector3(0,-82,0);

    private Vector3 m_vectorNextTagPos = Vector3.zero;
    private Vector3 m_vectorTagDis = new Vector3(50,0,0);

    /// <summary>
    /// Tag ID from ShopManager.GetTags; used both as the key into m_mapTags and to fetch the item
    /// list in RefreshItems.
    /// </summary>
    private int m_iCurSelectTag;//当前选择的标签
    /// <summary>
    /// Written by OnBuy with the ID of the item whose Buy button was clicked.
    /// </summary>
    private int m_iCurSelectItemID;//购买界面应该读取物品的tableID用

    /// <summary>
    /// Draggable panel on the item parent; reset after rows are rebuilt so the list starts scrolled
    /// to the top.
    /// </summary>
    private UIDraggablePanel m_cDragPanel;//用于移动列表

    public GUIShop(GUIManager guiMgr) : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public override void Initialize()
    {
    }

    public void CreateGUI()
    {
        // Lazy creation: every step below runs only while no panel instance exists, so repeated
        // Show calls reuse the same objects.
        if(m_cGUIObject == null)
        {
            m_cAnchor = GameObject.Find(GUI_ANCHOR);
            m_cResItem = Resources.Load(RES_ITEM) as GameObject;
            m_cResShopTag = Resources.Load(RES_SHOP_TAG) as GameObject;
            GameObject temp = Resources.Load(RES_SHOP_GUI) as GameObject;
            m_cGUIObject = GameObject.Instantiate(temp) as GameObject;
            SetParent(m_cAnchor.transform);
            // Parks the new panel far off-screen; Refresh is what moves it to its visible
            // position.
            SetLocalPos(Vector3.one * 100000f);
            m_cClose= m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
            m_cItemParent = m_cGUIObject.transform.Find(GUI_ITEM_PARENT).gameObject;
            m_cBtnRecharge = m_cGUIObject.transform.Find(GUI_BTN_RECHARGE).gameObject;
            m_cTagParent = m_cGUIObject.transform.Find(GUI_TAG_PARENT).gameObject;
            m_GoldLabel = m_cGUIObject.transform.Find(GUI_LABEL_GOLD).GetComponent<UILabel>();
            m_cDragPanel = m_cItemParent.GetComponent<UIDraggablePanel>();
            // Event components route clicks on the close and recharge buttons into OnClose and
            // OnRecharge.
            GUIComponentEvent temp_compnent = m_cClose.AddComponent<GUIComponentEvent>();
            temp_compnent.AddIntputDelegate(OnClose);
            temp_compnent = m_cBtnRecharge.AddComponent<GUIComponentEvent>();
            temp_compnent.AddIntputDelegate(OnRecharge);
            SetAllTagToNormal();
        }
    }

    public override void Destory()
    {
        base.Destory();
    }

    //只显示不创建物体
    private void ShowAllPrefabs()
    {
        int count = m_lstItems.Count;
        for (int i = 0; i < count; i++)
        {
            m_lstItems[i].SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// arg[0] is the item ID bound to this Buy button in AddItemGameObject.
    /// </summary>
    private void OnBuy(GUI_INPUT_INFO info,object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
            {
                //关闭所有的道具提示框
                m_cGUIMgr.HidenAllTips();
                int ID = (int)arg[0];
                m_iCurSelectItemID = ID;
                GUIShopBuy handle = m_cGUIMgr.GetGUIShopBuy();
                // Show comes before SetBuyItemTableID, because showing loads the buy panel and
                // creates the input and label that SetBuyItemTableID writes.
                handle.Show();
                handle.SetBuyItemTableID(ID);
            }
            break;
        }
    }

    private void OnClose(GUI_INPUT_INFO info,object[] arg)
    {
        if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.HidenAllTips();
            Hiden();
        }
    }

    /// <summary>
    /// arg[0] is the tag ID bound in RefreshTags; all tags are reset, the clicked one is
    /// highlighted and the rows are rebuilt for it.
    /// </summary>
    private void OnTag(GUI_INPUT_INFO info,object[] arg)
    {
        if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int ID = (int)arg[0];
            m_iCurSelectTag = ID;
            SetAllTagToNormal();
            GameGUIUtility.SetTagState(m_mapTags[ID], true);
            RefreshItems();
        }
    }

    /// <summary>
    /// Same recharge flow as GUIShopBuy.OnBuyGold: hide the shop, request the recharge rate from
    /// the server and show the loading panel.
    /// </summary>
    private void  OnRecharge(GUI_INPUT_INFO info,object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            //关闭界面 发送充值比例请求 呼出加载界面
            Hiden();
            Singleton<SendAgent>.GetInstance().ReqRechargeRate();//发送请求包
            m_cGUIMgr.GetGUILoading().Show();
        }
    }

    //设置商店的所有标签为正常状态
    void SetAllTagToNormal()
    {
        Dictionary<int,GameObject>.ValueCollection keys = m_mapTags.Values;
        foreach (var obj in keys)
        {
            GameGUIUtility.SetTagState(obj,false);
        }
    }

    //设置标签为被按下
    void SetTagToPress(int tag)
    {
        m_cGUIMgr.HidenAllTips();
        // The indexer throws KeyNotFoundException for a tag ID not added by RefreshTags.
        GameObject obj = m_mapTags[tag];
        GameGUIUtility.SetTagState(obj,true);
    }

    #region Show and Hiden
    ///打开商店的界面
    public override void Show()
    {
        // Ensures the panel exists before base.Show; it stays off-screen until Refresh positions
        // it.
        CreateGUI();
        base.Show();
    }

    public override void Hiden()
    {
        // Hiding moves the panel off-screen and keeps its objects, so the next Show reuses them
        // without reloading.
        SetLocalPos(Vector3.one * 65535f);
        base.Hiden();
    }
    #endregion

    //刷新界面
    public void Refresh()
    {
        // Does nothing before CreateGUI has built the panel. Tags are rebuilt first because
        // RefreshItems reads the m_iCurSelectTag that RefreshTags sets.
        if (m_cGUIObject == null)
        {
            return;
        }
        RefreshTags();//刷新标签
        RefreshMoney();//刷新钱
        RefreshItems();//刷新物品
        // Moves the panel from its parked position to x 0, y -15.
        SetLocalPos(0, GUI_OFFSET_Y);
    }

    //刷新物品列表
    void RefreshItems()
    {
        ClearAllItem();
        // Rows are rebuilt from the current tag's item list, in the order ShopManager returns
        // them.
        List<ShopItem> temp_items = Singleton<ShopManager>.GetInstance().GetShopItemLists(m_iCurSelectTag);
        foreach (var item in temp_items)
        {
            AddItemGameObject(item);
        }
        m_cDragPanel.ResetPosition();
    }

    void RefreshTags()
    {
        ClearAllTags();
        List<int> iDs = new List<int>();
        List<int> lst_tags = Singleton<ShopManager>.GetInstance().GetTags();
        foreach (var id in lst_tags)
        {
            // The tag ID indexes ShopTags to get the text shown on the tag button.
            string temp_tag = Singleton<ShopManager>.GetInstance().ShopTags[id];
            GameObject temp_go = GameObject.Instantiate(m_cResShopTag) as GameObject;//克隆
            UILabel label = temp_go.transform.Find("Txt").GetComponent<UILabel>();//标签UI文字
            label.text = temp_tag;
            temp_go.transform.parent = m_cTagParent.transform;//当前标签的父亲是所有标签的父亲
            temp_go.transform.localScale = Vector3.one;//大小
            temp_go.transform.localPosition = m_vectorNextTagPos;
            m_vectorNextTagPos += new Vector3(GUI_TAG_OFFSET_X,0,0);//设置下一个标签的偏移位置
            GUIComponentEvent handle = temp_go.AddComponent<GUIComponentEvent>();
            // The tag ID is bound as the event argument and arrives as arg[0] in OnTag.
            handle.AddIntputDelegate(OnTag,id);//点击事件
            m_mapTags.Add(id,temp_go);
        }
        SetAllTagToNormal();
        // Needs at least one tag; with an empty list, lst_tags[0] throws
        // ArgumentOutOfRangeException.
        m_iCurSelectTag = lst_tags[0];//默认第一个按键被点击
        SetTagToPress(m_iCurSelectTag);
    }

    ///刷新钱
    public void RefreshMoney()
    {
        if (m_cGUIObject == null)
        {
            return;
        }
        // Shows the role's current gold; also callable on its own, and it returns early before the
        // panel exists.
        m_GoldLabel.text = Role.ROLE.GetBaseProperty().Gold.ToString();
    }

    void ClearAllItem()
    {
        m_cGUIMgr.HidenAllTips();
        foreach (var item in m_lstItems)
        {
            // DestroyImmediate removes each row at once instead of at the end of the frame, so
            // only the rows added next remain under the parent.
            GameObject.DestroyImmediate(item);
        }
        m_lstItems.Clear();
        // Resets the layout cursor so the next row starts at the top.
        m_vectorNextPos = Vector3.zero;
    }

    void ClearAllTags()
    {
        m_cGUIMgr.HidenAllTips();
        foreach (var item in m_mapTags.Values)
        {
            GameObject.DestroyImmediate(item);
        }
        m_mapTags.Clear();
        // Resets the tag cursor so the first new tag starts at x = 0.
        m_vectorNextTagPos = Vector3.zero;
    }

    //添加物品
    void AddItemGameObject(ShopItem item)
    {
        // Adds nothing when the row prefab failed to load.
        if (m_cResItem == null)
        {
            return ;
        }
        // Name, icon and description come from the item table; the price comes from the shop entry
        // itself.
        ItemTable item_table = Singleton<ItemTableManager>.GetInstance().GetItem(item.m_nItemID);
        GameObject go = GameObject.Instantiate(m_cResItem) as GameObject;//克隆
        m_lstItems.Add(go);
        go.transform.parent = m_cItemParent.transform;//设置父级别
        go.transform.localScale = Vector3.one;//缩放
        go.transform.localPosition = m_vectorNextPos;//设置本地坐标
        m_vectorNextPos += m_vectorDis;//设置下一个物品的偏移坐标
        UILabel label_name = go.transform.Find(GUI_ITEM_NAME).GetComponent<UILabel>();//名字标签
        GameObject go_sprite = go.transform.Find(GUI_ITEM_SPRITE_ICON).gameObject;//物品icon父物体
        UISprite sprite = go.transform.Find(GUI_ITEM_SPRITE_ICON).GetComponent<UISprite>();//物品图片
        UILabel label_description =  go.transform.Find(GUI_ITEM_DESCRIPTION).GetComponent<UILabel>();//物品描述
        UILabel label_gold =  go.transform.Find(GUI_ITEM_GOLD).GetComponent<UILabel>();//购买消耗
        GameObject go_buy =  go.transform.Find(GUI_ITEM_BTN_BUY).gameObject;//购买按钮
        GameObject go_hot =  go.transform.Find(GUI_OBJ_HOT).gameObject;//热卖的tip
        // The hot marker is visible only when the shop entry's m_iType is 1.
        go_hot.SetActiveRecursively(item.m_iType==1);
        label_name.text = item_table.Name;//设置该物品名称
        sprite.spriteName = item_table.Img;//设置图片名字
        label_description.text = item_table.Describe;//设置物品描述
        label_gold.text = item.m_iSaleGold.ToString();//设置该物品耗费金钱
        GUIComponentEvent handle = go_buy.AddComponent<GUIComponentEvent>();//添加购买事件
        // The Buy button and the row both carry the item ID; the button opens the buy dialog and
        // the row opens a detail tip.
        handle.AddIntputDelegate(OnBuy,item.m_nItemID);
        handle = go.AddComponent<GUIComponentEvent>();//添加点击事件
        handle.AddIntputDelegate(OnItem,item.m_nItemID);
    }

    ///物品的点击显示详细的信息
    private void OnItem(GUI_INPUT_INFO info,object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
            {
                m_cGUIMgr.HidenAllTips();
                int ID = (int)arg[0];
                ItemTable itemInfo = Singleton<ItemTableManager>.GetInstance().GetItem(ID);
                if(itemInfo.Type == (short)GAME_DEFINE.ITEM_TYPE_BUNDLE)//1绑定
                {
                    GUIBundleTip tip = m_cGUIMgr.GetGUIBoundTip();
                    ItemBase item = new ItemBase(ID);
                    tip.BEnable = true;
                    tip.Item = item;
                    tip.Show();
                    tip.SetLocalPos(GUI_TIP_POSX ,GUI_TIP_POSY);
                }
                else if(itemInfo.Type == (short)GAME_DEFINE.ITEM_TYPE_USE_ABLE)//可用2
                {
                    GUIUseAbleTip tip = m_cGUIMgr.GetGUIAbleTip();
                    ItemBase item = new ItemBase(ID);
                    tip.BEnable = true;
                    tip.Item = item;
                    tip.Show();
                    tip.SetLocalPos(GUI_TIP_POSX ,GUI_TIP_POSY);
                }
                else if(itemInfo.Type == (short)GAME_DEFINE.ITEM_TYPE_COMPOSE)
                {
                    GUIComposeTip tip = m_cGUIMgr.GetGUIComposeTip();
                    ItemBase item = new ItemBase(ID);
                    tip.Item = item;
                    tip.BEnable = true;
                    tip.Show();
                    tip.SetLocalPos(GUI_TIP_POSX ,GUI_TIP_POSY);
                }
                else if(itemInfo.Type == (short)GAME_DEFINE.ITEM_TYPE_EQUIP)//3 装备
                {
                    GUIEquipTip tip = m_cGUIMgr.GetGUIEquipTip();
                    ItemBase item = new ItemBase(ID);
                    tip.Item = item;
                    tip.BEnable = true;
                    tip.BIsEquiped = false;
                    tip.Show();
                    tip.SetLocalPos(GUI_TIP_POSX ,GUI_TIP_POSY);
                }
                else if(itemInfo.Type == (short)GAME_DEFINE.ITEM_TYPE_SPECIAL)
                {
                    GUISpecialTip tip = m_cGUIMgr.GetGUISpecialTip();
                    ItemBase item = new ItemBase(ID);
                    tip.Item = item;
                    tip.Show();
                    tip.SetLocalPos(GUI_TIP_POSX ,GUI_TIP_POSY);
                }
            }
            break;
        }
    }
}

///商店购买界面
public class GUIShopBuy : GUIBase
{
    private const string RES_PATH = "GUIShop/Shop_GetNum";//资源路径
    private const string GUI_SHOW_POS = "ROOT/Anchor_Center";//界面显示位置
    private const string GUI_INPUT_BUY_NUM = "Dats/AmountInput";//购买数量
    private const string GUI_SHOP_BUYBUTTON = "All_Button/Buy";//购买按钮
    private const string GUI_SHOP_LEFT = "All_Button/Left";
    private const string GUI_SHOP_RIGHT = "All_Button/Right";
    private const string GUI_SHOP_CLOSE = "All_Button/Close";
    private const string GUI_LABEL_COST = "Dats/CostNum";//成本

    GameObject m_cShopBuy;
    UILabel m_cLabelCostNum;
    UIInput m_cInputBuyNum;

    private bool m_bIsSelect;//是否被选择
    private string m_strInputText;
    private int m_iItemTableID;//得到的物品的信息
    /// <summary>
    /// Computed in SetBuyItemTableID and cleared to 0 in Hiden; the validator, submit handler and
    /// arrow buttons all clamp or wrap against it.
    /// </summary>
    private int m_iMaxBuyItemNum;//能购买的最大的物品数量
    /// <summary>
    /// Unit price from ShopManager; every cost label shows this value multiplied by the quantity.
    /// </summary>
    private int m_iItemCost;//物品的费用
    private string m_strItemName;//购买的物品名称
    private string m_strCaratChar = "|";//插入符号用来显示

    public GUIShopBuy(GUIManager guiMgr): base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public override void Initialize()
    {
        // Replaces the GUI_PANEL layer set in the constructor with GUI_PANEL1.
        m_eLayer = GUILAYER.GUI_PANEL1;
        if (m_cGUIObject == null)
        {
        }
    }

    /// <summary>
    /// Creates the dialog only once. When the prefab loads, it is instantiated under the center
    /// anchor and FindGameObject binds its children.
    /// </summary>
    private void LoadShopBuyPanel()
    {
        if (m_cGUIObject == null)
        {
            GameObject go = Resources.Load(RES_PATH) as GameObject;
            GameObject go_show_parent = GameObject.Find(GUI_SHOW_POS);
            if (go != null)
            {
                m_cGUIObject = GameObject.Instantiate(go) as GameObject;
                SetParent(go_show_parent.transform);//设置父级
                FindGameObject();
            }
        }
    }

    ///找到并绑定游戏物体
    private void FindGameObject()
    {
        m_cShopBuy = m_cGUIObject.transform.Find(GUI_SHOP_BUYBUTTON).gameObject;
        m_cInputBuyNum = m_cGUIObject.transform.Find(GUI_INPUT_BUY_NUM).GetComponent<UIInput>();
        GameObject go_left = m_cGUIObject.transform.Find(GUI_SHOP_LEFT).gameObject;
        GameObject go_right = m_cGUIObject.transform.Find(GUI_SHOP_RIGHT).gameObject;
        GameObject go_close = m_cGUIObject.transform.Find(GUI_SHOP_CLOSE).gameObject;
        m_cLabelCostNum = m_cGUIObject.transform.Find(GUI_LABEL_COST).GetComponent<UILabel>();
        // The cost label starts empty until SetBuyItemTableID or a quantity change fills it.
        m_cLabelCostNum.text = string.Empty;
        GUIComponentEvent handle = go_close.AddComponent<GUIComponentEvent>();//添加关闭事件
        handle.AddIntputDelegate(OnClose);
        handle = go_left.AddComponent<GUIComponentEvent>();//添加点击事件
        handle.AddIntputDelegate(OnLeft);
        handle.SetClickTime(0);
        handle = go_right.AddComponent<GUIComponentEvent>();//添加点击事件
        handle.AddIntputDelegate(OnRight);
        handle = m_cShopBuy.AddComponent<GUIComponentEvent>();
        handle.AddIntputDelegate(OnCommit);
        //使用系统输入
        m_cInputBuyNum.type = UIInput.KeyboardType.NumberPad;
        // The validator runs for each typed character before it is added; onSubmit runs when input
        // finishes.
        m_cInputBuyNum.validator = Validator;//字符验证器
        m_cInputBuyNum.onSubmit = OnSubmit;//输入完成
        // The quantity input starts at 1.
        m_cInputBuyNum.text = "1";//设置默认
    }

    //输入完成是调用的函数
    void OnSubmit(string inputString)
    {
        //将字符串转换成int 购买数量和最大购买数量进行比较 超过最大数量时设为最大值
        int buy_num = 0;
        if(!inputString.Equals(string.Empty))
        {
            buy_num = int.Parse(inputString);
        }
        //价格改变
        m_cLabelCostNum.text = (m_iItemCost * buy_num).ToString();
        if(buy_num > m_iMaxBuyItemNum)
        {
            m_cInputBuyNum.text = m_iMaxBuyItemNum.ToString();
        }
    }

    /// <summary>
    /// Returns the character to accept it or '\0' to reject it. An accepted digit also updates the
    /// cost label for the would-be number. When that number exceeds the maximum, the text is set to
    /// the maximum and the digit is rejected. Example: maximum 40, text "4", typed '5' gives 45
    /// &gt; 40, so the text becomes "40", the label shows cost times 40 and '\0' is returned.
    /// </summary>
    private char Validator(string currentText, char nextChar)
    {
        //只能输入数字 最长5位 超过最大购买数量时设为最大值
        char ch = '\0';//空字符
        int char_change = nextChar;
        // The character code is compared against 48..57, the '0'..'9' codes; other characters return
        // '\0' and are rejected. Digits are accepted only while the text is shorter than 5
        // characters, so at most 99999 can be typed.
        if(char_change >= 48 && char_change <= 57 && currentText.Length < 5)
        {
            int buy_num = int.Parse(currentText + nextChar);
            m_cLabelCostNum.text = (m_iItemCost * buy_num).ToString();
            if(int.Parse(currentText + nextChar) > m_iMaxBuyItemNum)
            {
                m_cInputBuyNum.text = m_iMaxBuyItemNum.ToString();
                buy_num = m_iMaxBuyItemNum;
                m_cLabelCostNum.text = (m_iItemCost * buy_num).ToString();
            }
            else
            {
                return nextChar;
            }
        }
        return ch;
    }

    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
    }

    /// <summary>
    /// Empty text counts as 0. A count of 0 or less shows an error and resets the text to 1. When
    /// the total exceeds the role's gold, error message 1107 offers recharge through OnBuyGold.
    /// Otherwise string 3020 with the total, count and item name asks for confirmation through
    /// OnPressYesNo.
    /// </summary>
    private void OnCommit(GUI_INPUT_INFO info, object[] arg)
    {
        if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int buynum = 0;
            if(!m_cInputBuyNum.text.Equals(string.Empty))
            {
                buynum= int.Parse(m_cInputBuyNum.text);
            }
            // Total cost as unit cost times quantity, for example 30 times 4 gives 120.
            int gold = m_iItemCost * buynum;//所需要的总金额
            if(buynum <= 0)
            {
                //数量不能小于0
                m_cGUIMgr.GetMessage().ShowMessageYes("购买数量错误");
                m_cInputBuyNum.text = "1";
                return ;
            }
            //计算总的消费进行判断
            if(gold > Role.ROLE.GetBaseProperty().Gold)
            {
                //金币不足
                string str = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(1107).MessageText;
                m_cGUIMgr.GetMessage().ShowMessageYesNo(str,OnBuyGold, null);
            }
            else
            {
                string text = GAMESTRING.STRING(3020, gold, buynum,m_strItemName);
                m_cGUIMgr.GetMessage().ShowMessageYesNo(text, OnPressYesNo, null);
            }
        }
    }

    ///金币不足 跳转金币充值界面
    public void OnBuyGold(bool isYes, object[] arg)
    {
        if (isYes)
        {
            m_cGUIMgr.HidenAll();
            Hiden();
            Singleton<SendAgent>.GetInstance().ReqRechargeRate();
            m_cGUIMgr.GetGUILoading().Show();
        }
    }

    //发送购买请求
    private void OnPressYesNo(bool isYes, object[] arg)
    {
        if (isYes)
        {
            // Quantity is parsed again from the input at confirmation time. The item ID is read
            // here, before Hiden resets it to 0.
            Singleton<SendAgent>.GetInstance().ReqShopBuy(m_iItemTableID,int.Parse(m_cInputBuyNum.text),true);
            Hiden();
        }
    }

    /// <summary>
    /// Decrements the quantity, wrapping below 1 to the maximum; with a maximum of 10, pressing at
    /// 1 gives 10. The cost label follows the new value.
    /// </summary>
    private void OnLeft(GUI_INPUT_INFO info, object[] arg)
    {
        if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int buy_num = 0;
            if(!m_cInputBuyNum.text.Equals(string.Empty))
            {
                buy_num = int.Parse(m_cInputBuyNum.text);
            }
            buy_num--;
            if(buy_num < 1)
            {
                buy_num = m_iMaxBuyItemNum;
            }
            m_cInputBuyNum.text = string.Empty + buy_num;
            m_cLabelCostNum.text = (m_iItemCost * buy_num).ToString();
        }
    }

    /// <summary>
    /// Handles raw input events: a click marks the field selected, digits are appended while the
    /// buffer holds fewer than 2 characters, code 8 removes the last character and Enter or newline
    /// clears the selection.
    /// </summary>
    private void OnInputText (GUI_INPUT_INFO info,object[] args)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
            {
                m_bIsSelect = true;
                break;
            }
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.INPUT:
            {
                string strInput = info.m_strText;
                int input_num = strInput[0];
                if((input_num >= 48)&&(input_num <=57))
                {
                    //判断当前输入的数字位数
                    int tempLen = m_strInputText.Length;
                    if(tempLen < 2)
                    {
                        m_strInputText += strInput;
                    }
                }
                if(input_num == 8)
                {
                    //退格
                    int tempLen = m_strInputText.Length - 1;//字符串长度
                    if(tempLen >= 0)
                    {
                        m_strInputText = m_strInputText.Remove(tempLen);
                    }
                }
                if(strInput == "\r" || strInput == "\n")
                {
                    m_bIsSelect = false;
                }
                break;
            }
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.SELECT:
            {
                if(!info.m_bDone)
                {
                }
                break;
            }
        }
    }

    /// <summary>
    /// Keeps the digits of the input in order. At each non-digit, writes the digits collected so
    /// far back to the input and recalculates the cost from them.
    /// </summary>
    private void CheckInputTextIsNum()
    {
        //截取数字部分
        string strNum = m_cInputBuyNum.text;
        char[] arrNum = strNum.Trim().ToCharArray();
        string str = string.Empty;
        for (int i = 0; i < arrNum.Length; i++)
        {
            int char_change = arrNum[i];
            if(char_change >= 48 && char_change <= 57)
            {
                str+= arrNum[i];
            }
            else
            {
                m_cInputBuyNum.text = str;
                m_cLabelCostNum.text = (m_iItemCost * int.Parse(str)).ToString();
            }
        }
    }

    /// <summary>
    /// Increments the quantity, wrapping above the maximum back to 1; with a maximum of 10,
    /// pressing at 10 gives 1.
    /// </summary>
    private void OnRight(GUI_INPUT_INFO info, object[] arg)
    {
        if(info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int buy_num = 0;
            if(!m_cInputBuyNum.text.Equals(string.Empty))
            {
                buy_num = int.Parse(m_cInputBuyNum.text);
            }
            buy_num++;
            if(buy_num > m_iMaxBuyItemNum)
            {
                buy_num = 1;
            }
            m_cInputBuyNum.text = string.Empty + buy_num;
            //改变消费
            m_cLabelCostNum.text = (m_iItemCost * buy_num).ToString();
        }
    }

    public override void Destory()
    {
        base.Destory();
    }

    public override void Show()
    {
        // Loads the dialog before the input is written, since the input only exists once the panel
        // is built.
        LoadShopBuyPanel();
        m_cInputBuyNum.text = "1";
        SetLocalPos(0, 0);
        base.Show();
    }

    public override void Hiden()
    {
        // Clears the item fields so a later SetBuyItemTableID starts from zero and no old item ID
        // remains.
        m_iItemTableID = 0;
        m_iMaxBuyItemNum = 0;
        m_iItemCost= 0;
        m_strItemName = string.Empty;
        SetLocalPos(Vector3.one * 65535f);
        base.Hiden();
    }

    /// <summary>
    /// Must run after Show, because it writes the input and cost label that Show's loading creates.
    /// Free bag slots are capacity minus the items held, capped at 50, then multiplied by the item
    /// table's Composition. Example: capacity 60 with 5 items gives 55 free slots, capped to 50;
    /// with Composition 20 the maximum is 1000.
    /// </summary>
    public void SetBuyItemTableID(int tableID)
    {
        //设置得到的物品表ID
        m_iItemTableID = tableID;
        int temp_MaxBagItemNumber = Role.ROLE.GetItemProperty().CurCapacity - Role.ROLE.GetItemProperty().GetAllItem().Count;
        int temp_itemComposition = Singleton<ItemTableManager>.GetInstance().GetItem(m_iItemTableID).Composition;
        // With no free slots or a Composition of 0 the maximum is 0, which triggers the error
        // below.
        m_iMaxBuyItemNum = temp_itemComposition * ( temp_MaxBagItemNumber > 50  ? 50 : temp_MaxBagItemNumber);
        m_iItemCost = Singleton<ShopManager>.GetInstance().GetItemSaleGold(m_iItemTableID);
        //初始化界面
        m_cInputBuyNum.text = "1";
        m_cLabelCostNum.text = m_iItemCost.ToString();
        m_strItemName = Singleton<ItemTableManager>.GetInstance().GetItem(m_iItemTableID).Name;
        //能购买的最大数量是0
        if(m_iMaxBuyItemNum == 0)
        {
            // Error message 2604 is shown and the dialog hides itself, which also clears the
            // fields just set.
            string str = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(2604).MessageText;
            m_cGUIMgr.GetMessage().ShowMessageYes(str);
            Hiden();
        }
    }
}
