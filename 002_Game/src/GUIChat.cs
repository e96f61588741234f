/*
 * Implements the chat window and its two helper panels. GUIChat renders ChatManager's messages for
 * four channel tabs into one color-tagged label and sends input through SendAgent according to the
 * popup's selected channel. It maps clicks on the label back to a line and a sender name by
 * measuring printed text widths. Clicking another player's name stores that player's name and ID
 * and shows GUIMenuChat, whose buttons read those values back from GUIChat to start a private
 * chat, add a friend or block. Choosing the private item in the popup opens ChatTargetSet, whose
 * buttons call back into GUIChat to pick a target or fall back to world chat. Each panel is built
 * on first Show and hidden by moving it off-screen, so its state survives between showings.
 */
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Game.Base;

/// <summary>
/// Small dialog on GUI_PANEL3 for choosing a private-chat target; it reports its result to GUIChat
/// when either button is clicked.
/// </summary>
public class ChatTargetSet : GUIBase
{
    private const string GUI_ANCHOR = "ROOT/Anchor_Center";
    private const string RES_MAIN = "GUIChat/Chat_pop";
    private const string GUI_BTN_CLOSE = "All_Button/Close";
    private const string GUI_BTN_OK = "All_Button/OK";
    private const string GUI_PLAYER_NAME = "Dats/PlayerName";

    private UILabel m_cPlayerName;
   
    public ChatTargetSet(GUIManager guiMgr)
        : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL3;
    }

    #region implemented abstract members of GUIBase

    public override void Initialize()
    {
        
    }

    #endregion

    /// <summary>
    /// Builds the dialog only once; later calls return early, so the OK and close handlers are
    /// attached only on the first Show.
    /// </summary>
    public void CreateGUI()
    {
        if (m_cGUIObject != null)
        {
            return;
        }
        GameObject anchor = GameObject.Find(GUI_ANCHOR);
        m_cGUIObject = GameObject.Instantiate(Resources.Load(RES_MAIN)) as GameObject; //创建
        SetParent(anchor.transform);

        GameObject cBtnOk = m_cGUIObject.transform.Find(GUI_BTN_OK).gameObject;
        GameObject cBtnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;

        m_cPlayerName = m_cGUIObject.transform.Find(GUI_PLAYER_NAME).GetComponent<UILabel>();

        GUIComponentEvent events = cBtnOk.AddComponent<GUIComponentEvent>();
        events.AddIntputDelegate(OnOk);

        events = cBtnClose.AddComponent<GUIComponentEvent>();
        events.AddIntputDelegate(OnClose);
    }

    public override void Show()
    {
        CreateGUI();
        // Resets the label to a placeholder on every showing; OnOk treats that placeholder as
        // meaning that no target was chosen.
        m_cPlayerName.text = "玩家名字";
        Refresh();
        SetLocalPos(0,0);
        base.Show();
    }

    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000);
        base.Hiden();
    }

    public override void Destory()
    {
        base.Destory();
    }



    #region method

    /// <summary>
    /// 页面响应处理
    /// </summary>
    /// <param name="info"></param>
    /// <param name="arg"></param>
    private void OnOk(GUI_INPUT_INFO info , object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Hides the dialog first. A name other than null, empty or the placeholder becomes the
            // private target through GUIChat.PrivateChat; otherwise the chat popup falls back to
            // the world channel.
            Hiden();
            if (m_cPlayerName.text != null && 
                !m_cPlayerName.text.Equals(string.Empty) && 
                !m_cPlayerName.text.Equals("玩家名字"))
            {
                m_cGUIMgr.getGUIChat().PrivateChat(m_cPlayerName.text);
            }
            else
            {
                m_cGUIMgr.getGUIChat().SetSelection("[e3d6af]世界");
            }

        }
    }

    /// <summary>
    /// 页面响应处理
    /// </summary>
    /// <param name="info"></param>
    /// <param name="arg"></param>
    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
        {
            // Cancelling also restores the world channel, so the popup does not stay on the
            // private item with no target.
            m_cGUIMgr.getGUIChat().SetSelection("[e3d6af]世界");
            Hiden();
        }
    }

    #endregion
}

/// <summary>
/// 聊天GUI
/// </summary>
public class GUIChat : GUIBase 
{

    #region member

    private const string GUI_ANCHOR = "ROOT/Anchor_Center";
    private const string RES_MAIN = "GUIChat/GUIChat";

    private const string GUI_TAG_WORLD = "Tags/World";
    private const string GUI_TAG_COUNTRY = "Tags/Country";
    private const string GUI_TAG_LEGION = "Tags/Legion";
    private const string GUI_TAG_PRIVATE = "Tags/Private";

    private const string GUI_BTN_SEND = "Buttons/Send";
    private const string GUI_INPUT_TEXT = "Buttons/Input";
    private const string GUI_POPUP_SELECT_TYPE = "Pop/TypePop";

    private const string GUI_BTN_CLOSE = "Buttons/Close";

    private const string GUI_LABEL_TEXT = "DragPanel/Text";
    private const string GUI_DRAG_OBJ = "DragPanel";

    private const string GUI_TAG_BACKGROUND = "Back";
    private const string GUI_TAG_TEXT = "Text";

    private const string GUI_BACK_NORMAL_SPRITE = "Tab_page_n";
    private const string GUI_BACK_PRESS_SPRITE = "Tab_page_chick";

    /// <summary>
    /// Tab label colors: the normal pair is used for an unselected tab and the press pair for a
    /// selected one, each as a text color plus an effect color.
    /// </summary>
    private Color32 GUI_TAG_TEXT_NORMAL_COLOR = new Color32(196,177,152,255);
    private Color32 GUI_TAG_TEXT_NORMAL_COLOR_TINT = new Color32(130,108,80,255);

    private Color32 GUI_TAG_TEXT_PRESS_COLOR = new Color32(217,201,177,255);
    private Color32 GUI_TAG_TEXT_PRESS_COLOR_TINT = new Color32(137,108,80,255);

    private UIPopupList m_cPopChatType;
    private UIInput m_cInputText;
    private UILabel m_cLabelText;
    private UIDraggablePanel m_cDragPanel;

    /// <summary>
    /// Maps each chat type value to its tab object. SetTagState indexes the map with 0 to 3, so
    /// those four ints must be the four CHAT_TYPE keys added in CreateGUI.
    /// </summary>
    private Dictionary<int, GameObject> m_mapTags = new Dictionary<int, GameObject>();
    /// <summary>
    /// Selected state of each tab, indexed by chat type. Refresh and CurPressChatDat both pass it
    /// to ChatManager.GetChatDats, so their lists match.
    /// </summary>
    private bool[] m_lstTagsState = new bool[4];
    private bool m_bIsPrivateChat = false;             //当前是否是私聊
    /// <summary>
    /// Set together with m_lCurSelectRoleID in OnChatText when another player's name is clicked;
    /// GUIMenuChat reads both through the public getters below.
    /// </summary>
    private string m_strCurSelectPrivateRoneName = string.Empty;

    private long m_lCurSelectRoleID;                   //密聊选中的角色ID

    

    #endregion

    /// <summary>
    /// 初始化构造
    /// </summary>
    /// <param name="guiMgr"></param>
    public GUIChat(GUIManager guiMgr) : base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL;
    }

    public bool[] LstTagsState
    {
        get { return m_lstTagsState; }
    }

    public string StrCurSelectPrivateRoneName
    {
        get { return m_strCurSelectPrivateRoneName; }
    }

    public long LCurSelectRoleID
    {
        get { return m_lCurSelectRoleID; }
    }


    public override void Show()
    {
        CreateGUI();
        // Restores the channel last chosen in the popup, which is kept in a global so the choice
        // survives between showings.
        if (GameGlobal.g_strSelectChatType != null)
        {
            m_cPopChatType.selection = GameGlobal.g_strSelectChatType;
        }
        Refresh();
        SetLocalPos(0,0);
        base.Show();
    }

    public override void Hiden()
    {
        SetLocalPos(Vector3.one * 10000);

        base.Hiden();
    }

    public override void Destory()
    {
        // Clears the tag map so a later CreateGUI can add the four keys again; Dictionary.Add
        // would throw on a key that is still present.
        m_mapTags.Clear();
        base.Destory();
    }

    public override void Refresh()
    {
        // Rebuilds the whole label from scratch on each call, using the list ChatManager returns
        // for the current tab states.
        List<ChatDat> datList = Singleton<ChatManager>.GetInstance().GetChatDats(m_lstTagsState);
        m_cLabelText.text = string.Empty;
        for (int i = 0; i < datList.Count; i++)
        {
            ChatDat dat = datList[i];
            string vipLv = string.Empty;
            if (dat.IVIPLv > 0)
            {
                // Produces "[f9b37b]{VIP3}[-]" for VIP level 3; "[-]" closes the color tag.
                vipLv = "[f9b37b]" + "{VIP" + dat.IVIPLv + "}" + "[-]";
            }

            string countryAdmin = string.Empty;
            if (dat.ICountryAdmin > 0)
            {
                countryAdmin = "[f9b37b]" + "{霸主}" + "[-]";
            }

            string fromCountry = string.Empty;
            fromCountry = "[C88383]" + Singleton<CountryTableManager>.GetInstance().GetCountry(dat.ICountryID).Name + "[-]" +"."; 
                
            // Every line starts with the channel color tag and a bracketed type label. For private
            // lines, the label is the color tag again plus "密往" when BIsCallBack is set, or "密自"
            // otherwise, which gives the line-start shape the click regex looks for.
            if (dat.Type == (int)GAME_DEFINE.CHAT_TYPE_PRIVATE)
            {
                if (dat.BIsCallBack)
                    m_cLabelText.text += GetTypeColor(dat.Type) + "[" + GetTypeColor(dat.Type) + "密往" + "]" + countryAdmin + vipLv + fromCountry +
                                         dat.RoleName + ":" + dat.Text;
                else
                    m_cLabelText.text += GetTypeColor(dat.Type) + "[" + GetTypeColor(dat.Type) + "密自" + "]" + countryAdmin + vipLv + fromCountry +
                                         dat.RoleName + ":" + dat.Text;

                // When the last listed message is private and not from the system sender, the
                // popup switches to a private chat with that sender, so a reply goes back to them.
                if( i == datList.Count-1 &&
                    !dat.RoleName.Equals("系统"))
                {
                    PrivateChat(dat.RoleName);
                    Debug.Log("设置为密聊名字 " + dat.RoleName);
                }

            }
            else
            {
                m_cLabelText.text += GetTypeColor(dat.Type) + "[" + GetTypeName(dat.Type) + "]" + countryAdmin + vipLv + fromCountry + 
                        dat.RoleName + ":" + dat.Text;  
            }


            m_cLabelText.text += "\n";
        }

        //修补点击区域
        NGUITools.AddWidgetCollider(m_cLabelText.gameObject);
        // Tells parent panels that the widget changed, so they rebuild after the text and collider
        // update.
        NGUITools.MarkParentAsChanged(m_cLabelText.gameObject);

        base.Refresh();
    }

    /// <summary>
    /// 获得聊天类型
    /// </summary>
    private string GetTypeName(int type)
    {
        // Uses the popup item at the chat type's index, so the first popup items must be listed in
        // chat type order.
        return m_cPopChatType.items[type];
    }

    /// <summary>
    /// 获得聊天频道颜色
    /// </summary>
    private string GetTypeColor(int type)
    {
        // Unknown types get an empty string, so their lines carry no color tag.
        switch (type)
        {
            case (int)GAME_DEFINE.CHAT_TYPE_WORLD:
                return "[e3d6af]";

            case (int)GAME_DEFINE.CHAT_TYPE_COUNTRY:
                return "[a1b0d2]";

            case (int)GAME_DEFINE.CHAT_TYPE_LEGION:
                return "[c8d29c]";

            case (int)GAME_DEFINE.CHAT_TYPE_PRIVATE:
                return "[bda3b5]";
        }
        return string.Empty;
        
    }

    /// <summary>
    /// 创建界面
    /// </summary>
    public void CreateGUI()
    {
        // Only the first call builds the window; later calls return before adding the tag keys
        // again, which would throw in Dictionary.Add.
        if (m_cGUIObject != null)
        {
            return;
        }
        GameObject anchor = GameObject.Find(GUI_ANCHOR);
        m_cGUIObject = GameObject.Instantiate( Resources.Load(RES_MAIN) ) as GameObject;

        SetParent(anchor.transform);

        GameObject btnWorld = m_cGUIObject.transform.Find(GUI_TAG_WORLD).gameObject;
        GameObject btnCountry = m_cGUIObject.transform.Find(GUI_TAG_COUNTRY).gameObject;
        GameObject btnLegion = m_cGUIObject.transform.Find(GUI_TAG_LEGION).gameObject;
        GameObject btnPrivate = m_cGUIObject.transform.Find(GUI_TAG_PRIVATE).gameObject;

        m_mapTags.Add((int)GAME_DEFINE.CHAT_TYPE_WORLD, btnWorld);
        m_mapTags.Add((int)GAME_DEFINE.CHAT_TYPE_COUNTRY, btnCountry);
        m_mapTags.Add((int)GAME_DEFINE.CHAT_TYPE_LEGION, btnLegion);
        m_mapTags.Add((int)GAME_DEFINE.CHAT_TYPE_PRIVATE, btnPrivate);

        // All four channels start selected, which also fills m_lstTagsState before the first
        // Refresh.
        SetTagState(0, true);     //世界
        SetTagState(1, true);     //国家
        SetTagState(2, true);     //工会
        SetTagState(3, true);     //私聊


        GameObject btnSend = m_cGUIObject.transform.Find(GUI_BTN_SEND).gameObject;
        GameObject btnClose = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;

        m_cPopChatType = m_cGUIObject.transform.Find(GUI_POPUP_SELECT_TYPE).GetComponent<UIPopupList>();
        m_cInputText = m_cGUIObject.transform.Find(GUI_INPUT_TEXT).GetComponent<UIInput>();
        m_cLabelText = m_cGUIObject.transform.Find(GUI_LABEL_TEXT).GetComponent<UILabel>();
        m_cDragPanel = m_cGUIObject.transform.Find(GUI_DRAG_OBJ).GetComponent<UIDraggablePanel>();

        GUIComponentEvent events = btnSend.AddComponent<GUIComponentEvent>();
        events.AddIntputDelegate(OnSend);

        events = btnClose.AddComponent<GUIComponentEvent>();
        events.AddIntputDelegate(OnClose);

        events = btnWorld.AddComponent<GUIComponentEvent>();
        // The extra argument is the tab's index, which OnTag reads back as arg[0].
        events.AddIntputDelegate(OnTag, 0);

        events = btnCountry.AddComponent<GUIComponentEvent>();
        events.AddIntputDelegate(OnTag, 1);

        events = btnLegion.AddComponent<GUIComponentEvent>();
        events.AddIntputDelegate(OnTag, 2);

        events = btnPrivate.AddComponent<GUIComponentEvent>();
        events.AddIntputDelegate(OnTag, 3);

        events = m_cLabelText.gameObject.AddComponent<GUIComponentEvent>();
        events.AddIntputDelegate(OnChatText);

        //设置输入框最大字符数
        m_cInputText.maxChars = 50;
        // Popup changes go to OnPoPSelectionChange, which updates the shared global and the
        // shortened caption, and may open ChatTargetSet.
        m_cPopChatType.onSelectionChange = OnPoPSelectionChange;
    }

    /// <summary>
    /// 设置左侧标签
    /// </summary>
    private void SetTagState(int type ,bool isSelect)
    {
        // type must be 0 to 3, since it indexes both the tag map and the four-element state array.
        GameObject tag = m_mapTags[type];
        if (isSelect)
        {
            UISprite back = tag.transform.Find(GUI_TAG_BACKGROUND).GetComponent<UISprite>();
            back.spriteName = GUI_BACK_PRESS_SPRITE;

            UILabel labText = tag.transform.Find(GUI_TAG_TEXT).GetComponent<UILabel>();
            labText.color = GUI_TAG_TEXT_PRESS_COLOR;
            labText.effectColor = GUI_TAG_TEXT_PRESS_COLOR_TINT;
        }
        else
        {
            UISprite back = tag.transform.Find(GUI_TAG_BACKGROUND).GetComponent<UISprite>();
            back.spriteName = GUI_BACK_NORMAL_SPRITE;

            UILabel labText = tag.transform.Find(GUI_TAG_TEXT).GetComponent<UILabel>();
            labText.color = GUI_TAG_TEXT_NORMAL_COLOR;
            labText.effectColor = GUI_TAG_TEXT_NORMAL_COLOR_TINT;
        }

        m_lstTagsState[type] = isSelect;
    }

    public override void Initialize()
    {
        
    }

    #region 页面响应处理


    /// <summary>
    /// 页面响应处理
    /// </summary>
    /// <param name="info"></param>
    /// <param name="arg"></param>
    private void OnSend(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK )
        {
            // Rejects input that is empty or whose printed width is zero, measured with the chat
            // label's encoding and symbol settings.
            if(m_cInputText.text.Equals(string.Empty) || 
                m_cInputText.label.font.CalculatePrintedSize(m_cInputText.text,m_cLabelText.supportEncoding,m_cLabelText.symbolStyle).x == 0)
            {
                
                m_cGUIMgr.GetMessage().ShowMessageYes("消息是空");
                return;
            }

            // Filters the text in place before sending, so the filtered version is what ReqChat
            // receives and what remains on failure.
            m_cInputText.text = GameLogicManager.ReplaceFilterTxt(m_cInputText.text);

            string chatText = m_cPopChatType.selection;
            int index = m_cPopChatType.items.IndexOf(chatText);

            // Items at or after the private index are the "私聊" item and the role-name targets
            // added by PrivateChat. Substring(8) drops the eight-character "[bda3b5]" prefix that
            // PrivateChat puts on each target, leaving the role name.
            if (index >= (int)GAME_DEFINE.CHAT_TYPE_PRIVATE)
            {
                Singleton<SendAgent>.GetInstance().ReqChat((int)GAME_DEFINE.CHAT_TYPE_PRIVATE, m_cInputText.text, chatText.Substring(8));              //发送密聊消息
                m_cInputText.text = string.Empty;
            }
            else if (index == (int)GAME_DEFINE.CHAT_TYPE_COUNTRY ||
                     index == (int)GAME_DEFINE.CHAT_TYPE_WORLD)
            {
                // World and country messages need the role level to reach IChatCountryLevel. Below
                // that level the text stays in the box and error message 2204 is shown.
                if (Role.ROLE.GetBaseProperty().Level < Singleton<ConfigTableManager>.GetInstance().IChatCountryLevel)
                {
                    string szErrorText = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(2204).MessageText;
                    m_cGUIMgr.GetMessage().ShowMessageYes(szErrorText);
                    return;
                }

                Singleton<SendAgent>.GetInstance().ReqChat(index, m_cInputText.text, string.Empty);
                m_cInputText.text = string.Empty;
            }
            else
            {
                Singleton<SendAgent>.GetInstance().ReqChat(index, m_cInputText.text, string.Empty);
                m_cInputText.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// 聊天频道点击处理
    /// </summary>
    /// <param name="item"></param>
    public void OnPoPSelectionChange(string item)
    {
        // Saved globally before anything else, so Show can reselect it after the window is hidden.
        GameGlobal.g_strSelectChatType = item;
        if (m_cPopChatType != null && m_cPopChatType.items != null && m_cPopChatType.items.Contains(item))
        {
            
            m_bIsPrivateChat = false;
            string szSelectItem = item;
            // Captions longer than 13 characters, color tag included, show the first 12 plus "..".
            // A 15-character item becomes 12 characters and "..", while a 13-character item is
            // shown whole.
            if (szSelectItem.Length > 13)
            {
                m_cPopChatType.textLabel.text = szSelectItem.Substring(0, 12) + "..";
            }
            else
            {
                m_cPopChatType.textLabel.text = szSelectItem;
            }
          
            // Picking the generic private item opens ChatTargetSet to ask for a target name.
            if (item == "[bda3b5]私聊")
            {
                m_cGUIMgr.GetGUIChatTargetSet().Show();
            }
        }

    }

    /// <summary>
    /// 页面响应处理
    /// </summary>
    /// <param name="info"></param>
    /// <param name="arg"></param>
    private void OnClose(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
            // Closing the full window brings back the small chat view and refreshes its content.
            m_cGUIMgr.GetGUIMinChat().Show();
            m_cGUIMgr.GetGUIMinChat().Refresh();
        }
    }

    /// <summary>
    /// 标签页响应处理
    /// </summary>
    /// <param name="info"></param>
    /// <param name="arg"></param>
    private void OnTag(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int type = (int) arg[0];
            // Toggles only the clicked tab and redraws, so the label at once reflects the new tab
            // states.
            SetTagState(type, !m_lstTagsState[type]);
            Refresh();
        }
    }

    /// <summary>
    /// 聊天界面响应
    /// </summary>
    /// <param name="info"></param>
    /// <param name="arg"></param>
    private void OnChatText(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Converts the click from screen to world through the UI camera, then into the label
            // parent's local space with z forced to 0. That is the space in which rows and name
            // widths are measured.
            Vector3 mousePos = UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
            Vector3 pressLabelPoint = m_cLabelText.transform.parent.InverseTransformPoint(mousePos.x,mousePos.y,0);
            string roleName = IsPressRoleName(pressLabelPoint);
            // A click that misses a name, or lands on the player's own name, hides the menu
            // instead of opening it.
            if (!roleName.Equals(string.Empty) && !roleName.Equals(Role.ROLE.GetBaseProperty().RoleName))
            {
                ChatDat dat = CurPressChatDat(pressLabelPoint);
                if (dat != null)
                {
                    m_strCurSelectPrivateRoneName = dat.RoleName;
                    m_lCurSelectRoleID = dat.RoleID;

                    // The name and ID must be stored before Show, because the menu's buttons read
                    // them from this object.
                    m_cGUIMgr.GetGUIMenuChat().Show();
                }
            }
            else
            {
                m_cGUIMgr.GetGUIMenuChat().Hiden();
            }
        }
    }

    /// <summary>
    /// 判断是不是玩家名字
    /// </summary>
    /// <param name="pressLabelPoint"></param>
    /// <returns></returns>
    private string IsPressRoleName(Vector3 pressLabelPoint)
    {
        //获得到具体是第几行
        int fontsize = m_cLabelText.font.size;
        // Integer division picks the row. With font size 20, y = 45 gives row 2, which is the
        // third line counting up from the bottom because the array is reversed below.
        int line = (int)(pressLabelPoint.y / fontsize);
        string[] lines =  m_cLabelText.processedText.Split('\n');

        Array.Reverse(lines);


        string cutLine = lines[line];           //当前行的文本
        // Matches a line start made of a six-character color tag, "[", another six-character tag,
        // two CJK characters and "]", which is 20 characters in total.
        string pattern = @"^\[[a-z,0-9]{6}\]\[\[[a-z,0-9]{6}\][一-龥]{2}\]";
        RegexOptions options = (RegexOptions.IgnoreCase |
                                RegexOptions.IgnorePatternWhitespace);
        Regex reg = new Regex(pattern, options);
        if (!reg.IsMatch(cutLine))
        {
            return string.Empty;
        }
        // Measures the 20-character head in printed width, scaled by the label's x scale. The name
        // is the text between the head and the first colon.
        string cutHead = cutLine.Substring(0, 20);
        float beginCut = m_cLabelText.font.CalculatePrintedSize(cutHead, m_cLabelText.supportEncoding, m_cLabelText.symbolStyle).x *m_cLabelText.transform.localScale.x;
        float HeadSpace = beginCut;

        string cutTail = cutLine.Substring(20);
        string roleName = cutTail.Substring(0, cutTail.IndexOf(':'));
        float roleNameSize = m_cLabelText.font.CalculatePrintedSize(roleName, m_cLabelText.supportEncoding, m_cLabelText.symbolStyle).x*m_cLabelText.transform.localScale.x;
        float NameSpace = HeadSpace + roleNameSize;
        
        // Returns the name only when x falls strictly between the end of the head and the end of
        // the name; a click on the message text gives an empty string.
        if (pressLabelPoint.x > beginCut && pressLabelPoint.x < NameSpace)
        {
            return roleName;
        }

        return string.Empty;
    }

    /// <summary>
    /// 判断是否是当前聊天数据
    /// </summary>
    /// <param name="pressLabelPoint"></param>
    /// <returns></returns>
    private ChatDat CurPressChatDat(Vector3 pressLabelPoint)
    {
        //获得到具体是第几行
        int fontsize = m_cLabelText.font.size;
        int line = (int)(pressLabelPoint.y / fontsize);
        
        
        string[] lines = m_cLabelText.processedText.Split('\n');

        // Finds the same row as IsPressRoleName, counted from the top of the unreversed array.
        string cutLine = lines[lines.Length - line - 1];           //当前行的文本
        List<ChatDat> curDats = Singleton<ChatManager>.GetInstance().GetChatDats(m_lstTagsState);
        

        int totalLine = lines.Length-1;
        int chatLines = -1;                     //倒数到底是第几行玩家名字        

        // Walks from the top, counting header lines so that wrapped continuation lines map to the
        // message whose header precedes them. For example, with lines header A, continuation,
        // header B, clicking the continuation gives index 0 and clicking header B gives index 1.
        for (int i = 0; i < lines.Length;i++ )
        {
            string pattern = @"^\[[a-z,0-9]{6}\]\[\[[a-z,0-9]{6}\][一-龥]{2}\]";
            RegexOptions options = (RegexOptions.IgnoreCase |
                                    RegexOptions.IgnorePatternWhitespace);
            Regex reg = new Regex(pattern, options);

            if(reg.IsMatch(lines[i]))
            {
                chatLines++;
            }

            if(lines.Length-line-1 == i)
            {
                // Indexes the list fetched with the same tab states as Refresh, so the index
                // follows the order in which Refresh wrote the messages.
                return curDats[chatLines];
            }
        }

        return null;
    }

    /// <summary>
    /// 强制设置POPU
    /// </summary>
    /// <param name="roleName"></param>
    public void PrivateChat(string roleName)
    {
        // The system sender cannot be a private target, so the popup returns to the world channel.
        if (roleName.Equals("系统"))
        {
            m_cGUIMgr.GetMessage().ShowMessageYes("密聊目标名字非法");
            m_cPopChatType.selection = "[e3d6af]世界";
            return;
        }
        // Once the list holds more than seven items, the first entry after the private item is
        // removed, so older targets drop out as new ones are added.
        if (m_cPopChatType.items.Count > 7)
        {
            m_cPopChatType.items.RemoveAt((int)GAME_DEFINE.CHAT_TYPE_PRIVATE + 1);
        }
        // Each target entry is the private color tag plus the name, which is why OnSend cuts off
        // the first eight characters.
        string newprivate = GetTypeColor((int)GAME_DEFINE.CHAT_TYPE_PRIVATE) + roleName;
        m_bIsPrivateChat = true;
        if(!m_cPopChatType.items.Contains(newprivate))
        {
            m_cPopChatType.items.Add(newprivate);
        }
        
        m_cPopChatType.selection = newprivate ;
    }

    public void SetSelection(string select)
    {
        // Does nothing until CreateGUI has built the popup.
        if (m_cPopChatType != null)
        {
            m_cPopChatType.selection = select;
        }
    }

    #endregion
}

/// <summary>
/// 浮动菜单界面
/// </summary>
public class GUIMenuChat : GUIBase
{
    /// <summary>
    /// Pop-up menu shown at the click point over a player's name in the chat; its buttons act on
    /// the player stored in GUIChat.
    /// </summary>
    private const string RES_PATH = "GUIChat/MenuPanel";

    private const string GUI_MENU = "ROOT/Anchor_Center";
    private const string GUI_MENU_PRIVATE = "PrivatePanel";
    private const string GUI_MENU_BUDDY = "AddFriendPanel";
    private const string GUI_MENU_ADDBLACK = "AddBlack";

    private GameObject m_cMenu;
    private GameObject m_cMenuPrivate;
    private GameObject m_cMenuBuddy;
    private GameObject m_cAddBlack;

    private UISprite m_cPrivateSp;
    private UISprite m_cBuddySp;
    private UISprite m_cBlackSp;

    public bool m_bMenuChatState = false;

    public GUIMenuChat(GUIManager guiMgr):base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL1;
    }

    #region implemented abstract members of GUIBase

    public override void Initialize()
    {
        
    }

    #endregion

    public void LoadPrefab()
    {
        if (m_cGUIObject == null)
        {
            UnityEngine.Object menu = Resources.Load(RES_PATH);
            //创建
            GameObject anchor = GameObject.Find(GUI_MENU);
            // Switches to GUI_PANEL2 before instantiating and parenting, replacing the GUI_PANEL1
            // value set in the constructor.
            m_eLayer = GUILAYER.GUI_PANEL2;
            //创建面板之前的准备工作
            m_cGUIObject = GameObject.Instantiate(menu) as GameObject;
            SetParent(anchor.transform);
            SetLocalPos(0,0);

            GUIComponentEvent component = m_cGUIObject.AddComponent<GUIComponentEvent>();
            // A click handled by the menu's root object hides the menu.
            component.AddIntputDelegate(OnUnSelect);
            if (m_cGUIObject != null)
            {
                FindGameObject();
            }
        }
    }

    /// <summary>
    /// 找到该找的所有控件
    /// </summary>
    private void FindGameObject()
    {
        m_cMenuPrivate = m_cGUIObject.transform.Find(GUI_MENU_PRIVATE).gameObject;
        m_cMenuBuddy = m_cGUIObject.transform.Find(GUI_MENU_BUDDY).gameObject;
        m_cAddBlack = m_cGUIObject.transform.Find(GUI_MENU_ADDBLACK).gameObject;

        GUIComponentEvent component = m_cMenuPrivate.AddComponent<GUIComponentEvent>();
        component.AddIntputDelegate(OnPrivateChat);

        component = m_cMenuBuddy.AddComponent<GUIComponentEvent>();
        component.AddIntputDelegate(OnAddBuddy);

        component = m_cAddBlack.AddComponent<GUIComponentEvent>();
        component.AddIntputDelegate(OnAddBlack);

        m_cPrivateSp = m_cMenuPrivate.GetComponent<UISprite>();
        m_cBuddySp = m_cMenuBuddy.GetComponent<UISprite>();
        m_cBlackSp = m_cAddBlack.GetComponent<UISprite>();
    }

    private void OnAddBuddy(GUI_INPUT_INFO info, object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    // Passes the role ID stored by GUIChat.OnChatText to SendAgent, then hides the
                    // menu.
                    Singleton<SendAgent>.GetInstance().AddBuddy(Singleton<GameManager>.GetInstance().GetGUIMgr().getGUIChat().LCurSelectRoleID);
                    Hiden();
                }
                break;
        }
    }

    private void OnPrivateChat(GUI_INPUT_INFO info, object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    // Switches the chat popup to a private chat with the stored name, then hides
                    // the menu.
                    Singleton<GameManager>.GetInstance().GetGUIMgr().getGUIChat().PrivateChat(
                        Singleton<GameManager>.GetInstance().GetGUIMgr().getGUIChat().StrCurSelectPrivateRoneName);

                    Hiden();
                }
                break;
        }
        
    }

    private void OnUnSelect(GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Hiden();
        }
        
    }

    private void OnAddBlack(GUI_INPUT_INFO info, object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    // Passes the stored role ID to SendAgent.AddBlack, then hides the menu.
                    Singleton<SendAgent>.GetInstance().AddBlack(Singleton<GameManager>.GetInstance().GetGUIMgr().getGUIChat().LCurSelectRoleID);
                    Hiden();
                }
                break;
        }
    }

    private void OnReportedHt(GUI_INPUT_INFO info, object[] arg)
    {
        switch (info.m_eType)
        {
            case GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK:
                {
                    Hiden();
                }
                break;
        }
    }

    private void ChangePanelPos(float x)
    {
        Vector3 pos = m_cGUIObject.transform.localPosition;
        pos.x = x;
        pos.z = -489;
        m_cGUIObject.transform.localPosition = pos;
    }

    /// <summary>
    /// 改变菜单界面坐标
    /// </summary>
    private void ChangeMenuPanelPos()
    {
        //获得当前按下的位置
        Vector2 point = Input.mousePosition;
        // Saves the current depth and reapplies it, so only x and y follow the mouse.
        float curZ = m_cGUIObject.transform.localPosition.z;

        Vector3 mousePos = UICamera.mainCamera.ScreenToWorldPoint(new Vector3(point.x,point.y,0));
        // Takes the mouse position from screen to world through the UI camera, then into the
        // parent's local space, so the menu opens where the player clicked.
        Vector3 mainPos = m_cGUIObject.transform.parent.InverseTransformPoint(mousePos);

        mainPos.Set(mainPos.x,mainPos.y,curZ);
        m_cGUIObject.transform.localPosition = mainPos;
    }


    public override void Show()
    {
        LoadPrefab();
        // SetLocalPos first resets the panel, then ChangeMenuPanelPos moves it to the mouse.
        SetLocalPos(0, 0); 
        ChangeMenuPanelPos();
        base.Show();
    }

    public override void Hiden()
    {
        // Moves the menu to x 3000 instead of destroying it, so LoadPrefab skips creation on the
        // next Show.
        SetLocalPos(3000,0);

        base.Hiden();
        
    }

    public override void Destory()
    {
        base.Destory();  
    }
}
