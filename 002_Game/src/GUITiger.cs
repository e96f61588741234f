/*
 * A wheel-of-prizes panel: the player stakes soldiers, 1000 per click, on eight reward items, and
 * Start sends the stakes with ReqTigerStart. A highlight then runs around a ring of 24 item cells,
 * slows down and stops, optionally flashes and marks extra jump cells, then reports the result.
 * The public setters for stop position, jump positions and win data must be filled before ShowAnim
 * starts the spin, because Update reads them frame by frame as a state machine (Run, then TwinKle
 * or ShowResource, then Non). The result message's OnReset callback clears the round and
 * re-enables input. CreateGUI builds the widgets only once, on the first Show; Hiden moves the
 * panel away instead of destroying it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Base;

public class GUITiger : GUIBase 
{
    /// <summary>
    /// Number of bet slots; sizes every per-slot array and the eight "All_Button/1".."8" widgets.
    /// </summary>
    const int MAX_SELECT_NUM		= 8;
    /// <summary>
    /// Number of cells in the ring; the running index wraps modulo this value.
    /// </summary>
    const int MAX_POINT_NUM         = 24;
    /// <summary>
    /// Upper bound applied to the remaining soldier count when winnings are added in OnReset.
    /// </summary>
    const int MAX_SOLDIER_NUM       = 99990000;
    /// <summary>
    /// One slot of m_cStopEffect is the main stop marker and the rest are jump markers, so
    /// m_iJumpPos holds one fewer entry than this.
    /// </summary>
    const int MAX_JUMP_POS          = 4;
    /// <summary>
    /// Number of all-cell on/off toggles shown in the TwinKle state before moving on to
    /// ShowResource.
    /// </summary>
    const int TWINKLE_NUM           = 6;

    /// <summary>
    /// Update steps through these states in order: Run, then TwinKle (only when m_iJumpNum &gt; 0),
    /// then ShowResource, then back to Non, which allows a new Start.
    /// </summary>
    enum	AnimState
    {
        Anim_Non,
        Anim_Run,
        Anim_TwinKle,
        Anim_ShowResource,
    };
	
    public const string		GUI_MAIN_PATH			    = "ROOT/Anchor_Center";
	public const string		RES_TIGER_SYS				= "GUITiger/GUITigerSys";
    public const string     RES_ITEM_DATA               = "GUITiger/ItemData";
	
	public const string		RES_ITEM_PARAM 				= "Reward";
    const string            GUI_BUT_TEXT                = "Gold";
    const string            GUI_BUT_TIMES               = "Times";
    public const string     GUI_LEFT_NUM                = "Dats/LeftNum";
    public const string     GUI_LEFT_TYPE               = "Dats/Type";
    public const string     GUI_BTN_START               = "All_Button/Start";
    public const string     GUI_BTN_CLOSE               = "All_Button/Close";
    public const string     GUI_BTN_REWARD              = "All_Button/Reward";
    public const string     GUI_BTN_SOLDIER             = "All_Button/Soldier";
    const string            GUI_TANSUO_EFFECT           = "GUITiger/TanSuoEffect";
    const string            GUI_STOP_EFFECT             = "GUITiger/TingLiuEffect";

    /// <summary>
    /// Both speeds are delays between highlight steps, compared against GameRunTime differences, so
    /// a larger value means a slower wheel.
    /// </summary>
    const float     m_iStartSpeed                       = 0.01f;
    const float     m_iEndSpeed                         = 0.3f;
    
    /// <summary>
    /// Minimum time between twinkle toggles and between jump-marker reveals.
    /// </summary>
    const float     SHOW_RESULE_TIME                    = 1.0f;
    
    /// <summary>
    /// Slot 0 marks the cell where the run stops; slots 1..3 mark the jump cells revealed in
    /// ShowResource.
    /// </summary>
    TDEffect[]      m_cStopEffect                       = new TDEffect[4];

    GameObject      m_cResTanSuo                        = null;
    TDEffect        m_cTanSuoEffect                     = null;
    
    GameObject      m_cResStop                          = null;
        
    GameObject      m_cAnchor                           = null;

    GameObject      m_cResSysMessage                    = null;
    GameObject      m_cItemParam                        = null;
    GameObject      m_cItemData                         = null;

    UILabel         m_cLabelLeftNum                     = null;
    UILabel         m_cLableLeftType                    = null;

    GameObject      m_cBtnClose                         = null;
    GameObject      m_cBtnStart                         = null;
    GameObject      m_cBtnSoldier                       = null;
    GameObject      m_cBtnReward                        = null;
        
    /// <summary>
    /// Soldiers staked this round per bet slot; filled by OnCheck and cleared by Show and OnReset.
    /// </summary>
    int[]	        m_arrayNum			    		    = new int[MAX_SELECT_NUM];
    /// <summary>
    /// Copy of the last stakes that were sent, reused by OnStart when nothing new is staked.
    /// </summary>
    int[]	        m_arrayLastNum				        = new int[MAX_SELECT_NUM];
    int[]	        m_arrayPos			    		    = new int[MAX_SELECT_NUM];
    /// <summary>
    /// Item id per bet slot; must be set before the first Show, because CreateGUI reads it to label
    /// slots and fill the ring.
    /// </summary>
    int[]	        m_arrayItems			    		= new int[MAX_SELECT_NUM];
    /// <summary>
    /// Item id for each ring cell, taken from m_arrayItems through the 1-based index in the tiger
    /// table.
    /// </summary>
    int[]           m_arrayItemList                     = new int[MAX_POINT_NUM];
    
    GameObject[]  	m_cItemList                         = new GameObject[MAX_POINT_NUM];
        
    GameObject[]    m_cRewardItems                      = new GameObject[MAX_SELECT_NUM];
    
    UILabel[]       m_cLableNum                         = new UILabel[MAX_SELECT_NUM];

    int             m_iLeftSoldierType                  = 0;
    int             m_iLeftSoldierNum                   = 0;

    /// <summary>
    /// Ring cell where the run must stop; set through IStopPos, which also derives m_iAddval.
    /// </summary>
    int             m_iStopPos                          = 5;
    /// <summary>
    /// Extra steps after the full laps before the slowdown begins, so that the wheel stops exactly
    /// on m_iStopPos.
    /// </summary>
    int             m_iAddval                           = 0;

    int             m_iJumpNum                          = 0;
    /// <summary>
    /// Ring cells to mark after the stop; -1 means no cell, and Show and OnReset reset every entry
    /// to -1.
    /// </summary>
    int[]           m_iJumpPos                          = new int[MAX_JUMP_POS - 1];
    int             m_iCurJumpSel                       = 0;

    bool            m_bIsWin                            = false;
    int             m_iWinNum                           = 0;
    int[]           m_iWinItemID                        = new int[MAX_JUMP_POS];
    int[]           m_iWinItemNum                       = new int[MAX_JUMP_POS];

    AnimState       m_eAnim                             = AnimState.Anim_Non;
    /// <summary>
    /// Amount added to the step delay on each step once the slowdown has begun.
    /// </summary>
    float           m_iLostSpeed				        = 0.05f;
    float           m_iCurSpeed				            = 0;
    int             m_iCurSelect				        = 0;

    /// <summary>
    /// GameRunTime of the last highlight step.
    /// </summary>
    float           m_iLastTime                         = 0;
    /// <summary>
    /// Full laps run at start speed before the slowdown.
    /// </summary>
    int             m_iBeforeAnim                       = 3;
    /// <summary>
    /// Steps taken since ShowAnim; compared with the laps-plus-offset threshold.
    /// </summary>
    int             m_iBeforeIndex                      = 0;

    float           m_iLastShowResTime                  = 0;
    
    /// <summary>
    /// Set once all jump cells have been revealed; it triggers the result message.
    /// </summary>
    bool            m_ShowResuleEnd                     = false;
    /// <summary>
    /// Twinkle toggles done so far; Show and OnReset reset it to 0.
    /// </summary>
    int             m_iPicNameIndex                     = 3; 

    public GUITiger(GUIManager mgr)
        : base(mgr) 
    {
        m_eLayer                                        = GUILAYER.GUI_PANEL;
    }

    public int[] ArrayPos
    {
        get { return m_arrayPos;    }
        set { m_arrayPos = value;   }
    }

    public int[] ArrayItems
    {
        get { return m_arrayItems;  }
        set { m_arrayItems = value; }
    }

    public int ILeftSoldierType
    {
        get { return m_iLeftSoldierType;    }
        set { m_iLeftSoldierType = value;   }
    }

    public int ILeftSoldierNum
    {
        get { return m_iLeftSoldierNum;     }
        set { m_iLeftSoldierNum = value;    }
    }

    public int IStopPos
    {
        get { return m_iStopPos;    }
        set 
        { 
            // The slowdown needs 6 steps from start to end speed, so the offset counts steps from
            // the current cell to the cell 6 before the stop, wrapping the ring. Example: current
            // cell 10 and stop 5 give -1 < 10, so 24 - 10 - 1 = 13 steps, landing on cell 23,
            // which is 6 before 5; current 2 and stop 20 give 14 - 2 = 12.
            m_iStopPos = value;
            m_iAddval = (m_iStopPos - 6 < m_iCurSelect) ? (MAX_POINT_NUM - m_iCurSelect + (m_iStopPos - 6))
                                                        : (m_iStopPos - 6 - m_iCurSelect);
        }
    }
    
    public int IJumpNum
    {
        get { return m_iJumpNum; }
        set { m_iJumpNum = value; }
    }

    public int[] IJumpPos
    {
        get { return m_iJumpPos; }
        set { m_iJumpPos = value; }
    }

    public bool BIsWin
    {
        get { return m_bIsWin;  }
        set { m_bIsWin = value; }
    }
    public int IWinNum
    {
        get { return m_iWinNum; }
        set { m_iWinNum = value; }
    }
    public int[] IWinItemID
    {
        get { return m_iWinItemID; }
        set { m_iWinItemID = value; }
    }
    public int[] IWinItemNum
    {
        get { return m_iWinItemNum; }
        set { m_iWinItemNum = value; }
    }

    /// <summary>
    /// Does nothing; the widgets are built lazily by CreateGUI when Show is called.
    /// </summary>
    public override void		Initialize				()
    {
    }

    /// <summary>
    /// Builds the panel once, since the early return keeps later Show calls from duplicating
    /// widgets or event handlers. It loads the prefabs, attaches click handlers, lays out the 24
    /// ring cells from the tiger table and starts the looping effect on the start button.
    /// </summary>
    private void            CreateGUI               ()
    {
        if (m_cGUIObject != null)
        {
            return;
        }

        m_cAnchor                                       = GameObject.Find(GUI_MAIN_PATH);

        m_cResSysMessage				                = Resources.Load(RES_TIGER_SYS) as GameObject;
        m_cItemData						                = Resources.Load(RES_ITEM_DATA) as GameObject;

        m_cGUIObject						            = GameObject.Instantiate(m_cResSysMessage) as GameObject;
        SetParent(m_cAnchor.transform);

        m_cItemParam                                    = m_cGUIObject.transform.Find(RES_ITEM_PARAM).gameObject;

        m_cLabelLeftNum                                 = m_cGUIObject.transform.Find(GUI_LEFT_NUM).GetComponent<UILabel>();
        m_cLableLeftType                                = m_cGUIObject.transform.Find(GUI_LEFT_TYPE).GetComponent<UILabel>();

        m_cBtnClose                                     = m_cGUIObject.transform.Find(GUI_BTN_CLOSE).gameObject;
        m_cBtnStart                                     = m_cGUIObject.transform.Find(GUI_BTN_START).gameObject;
        m_cBtnReward                                    = m_cGUIObject.transform.Find(GUI_BTN_REWARD).gameObject;
        m_cBtnSoldier                                   = m_cGUIObject.transform.Find(GUI_BTN_SOLDIER).gameObject;

        GUIComponentEvent guiEvent                      = null;

        // Each bet slot is bound to OnCheck with its own index i in the argument array, so one
        // handler serves all eight slots.
        for (int i = 0; i < MAX_SELECT_NUM; i++)
        {
            string                  arrStr              = (i + 1).ToString();
            m_cRewardItems[i]                           = m_cGUIObject.transform.Find("All_Button/" + arrStr).gameObject;
            m_cLableNum[i]                              = m_cRewardItems[i].transform.Find(GUI_BUT_TEXT).GetComponent<UILabel>();

            // The slot's item id must already be in m_arrayItems.
            ItemTable           item                    = Singleton<ItemTableManager>.GetInstance().GetItem(m_arrayItems[i]);
            m_cRewardItems[i].transform.Find(GUI_BUT_TIMES).GetComponent<UILabel>().text        = string.Empty;
            m_cRewardItems[i].transform.Find("Name").GetComponent<UILabel>().text               = item.Name;
            m_cRewardItems[i].transform.Find("Icon").GetComponent<UISprite>().spriteName        = item.Img + "_s";

            guiEvent                                    = m_cRewardItems[i].AddComponent<GUIComponentEvent>();
            guiEvent.AddIntputDelegate(OnCheck, new object[] { i });
        }

        guiEvent                                        = m_cBtnClose.AddComponent<GUIComponentEvent>();
        guiEvent.AddIntputDelegate(OnClose, new object[0]);

        guiEvent                                        = m_cBtnStart.AddComponent<GUIComponentEvent>();
        guiEvent.AddIntputDelegate(OnStart, new object[0]);

        guiEvent                                        = m_cBtnReward.AddComponent<GUIComponentEvent>();
        guiEvent.AddIntputDelegate(OnReward, new object[0]);

        guiEvent                                        = m_cBtnSoldier.AddComponent<GUIComponentEvent>();
        guiEvent.AddIntputDelegate(OnSoldier, new object[0]);

        // The table's m_iIndex is 1-based into the bet slots. Example: a cell with m_iIndex 3
        // shows m_arrayItems[2]. The table must list exactly MAX_POINT_NUM cells, because this
        // loop writes m_arrayItemList by table count and the next loop reads items by ring size.
        List<Item_Pos>          items                   = Singleton<TigerTableManager>.GetInstance().LstItem;
        for (int i = 0; i < items.Count; i++)
        {
            int index                                   = items[i].m_iIndex;
            m_arrayItemList[i]                          = m_arrayItems[index - 1];
        }

        // Instantiates one cell per ring position under the Reward node, placed at the table
        // coordinates, with its highlight hidden until the run lights it.
        for (int i = 0; i < MAX_POINT_NUM; i++)
        {
            m_cItemList[i]                              = GameObject.Instantiate(m_cItemData) as GameObject;
            m_cItemList[i].transform.parent             = m_cItemParam.transform;
            m_cItemList[i].transform.localPosition      = new Vector3(items[i].m_iX, items[i].m_iY);
            m_cItemList[i].transform.localScale         = Vector3.one;

            ItemTable           item                    = Singleton<ItemTableManager>.GetInstance().GetItem(m_arrayItemList[i]);
            m_cItemList[i].transform.Find("Icon").GetComponent<UISprite>().spriteName           = item.Img;
            m_cItemList[i].transform.Find("Num").GetComponent<UILabel>().text                   = string.Empty;

            m_cItemList[i].transform.Find("Select").gameObject.SetActiveRecursively(false);
        }

        m_cResStop                                      = Resources.Load(GUI_STOP_EFFECT) as GameObject;
        m_cResTanSuo                                    = Resources.Load(GUI_TANSUO_EFFECT) as GameObject;

        // The explore effect stays attached to the start button and loops for the panel's
        // lifetime; Update advances it and Destory removes it.
        m_cTanSuoEffect                                 = new TDEffect(m_cBtnStart.transform, m_cResTanSuo.GetComponent<UIAtlas>());
        m_cTanSuoEffect.SetLocalPos(new Vector3(10.0f, 0.0f, -20.0f));
        m_cTanSuoEffect.PlayAnimation("idel", Game.Base.TDAnimationMode.Loop, 0.5f);

        SetLocalPos(0, 0);
    }
    
    /// <summary>
    /// Builds the panel if needed, refreshes the soldier labels and starts a fresh round: zero
    /// stakes, no jump cells and cleared twinkle and result state.
    /// </summary>
    public override void    Show                    ()
    {
        CreateGUI();
        
        if (m_cLabelLeftNum != null)
        {
            m_cLabelLeftNum.text = m_iLeftSoldierNum.ToString();

            SoldierTable        table               = Singleton<SoldierTableManager>.GetInstance().GetSoldier(m_iLeftSoldierType);
            if (table != null)
            {
                m_cLableLeftType.text               = table.Name;
            }
            else
            {
                m_cLableLeftType.text               = "无";
            }
        }
        
        // Only the current stakes are cleared; m_arrayLastNum keeps the previous round for the
        // repeat-bet path in OnStart.
        for (int i = 0; i < m_cLableNum.Length; i++)
        {
            m_arrayNum[i]                           = 0;
            m_cLableNum[i].text                     = SetTextColor(0);
        }

        for (int i = 0; i < m_iJumpPos.Length; i++)
        {
            m_iJumpPos[i]                           = -1;
        }

        m_iCurJumpSel                               = 0;

        m_ShowResuleEnd                             = false;
        m_iLastShowResTime                          = 0.0f;
        m_iPicNameIndex                             = 0; 

        // Moves the panel back into view after Hiden parked it far away.
        SetLocalPos(Vector3.one);
        
        base.Show();
    }

    /// <summary>
    /// Updates only the remaining-soldier count and the type name; "无" is shown when the type has
    /// no table entry.
    /// </summary>
    public override void    Refresh                 ()
    {
        if (m_cLabelLeftNum != null)
        {
            m_cLabelLeftNum.text = m_iLeftSoldierNum.ToString();

            SoldierTable        table               = Singleton<SoldierTableManager>.GetInstance().GetSoldier(m_iLeftSoldierType);
            if (table != null)
            {
                m_cLableLeftType.text               = table.Name;
            }
            else
            {
                m_cLableLeftType.text               = "无";
            }
        }

        base.Refresh();
    }

    /// <summary>
    /// Validates and sends the stakes. When nothing is staked this round, it repeats the last
    /// stakes, deducting their total from the remaining soldiers here, because OnCheck deducted
    /// nothing for them. The spin itself starts only when ShowAnim is called.
    /// </summary>
    private void            OnStart                 (GUI_INPUT_INFO info, object[] arg)
    {    
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUILoading().Show();
          
            // Any state other than Non means a spin or result display is still running, so a new
            // start is refused.
            if (m_eAnim != AnimState.Anim_Non)
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("请等待此次操作执行完后，再执行下次操作");
                return;
            }

            int       nValCount                 = GetArrayValCount(m_arrayNum);
            bool      bFlg                      = nValCount > 0 ? true : false;

            // Repeat path: requires earlier stakes and enough soldiers to cover them. Example:
            // last stakes summing 3000 with 2500 left are rejected.
            if(!bFlg)
            {
                nValCount                       = GetArrayValCount(m_arrayLastNum);
                bFlg                            = nValCount > 0 ? true : false;

                if (!bFlg)
                {
                    m_cGUIMgr.GetMessage().ShowMessageYes("请确定押过宝物后，再开始游戏");
                    return;
                }

                if (m_iLeftSoldierNum < nValCount)
                {
                    m_cGUIMgr.GetMessage().ShowMessageYes("士兵数量不足, 无法按上次的比例押宝");
                    return;
                }

                m_iLeftSoldierNum              -= nValCount;
                m_cLabelLeftNum.text            = m_iLeftSoldierNum.ToString();

                for (int i = 0; i < m_cLableNum.Length; i++)
                {
                    // Labels show the repeated stakes, but m_arrayNum itself stays zero on this
                    // path.
                    m_cLableNum[i].text         = SetTextColor(m_arrayLastNum[i]);
                }

                Singleton<SendAgent>.GetInstance().ReqTigerStart(m_arrayPos, m_arrayLastNum);     
            }
            else
            {
                // Fresh stakes were already deducted click by click in OnCheck; copying them makes
                // them the stakes that a later empty Start repeats.
                Singleton<SendAgent>.GetInstance().ReqTigerStart(m_arrayPos, m_arrayNum);
                m_arrayNum.CopyTo(m_arrayLastNum, 0);
            }
        }
    }

    /// <summary>
    /// Sums the array. Example: {1000, 0, 2000, ...} gives 3000.
    /// </summary>
    private int             GetArrayValCount        (int[] arr)
    {
        int     count   = 0;
        for (int i = 0; i < arr.Length; i++)
        {
            count       += arr[i];
        }  
              
        return count;
    }

    /// <summary>
    /// Total soldiers the panel accounts for: stakes in m_arrayNum plus the remaining count.
    /// </summary>
    public int              GetUISolidNum           ()
    {
        return GetArrayValCount(m_arrayNum) + m_iLeftSoldierNum;
    }

    /// <summary>
    /// Opens the help panel loaded from the Help_Tiger resource.
    /// </summary>
    private void            OnReward                (GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            GUIHelp                 guiHelp         = m_cGUIMgr.GetGUIHelp();
            guiHelp.StrResPath                      = "GUIHelp/Help_Tiger";
            guiHelp.Show();
        }
    }

    /// <summary>
    /// Opens the soldier entry panel with the current soldier type, or type 8 when none is set
    /// (type 0).
    /// </summary>
    private void            OnSoldier               (GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if (m_iLeftSoldierType != 0)
            {
                m_cGUIMgr.GetGUITigerEnter().SetSoldierType(m_iLeftSoldierType);
            }
            else
            {
                m_cGUIMgr.GetGUITigerEnter().SetSoldierType(8);
            }
            m_cGUIMgr.GetGUITigerEnter().Show();
        }
    }
    
    /// <summary>
    /// Draws a three-cell trail behind the head before it is lit: the head cell gets idel1, the one
    /// behind it idel2, the next idel3, and the cell four back is switched off. Adding
    /// MAX_POINT_NUM wraps negative indexes. Example: head 1 gives cells 1, 0, 23 and 22.
    /// </summary>
    private void            UpdateLastObjActive     ()
    {
        int                 index           = m_iCurSelect;
        if (index < 0) index                += MAX_POINT_NUM;
        m_cItemList[index].transform.Find("Select").GetComponent<UISprite>().spriteName         = "idel1";

        index                               = (m_iCurSelect - 1);
        if (index < 0) index                += MAX_POINT_NUM;
        m_cItemList[index].transform.Find("Select").GetComponent<UISprite>().spriteName         = "idel2";

        index                               = (m_iCurSelect - 2);
        if (index < 0) index                += MAX_POINT_NUM;
        m_cItemList[index].transform.Find("Select").GetComponent<UISprite>().spriteName         = "idel3";

        index                               = (m_iCurSelect - 3);
        if (index < 0) index                += MAX_POINT_NUM;
        m_cItemList[index].transform.Find("Select").gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Removes one lit trail cell per call, starting from the farthest back, and only while the
    /// cell just behind the head is still lit. Since m_iCurSelect already points past the last lit
    /// cell, index -1 is the newest cell and -3 the oldest.
    /// </summary>
    private void            CleanLastObjActive      ()
    {
        // check the second object 
        int                 index           = (m_iCurSelect - 1);
        if (index < 0) index                += MAX_POINT_NUM;
        if (!m_cItemList[index].transform.Find("Select").gameObject.active)
        {
            return;
        }

        // check the first object
        index                               = (m_iCurSelect - 3);
        if (index < 0) index                += MAX_POINT_NUM;
        if (m_cItemList[index].transform.Find("Select").gameObject.active)
        {
            m_cItemList[index].transform.Find("Select").gameObject.SetActiveRecursively(false);
            return;
        }

        // check third object
        index                               = (m_iCurSelect - 2);
        if (index < 0) index                += MAX_POINT_NUM;
        if (m_cItemList[index].transform.Find("Select").gameObject.active)
        {
            m_cItemList[index].transform.Find("Select").gameObject.SetActiveRecursively(false);
            return;
        }

        // check second object
        index                               = (m_iCurSelect - 1);
        if (index < 0) index                += MAX_POINT_NUM;
        if (m_cItemList[index].transform.Find("Select").gameObject.active)
        {
            m_cItemList[index].transform.Find("Select").gameObject.SetActiveRecursively(false);
            return;
        }
    }
    
    /// <summary>
    /// Advances the effects and runs the wheel state machine; it returns false without doing
    /// anything while the panel is hidden.
    /// </summary>
    public override bool    Update                  ()
    {
        if (!m_bShow)
        {
            return false;
        }

        // show four effect
        for (int i = 0; i < 4; i++)
        {
            if (m_cStopEffect[i] != null && m_cStopEffect[i].IsPlay())
            {
                m_cStopEffect[i].Update();
            }
        }

        // twinkle for explore
        if (m_cTanSuoEffect != null && m_cTanSuoEffect.IsPlay())
        {
            m_cTanSuoEffect.Update();
        }

        // update for runing
        if (m_eAnim == AnimState.Anim_Run)
        {
            // One step per elapsed delay: draw the trail, light the current cell and restart the
            // timer.
            if ((Game.Utili.GameGUIUtility.GameRunTime() - m_iLastTime) > m_iCurSpeed)
            {
                UpdateLastObjActive();
                m_cItemList[m_iCurSelect].transform.Find("Select").gameObject.SetActiveRecursively(true);
                m_iLastTime         = Game.Utili.GameGUIUtility.GameRunTime();

                // The slowdown starts after 3 full laps plus m_iAddval steps. From 0.01 the delay
                // reaches 0.31 after 6 increments, is clamped to 0.3, and the next step is the one
                // that lands on m_iStopPos.
                if ((m_iBeforeAnim * MAX_POINT_NUM + m_iAddval) <= m_iBeforeIndex)
                {
                    m_iCurSpeed     += m_iLostSpeed;
                    UnityEngine.Debug.Log("m_iCurSelect = " + m_iCurSelect + "m_iCurSpeed = " + m_iCurSpeed + "m_iStopPos = " + m_iStopPos + " m_iAddval = " + m_iAddval);
                }

                if (m_iCurSpeed >= m_iEndSpeed)
                {
                    m_iCurSpeed     = m_iEndSpeed;

                    // The stop is only checked at end speed, so passing m_iStopPos during the fast
                    // laps does not end the run.
                    if (m_iCurSelect == m_iStopPos)
                    {
                        m_iLastShowResTime                = 0;
                        m_cStopEffect[0]                  = new TDEffect(m_cItemList[m_iCurSelect].transform, m_cResStop.GetComponent<UIAtlas>());
                        m_cStopEffect[0].SetLocalPos(new Vector3(45.0f, 50.0f, -20.0f));
                        m_cStopEffect[0].PlayAnimation("idel", Game.Base.TDAnimationMode.Loop, 0.5f);

                        // Without jumps the flashing phase is skipped. m_iLastShowResTime was
                        // zeroed, so the next phase acts on its first eligible frame.
                        if (m_iJumpNum <= 0)
                        {
                            m_eAnim         = AnimState.Anim_ShowResource;
                        }
                        else
                        {
                            m_eAnim         = AnimState.Anim_TwinKle;
                        }
                    }
                }

                // Runs even on the stopping step, so the next spin starts one cell after the stop
                // cell.
                ++m_iCurSelect;

                if (m_iCurSelect >= MAX_POINT_NUM)
                {
                    m_iCurSelect = 0;
                }

                ++m_iBeforeIndex;
            }
        }
        // update for twinkle
        else if (m_eAnim == AnimState.Anim_TwinKle)
        {
            // Once per SHOW_RESULE_TIME, toggles every cell's highlight to the opposite of cell
            // 0's state, so all cells flash together.
            if ((Game.Utili.GameGUIUtility.GameRunTime() - m_iLastShowResTime) > SHOW_RESULE_TIME)
            {
                bool                        tempFlg             = m_cItemList[0].transform.Find("Select").gameObject.active;

                for (int i = 0; i < m_cItemList.Length; i++)
                {
                    m_cItemList[i].transform.Find("Select").gameObject.SetActiveRecursively(!tempFlg);
                    m_cItemList[i].transform.Find("Select").GetComponent<UISprite>().spriteName             = "idel1";
                }

                ++m_iPicNameIndex;
                UnityEngine.Debug.Log("m_iPicNameIndex = " + m_iPicNameIndex);

                // After TWINKLE_NUM toggles, every highlight is forced off before the jump cells
                // are revealed.
                if (m_iPicNameIndex >= TWINKLE_NUM)
                {
                    for (int i = 0; i < m_cItemList.Length; i++)
                    {
                        m_cItemList[i].transform.Find("Select").gameObject.SetActiveRecursively(false);
                    }                    

                    m_eAnim                 = AnimState.Anim_ShowResource;
                }

                m_iLastShowResTime          = Game.Utili.GameGUIUtility.GameRunTime();
            }
        }
        // update for show jump place
        else if (m_eAnim == AnimState.Anim_ShowResource)
        {
            // Reveals one jump cell per SHOW_RESULE_TIME, using stop-effect slot m_iCurJumpSel +
            // 1; entries outside 0..23, such as -1, get no marker but still use up a turn.
            if ((Game.Utili.GameGUIUtility.GameRunTime() - m_iLastShowResTime) > SHOW_RESULE_TIME)
            {
                if (!m_ShowResuleEnd)
                {
                    int                     index           = m_iJumpPos[m_iCurJumpSel] ;
                    if (index > -1 && index < MAX_POINT_NUM)
                    {
                        m_cStopEffect[m_iCurJumpSel + 1]        = new TDEffect(m_cItemList[index].transform, m_cResStop.GetComponent<UIAtlas>());
                        m_cStopEffect[m_iCurJumpSel + 1].SetLocalPos(new Vector3(45.0f, 50.0f, -20.0f));
                        m_cStopEffect[m_iCurJumpSel + 1].PlayAnimation("idel", Game.Base.TDAnimationMode.Loop, 0.5f);
                    }

                    ++m_iCurJumpSel;

                    // Finishes after every jump entry is checked, or after the first pass when
                    // there are no jumps.
                    if (m_iCurJumpSel == m_iJumpPos.Length || m_iJumpNum <= 0)
                    {
                        m_ShowResuleEnd     = true;
                    }
                }

                m_iLastShowResTime          = Game.Utili.GameGUIUtility.GameRunTime();

                // check win 
                if (m_ShowResuleEnd)
                {
                    string      str         = string.Empty;
                    // Builds the result text: soldiers won and a line per m_iWinItemID entry, or a
                    // loss message.
                    if (m_bIsWin)
                    {
                        str                 += "恭喜你赢了!!" + " 获得士兵 X " + m_iWinNum;
                        for (int i = 0; i < m_iWinItemID.Length; i++)
                        {
                            ItemTable       item        = Singleton<ItemTableManager>.GetInstance().GetItem(m_iWinItemID[i]);
                            str                         += "\n获得道具" + item.Name + " X" + m_iWinItemNum[i];
                        }
                    }
                    else
                    {
                        str             += "你输了, 什么都没获得";
                    }
                    
                    // Returns to Non right away; the round's stakes and buttons are reset only
                    // when the player confirms the message through OnReset.
                    m_cGUIMgr.GetMessage().ShowMessageYes(str, OnReset); 

                    m_eAnim         = AnimState.Anim_Non;
                }
            }
        }    
        
        // Runs only on frames where no step happened yet the delay has fully elapsed, and clears
        // one trail cell.
        if ((m_eAnim == AnimState.Anim_Run) && !((Game.Utili.GameGUIUtility.GameRunTime() - m_iLastTime) < m_iCurSpeed))
        {
            CleanLastObjActive();
        }


        return base.Update();
    }

    /// <summary>
    /// Starts the spin: it removes the previous round's markers, disables the bet, close, start and
    /// soldier buttons until OnReset, and resets the step counter and speed. The current cell is
    /// kept, so m_iAddval stays valid if IStopPos was set beforehand.
    /// </summary>
    public void             ShowAnim                ()
    {
        for (int i = 0; i < 4; i++)
        {
            if (m_cStopEffect != null && m_cStopEffect[i] != null)
            {
                m_cStopEffect[i].Destory();
                m_cStopEffect[i]                    = null;
            }
        }

        for (int i = 0; i < m_cRewardItems.Length; i++)
        {
            m_cRewardItems[i].collider.enabled          = false;
        }

        m_cBtnClose.collider.enabled                = false;
        m_cBtnStart.collider.enabled                = false;
        m_cBtnSoldier.collider.enabled              = false;

        m_iBeforeIndex                              = 0;

        m_eAnim                                     = AnimState.Anim_Run;
        m_iCurSpeed                                 = m_iStartSpeed;
    }

    /// <summary>
    /// Each click stakes 1000 soldiers on the clicked slot and takes them from the remaining count.
    /// Example: 2500 left gives 1500, then 500, then the not-enough message.
    /// </summary>
    private void            OnCheck                 (GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            int                     index               = (int)arg[0];
            if (m_iLeftSoldierNum >= 1000)
            {
                m_arrayNum[index]                   += 1000;
                m_cLableNum[index].text             = SetTextColor(m_arrayNum[index]);

                m_iLeftSoldierNum                   -= 1000;
                m_cLabelLeftNum.text                = m_iLeftSoldierNum.ToString();
            }
            else
            {
                m_cGUIMgr.GetMessage().ShowMessageYes("士兵剩余数量不足");
            }
        }
    }

    /// <summary>
    /// Runs when the result message closes and does nothing unless it was confirmed, in which case
    /// the buttons remain disabled otherwise. It clears the stakes, adds any soldiers won (capped
    /// at MAX_SOLDIER_NUM), resets jump, twinkle and win-item state, and re-enables input.
    /// </summary>
    private void            OnReset                 (bool isYes, object[] arg)
    {
        if (isYes)
        {
            // Reset
            for (int i = 0; i < m_arrayNum.Length; i++)
            {
                m_arrayNum[i]                   = 0;
                m_cLableNum[i].text             = SetTextColor(0);
            }

            // 加士兵, 判断士兵是否有上限
            if (m_bIsWin && m_iWinNum > 0)
            {
                m_iLeftSoldierNum               += m_iWinNum;

                // Example: 99,985,000 left plus 10,000 won gives 99,995,000, which is clamped to
                // 99,990,000.
                if (m_iLeftSoldierNum >= MAX_SOLDIER_NUM)
                {
                    m_iLeftSoldierNum           = MAX_SOLDIER_NUM;
                }


                m_cLabelLeftNum.text            = m_iLeftSoldierNum.ToString();
            }

            // jump
            for (int i = 0; i < m_iJumpPos.Length; i++)
            {
                m_iJumpPos[i]                   = -1;
            }

            // twinkle
            m_iCurJumpSel                       = 0;
            m_ShowResuleEnd                     = false;
            m_iLastShowResTime                  = 0.0f;
            m_iPicNameIndex                     = 0; 

            for (int i = 0; i < m_iWinItemID.Length; i++)
            {
                m_iWinItemID[i]                 = 0;
                m_iWinItemNum[i]                = 0;
            }

            for (int i = 0; i < m_cRewardItems.Length; i++)
            {
                m_cRewardItems[i].collider.enabled  = true;
            }

            m_cBtnClose.collider.enabled        = true;
            m_cBtnStart.collider.enabled        = true;
            m_cBtnSoldier.collider.enabled      = true;
        }
    }

    /// <summary>
    /// Hides by moving the panel far off-screen, so its widgets and state survive until Show moves
    /// it back.
    /// </summary>
    public override void	Hiden					()
    {
        SetLocalPos         (Vector3.one * 10000);
        base.Hiden          ();
    }

    /// <summary>
    /// Releases the stop and explore effects before the base class tears down the panel; it returns
    /// early if the panel was never built.
    /// </summary>
    public override void	Destory					()
    {
        if (m_cGUIObject == null)
        {
            return;
        }

        for (int i = 0; i < 4; i++)
        {
            if(m_cStopEffect != null && m_cStopEffect[i] != null)
            {
                m_cStopEffect[i].Destory();
                m_cStopEffect[i]                = null;
            }
        }

        if (m_cTanSuoEffect != null)
        {
            m_cTanSuoEffect.Destory();
            m_cTanSuoEffect                     = null;
        }

        m_cAnchor                               = null;

        base.Destory();
    }

    /// <summary>
    /// Returns to the previous scene and hides the panel.
    /// </summary>
    private void            OnClose                 (GUI_INPUT_INFO info, object[] arg)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Singleton<GameManager>.GetInstance().GetSceneMgr().ReturnLastScene();
            Hiden();
        }
    }

    /// <summary>
    /// Wraps the number in NGUI colour markup, closed by [-], with one colour per tier: below 5000,
    /// below 10000, below 50000, and the rest. Example: 0 uses the first tier and 12000 the third.
    /// </summary>
    private string SetTextColor(int nVal)
    {
        string      str         = string.Empty;

        if (nVal < 5000)
        {
            str                 = "[9ae539]" + nVal.ToString() + "[-]";
        }
        else if (nVal < 10000)
        {
            str                 = "[3f85ee]" + nVal.ToString() + "[-]";
        }
        else if (nVal < 50000)
        {
            str                 = "[c54ef1]" + nVal.ToString() + "[-]";
        }
        else
        {
            str                 = "[d71442]" + nVal.ToString() + "[-]";
        }

        return str;
    } 
}
