/*
 * Shows an item tooltip that lists the name, honour level and description of the item assigned
 * through Item. The action buttons are added only when BEnable is set. The first button sends a
 * use request for the item on the hero set through HeroID. The second asks for confirmation before
 * sending a discard request. Both requests show the loading indicator and close the tip, and Hiden
 * clears the stored item, so Item must be set again before each Show.
 */
using UnityEngine;


public class GUIBundleTip : GUITipBase
{
    private ItemBase m_cItem;
    public ItemBase Item
    {
        get { return m_cItem; }
        set { m_cItem = value; }
    }

    private long m_cHeroID;
    public long HeroID
    {
        get { return m_cHeroID; }
        set { m_cHeroID = value; }
    }

    private bool m_bEnable;
    public bool BEnable
    {
        get { return m_bEnable; }
        set { m_bEnable = value; }
    }

    public GUIBundleTip(GUIManager guiMgr) :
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
        // Other open tips are closed first, so only one tip is visible at a time.
        m_cGUIMgr.HidenAllTips();
        CreateGUI();

        // No null check here, so Item must be assigned before Show or this line throws.
        AddLabel(string.Empty, m_cItem.Name);
        AddLabel("声望等级：", m_cItem.HonourLevel.ToString());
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

        // When BEnable is false the tip is read-only and neither button handler can be reached.
        if (m_bEnable) 
            AddButton("Shiyong", false, "DiuQi", true);

        SetLocalPos(0, 0);
        base.Show();
    }

    public override void Hiden()
    {
        // The item is dropped on every hide, which is why the discard handler has to check for
        // null.
        m_cItem = null;
        base.Hiden();
    }

    protected override void OnTipBtn1(GUI_INPUT_INFO info, object[] args)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            m_cGUIMgr.GetGUILoading().Show();
            // The item is read before Hiden clears it; swapping these two lines would pass a null
            // item.
            Game.Base.Singleton<SendAgent>.GetInstance().ReqItemUse(m_cItem.ID, m_cHeroID, false);
            
            Hiden();
        }
    }

    //捐弃
    protected override void OnTipBtn2(GUI_INPUT_INFO info, object[] args)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            // With no item, for example after the tip was hidden, message 4117 is shown instead of
            // the confirmation.
            if (m_cItem == null)
            {
                ErrorMessageTable msgTable = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4117);
                m_cGUIMgr.GetMessage().ShowMessageYes(msgTable.MessageText);
                return;
            }
            ErrorMessageTable table = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4116);
            // ProcessDiscard runs only after the player answers the yes/no box.
            m_cGUIMgr.GetMessage().ShowMessageYesNo(table.MessageText, ProcessDiscard);
        }
    }
    //丢弃
    private void ProcessDiscard(bool bYes, object[] obj)
    {
        if (bYes)
        {
            m_cGUIMgr.GetGUILoading().Show();
            // The item ID is read before Hiden nulls the field.
            Game.Base.Singleton<SendAgent>.GetInstance().ReqItemDiscard(m_cItem.ID);
            Hiden();
        }
    }
}
