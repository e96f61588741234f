/*
 * Shows the tooltip for a special item, with one action that discards it. Show builds the same
 * rows as the other item tips and then adds a button row. The right-hand green button asks for
 * confirmation through the message box, and ProcessDiscard sends the discard request only when the
 * player answers yes. The left-hand button closes the tip.
 */
using UnityEngine;
using Game.Base;

// 特殊物品
public class GUISpecialTip : GUITipBase
{
    #region 变量定义
    private ItemBase m_cItem;               // 物品
    #endregion

    #region 功能函数
    public GUISpecialTip(GUIManager guiMgr) : base(guiMgr) 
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
        AddLabel("类别：", "特殊物品");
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
        // The left button uses the red prefab with an empty caption sprite and is wired to
        // OnTipBtn1. The right button uses the green prefab with the DiuQi sprite and is wired to
        // OnTipBtn2.
        AddButton(string.Empty, false, "DiuQi", true);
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
            // The left button only closes the tip; it sends no request.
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
            // A click that arrives after Hiden has cleared the item gets error text 4117 and a
            // single Yes button instead of a confirmation.
            if (m_cItem == null)
            {
                // 出错处理
                ErrorMessageTable kTable = ErrorMessageTableManager.GetInstance().GetErrorMessage(4117);
                m_cGUIMgr.GetMessage().ShowMessageYes(kTable.MessageText);
            }
            else
            {
                ErrorMessageTable kTable = ErrorMessageTableManager.GetInstance().GetErrorMessage(4116);
                // ProcessDiscard runs later, when the player answers, and it reads m_cItem again
                // at that point.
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
            // m_cItem must still be set here, so Hiden, which nulls it, has to come after the
            // request is sent. The loading overlay is shown first, before the server replies.
            Singleton<SendAgent>.GetInstance().ReqItemDiscard(m_cItem.ID);
            Hiden();
        }
    }
    #endregion
}
