/*
 * Moves an equipped item from a hero back into the bag at the slot the server gives, then clears
 * the hero-equipment selection and refreshes the bag if open.
 */
using System;
using Game.Network;
using Game.Base;

/// <summary>
/// 从装备栏往背包卸下来
/// </summary>
public class BagInfoUnEquipHandle : HandleBase
{
    public BagInfoUnEquipHandle()
        : base()
    {

    }
    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.ITEM_UNEQUIP;
    }
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        BagInfoUnEquipAck info = (BagInfoUnEquipAck)packet;
        Hero hero = Role.ROLE.GetHeroProperty().GetHero(info.m_iHeroID);
        // A missing hero, or an item the hero does not wear, returns false and leaves the bag
        // unchanged.
        if (hero == null) return false;
        ItemBase item = hero.RemoveEquipById(info.m_iItemID);
        if (item == null)
            return false;
        // The slot comes from the packet, not from the item's earlier position.
        item.Index = info.m_iBagIndex;
        Role.ROLE.GetItemProperty().AddItem(item);
        GUIBag guiBag = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBag();
        guiBag.ICurSelectHeroItemIndex = -1;
        if (guiBag.IsShow())
        {
            guiBag.Refresh();
        }
        return true;
    }
}
