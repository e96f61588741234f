/*
 * Shows the tooltip for a consumable item, with optional Use and Discard buttons. Show builds the
 * standard rows and adds the button row only when BEnable is true. OnTipBtn1 either opens another
 * window for certain item table ids or sends a use request for the item on HeroID. OnTipBtn2
 * refuses one table id and otherwise asks for confirmation before ProcessDiscard sends the discard
 * request.
 */
using UnityEngine;
using Game.Base;

// 可使用物品
public class GUIUseAbleTip : GUITipBase
{
    #region 全局变量
    private ItemBase m_cItem;                                   // 物品指针
    private long m_cHeroID;                                     // 使用物品英雄ID
    /// <summary>
    /// When this is false, Show adds no buttons, so the tip can only be closed.
    /// </summary>
    private bool m_bEnable;
    #endregion
    
    #region 功能函数
    public GUIUseAbleTip(GUIManager guiMgr) : base(guiMgr) 
    {
        m_eLayer = GUILAYER.GUI_PANEL1;
    }

    public ItemBase Item
    {
        get
        {
            return m_cItem;
        }
        set
        {
            m_cItem = value;
        }
    }

    public long HeroID
    {
        get
        {
            return m_cHeroID;
        }
        set
        {
            m_cHeroID = value;
        }
    }

    public bool BEnable
    {
        get
        {
            return m_bEnable;
        }
        set
        {
            m_bEnable = value;
        }
    }
    
    /// <summary>
    /// 创建GUI对象
    /// </summary>
    protected override bool CreateGUI()
    {
        if (base.CreateGUI())
        {
        }
        else
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 显示
    /// </summary>
    public override void Show()
    {
        m_cGUIMgr.HidenAllTips();
        CreateGUI();

        AddLabel(string.Empty, m_cItem.Name);
        AddLabel("类别：", "消耗品");
        AddLine();
        AddLabel("说明：", string.Empty);
        AddLabel(string.Empty, m_cItem.Describe);

        AddSpaceLine();
        AddSpaceLine();
        AddSpaceLine();
        AddSpaceLine();
        AddSpaceLine();
        AddSpaceLine();
        AddSpaceLine();

        if (m_bEnable)
        {
            // The left button uses the red prefab with the Shiyong sprite and runs OnTipBtn1
            // (use). The right button uses the green prefab with the DiuQi sprite and runs
            // OnTipBtn2 (discard).
            AddButton("Shiyong", false, "DiuQi", true);
        }
        SetLocalPos(0, 0);

        base.Show();
    }
    
    /// <summary>
    /// 隐藏界面
    /// </summary>
    public override void Hiden()
    {
        m_cItem = null;
        base.Hiden();
    }

    /// <summary>
    /// 绿色按钮点击事件(使用)
    /// </summary>
    protected override void OnTipBtn1(GUI_INPUT_INFO info, object[] args)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            Debug.Log("m_cItem.ID  = " + m_cItem.ID);
            // For these six table ids no request is sent. The role hero info window opens on tag 1
            // and the bag is hidden.
            if (m_cItem.TableID == 50051 ||
                m_cItem.TableID == 50052 ||
                m_cItem.TableID == 50104 ||
                m_cItem.TableID == 50105 ||
                m_cItem.TableID == 50106 ||
                m_cItem.TableID == 50107)
            {
                m_cGUIMgr.GetRoleHeroInfo().Show();
                m_cGUIMgr.GetRoleHeroInfo().ShowTag(1);
                m_cGUIMgr.GetGUIBag().Hiden();
            }
            else if (m_cItem.TableID == 50040)
            {
                // For item 50040 the chat window is switched to the world channel and shown if it
                // exists; otherwise a message explains the item. The bag is hidden in both cases.
                if (m_cGUIMgr.getGUIChat() != null)
                {
                    m_cGUIMgr.getGUIChat().OnPoPSelectionChange("[e3d6af]世界");
                    m_cGUIMgr.getGUIChat().Show();
                }
                else
                {
                    m_cGUIMgr.GetMessage().ShowMessageYes("打开聊天界面后，发送世界聊天会自动扣除此道具");
                }
                m_cGUIMgr.GetGUIBag().Hiden();
            }
            else
            {
                // All other items send a use request carrying the hero id, after showing the
                // loading overlay.
                m_cGUIMgr.GetGUILoading().Show();
                Singleton<SendAgent>.GetInstance().ReqItemUse(m_cItem.ID, m_cHeroID, false);                
            }
            // Every branch ends by hiding the tip, which also clears m_cItem.
            Hiden();
        }
    }

    /// <summary>
    /// 红色按钮点击事件(丢弃)
    /// </summary>
    protected override void OnTipBtn2(GUI_INPUT_INFO info, object[] args)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if (m_cItem == null)
            {
                // 出错处理
                ErrorMessageTable kTable = ErrorMessageTableManager.GetInstance().GetErrorMessage(4117);
                m_cGUIMgr.GetMessage().ShowMessageYes(kTable.MessageText);
            }
            else if (m_cItem.TableID == 55002)
            {
                string tips=GAMESTRING.STRING(2511);
                m_cGUIMgr.GetMessage().ShowMessageYes(tips);
            }
            else
            {
                ErrorMessageTable kTable = ErrorMessageTableManager.GetInstance().GetErrorMessage(4116);
                m_cGUIMgr.GetMessage().ShowMessageYesNo(kTable.MessageText, ProcessDiscard);
            }
        }
    }

    

    /// <summary>
    /// 确认丢弃
    /// </summary>
    private void ProcessDiscard(bool bYes, object[] obj)
    {
        if (bYes)
        {
            m_cGUIMgr.GetGUILoading().Show();
            // m_cItem is read before Hiden clears it, so these two steps must stay in this order.
            Singleton<SendAgent>.GetInstance().ReqItemDiscard(m_cItem.ID);
            Hiden();
        }
    }
    #endregion
}
