/*
 * Shows an equipment tooltip with the name, level, a star row for enhancement, an equipment score
 * and stat values scaled by the star level. The first button unequips the item when BIsEquiped is
 * set and equips it on the HeroID hero otherwise. The second button runs a chain of refusal checks
 * before asking to discard. Every request shows the loading indicator and closes the tip, and
 * Hiden clears the item, so Item, HeroID and BIsEquiped must be set before Show.
 */
using UnityEngine;

public class GUIEquipTip : GUITipBase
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

    /// <summary>
    /// Chooses both the first button's label and whether that button unequips or equips.
    /// </summary>
    private bool m_bIsEquiped;
    public bool BIsEquiped
    {
        get { return m_bIsEquiped; }
        set { m_bIsEquiped = value; }
    }

    private bool m_bEnable;
    public bool BEnable
    {
        get { return m_bEnable; }
        set { m_bEnable = value; }
    }

    public GUIEquipTip(GUIManager guiMgr) :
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
        // Closes every other tip before building this one.
        m_cGUIMgr.HidenAllTips();

        CreateGUI();

        AddLabel(string.Empty, m_cItem.Name);
        AddLabel("英雄等级：", m_cItem.Level.ToString());

        AddLabel("强化等级：", string.Empty);
        // Each two star levels make one full star, an odd remainder makes one half star, and the
        // rest of ten slots are empty. For example, StarLevel 5 gives 2 full, 1 half and 7 empty
        // stars. The empty count goes negative once StarLevel passes 20.
        AddStar(m_cItem.StarLevel / 2, m_cItem.StarLevel % 2, (10 - m_cItem.StarLevel / 2 - m_cItem.StarLevel % 2));
        AddLabel("装备评分：", GameLogicManager.CalcEquipScore(m_cItem).ToString());
        AddLine();
        // Strength and intelligence are shown after applying the star-level bonus, not as raw
        // values.
        AddLabel("武力：", GameLogicManager.GetItemLevelUpValueSTR(m_cItem.Strength, m_cItem.StarLevel).ToString());
        AddLabel("智力：", GameLogicManager.GetItemLevelUpValueINT(m_cItem.Intelligence, m_cItem.StarLevel).ToString());
        

        // Position 1 shows a troop damage value; any other position shows troop health.
        if (m_cItem.EquipPos == 1)
        {
            AddLabel("部队伤害：", GameLogicManager.GetItemLevelUpValueDamage(m_cItem.IDamageOffset, m_cItem.StarLevel).ToString());
        }
        else
        {
            AddLabel("部队生命：", GameLogicManager.GetItemLevelUpValueHp(m_cItem.IHpOffset, m_cItem.StarLevel).ToString());
        }
        AddSpaceLine();
        AddSpaceLine();

        // The first button's label follows the equipped state, and only when BEnable is set.
        if (m_bIsEquiped)
        {
            if (m_bEnable)
                AddButton("XieXia", false, "DiuQi", true);
        }
        else
        {
            if (m_bEnable)
                AddButton("ZhuangBei", false, "DiuQi", true);
        }
      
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
            m_cGUIMgr.GetGUILoading().Show();
            // The same flag that picked the label picks the request, so the label and the action
            // always match.
            if (m_bIsEquiped)
                Game.Base.Singleton<SendAgent>.GetInstance().ReqItemUnEquip(m_cItem.ID, m_cHeroID);
            else
                Game.Base.Singleton<SendAgent>.GetInstance().ReqItemUse(m_cItem.ID, m_cHeroID, false);

            Hiden();
        }
    }

    //捐弃
    protected override void OnTipBtn2(GUI_INPUT_INFO info, object[] args)
    {
        if (info.m_eType == GUI_INPUT_INFO.GUI_INPUT_TYPE.CLICK)
        {
            if (m_cItem == null)
            {
                ErrorMessageTable msgTable = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4117);
                m_cGUIMgr.GetMessage().ShowMessageYes(msgTable.MessageText);
                return;
            }
            // Checks run in order, and the first that matches shows its message and stops. A
            // missing item shows 4117, table ID 55002 shows game string 2511, a star level above
            // zero shows 4115, and an equipped item shows 4117 again. Only an item that passes
            // every check reaches the confirmation.
            if (m_cItem.TableID == 55002)
            {
                string StrLevelUp = GAMESTRING.STRING(2511);
                m_cGUIMgr.GetMessage().ShowMessageYes(StrLevelUp);
                return;
            }
            if (m_cItem.StarLevel > 0)
            {
                ErrorMessageTable msgTable = Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(4115);
                m_cGUIMgr.GetMessage().ShowMessageYes(msgTable.MessageText);
                return;
            }
            if (m_bIsEquiped)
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
            // The item ID is read before Hiden clears it.
            Game.Base.Singleton<SendAgent>.GetInstance().ReqItemDiscard(m_cItem.ID);
            Hiden();
        }
    }
}
