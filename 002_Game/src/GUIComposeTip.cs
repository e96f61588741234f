/*
 * Shows a tooltip for a material item with its name, a fixed category label and its description.
 * The action buttons appear only when BEnable is set. The first button sends no request: it closes
 * the bag and opens either the item level-up window or the compose window. The second button
 * confirms and then sends a discard request. Hiden clears the stored item, so Item must be set
 * before each Show.
 */
using UnityEngine;


public class GUIComposeTip : GUITipBase
{
    private ItemBase m_cItem;
    public ItemBase Item
    {
        get { return m_cItem; }
        set { m_cItem = value; }
    }

    private bool m_bEnable;
    public bool BEnable
    {
        get { return m_bEnable; }
        set { m_bEnable = value; }
    }

    public GUIComposeTip(GUIManager guiMgr) :
        base(guiMgr)
    {
        m_eLayer = GUILAYER.GUI_PANEL1;
    }

    protected override bool CreateGUI()
    {
        if (base.CreateGUI()) { }
        else
            return false;
        return true;
    }

    public override void Show()
    {
        // Other tips are closed first so this one is the only tip on screen.
        m_cGUIMgr.HidenAllTips();

        CreateGUI();

        // Item must be assigned before Show; there is no null check.
        AddLabel(string.Empty, m_cItem.Name);
        AddLabel("类别：", "材料");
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
            AddButton("Shiyong", false, "DiuQi", true);

        SetLocalPos(0, 0);
        base.Show();
    }

    public override void Hiden()
    {
        m_cItem = null;
        base.Hiden();
    }

    protected override void OnTipBtn1(GUI_INPUT_INFO info, object[] args)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUIBag().Hiden();
            // Only table ID 55002 opens the level-up window; every other material opens the
            // compose window.
            if (m_cItem.TableID == 55002)
            {
                m_cGUIMgr.GetGUIItemLevelUp().Show();
            }
            else
            {
                m_cGUIMgr.GetGUIItemCompose().Show();
            }
            // Closing the tip here also clears the item, after it has been used for the branch
            // above.
            Hiden();
        }
    }

    //捐弃
    protected override void OnTipBtn2(GUI_INPUT_INFO info, object[] args)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // Message 4117 covers the case where the tip no longer holds an item.
            if (m_cItem == null)
            {
                ErrorMessageTable msgTable = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4117);
                m_cGUIMgr.GetMessage().ShowMessageYes(msgTable.MessageText);
                return;
            }
            ErrorMessageTable table = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4116);
            m_cGUIMgr.GetMessage().ShowMessageYesNo(table.MessageText, ProcessDiscard);
        }
    }
    //丢弃
    private void ProcessDiscard(bool bYes, object[] obj)
    {
        if (bYes)
        {
            m_cGUIMgr.GetGUILoading().Show();
            // The ID is taken before Hiden resets the field to null.
            Game.Base.Singleton<SendAgent>.GetInstance().ReqItemDiscard(m_cItem.ID);
            Hiden();
        }
    }
}
