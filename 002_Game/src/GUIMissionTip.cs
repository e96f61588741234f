/*
 * Shows a read-only tooltip for a quest item. Show first hides any other open tip and builds the
 * shared tip panel through the base class. It then stacks rows top to bottom: the item name, a
 * fixed category row, a divider, a heading and the description, followed by seven blank rows, and
 * places the panel at the origin. No buttons are added, so the base class's close handlers are the
 * only way to dismiss it.
 */
using UnityEngine;
using Game.Base;

// 任务物品
public class GUIMissionTip : GUITipBase
{
    #region 全局变量
    private ItemBase m_cItem;                                   // 物品指针
    private long m_cHeroID;
    #endregion

    #region 功能函数
    public GUIMissionTip(GUIManager guiMgr) : base(guiMgr) 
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
        // Item must be assigned before Show; a null item throws here, after the panel has already
        // been created.
        AddLabel(string.Empty, m_cItem.Name);
        AddLabel("类别：", "任务物品");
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
        SetLocalPos(0, 0);
        base.Show();
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    public override void Hiden()
    {
        // The reference is dropped before the base call, which destroys the row objects and resets
        // the layout cursor, so the next Show needs a fresh Item.
        m_cItem = null;
        base.Hiden();
    }
    #endregion
}
