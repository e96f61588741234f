/*
 * Replaces a hero's equipped item with one from the bag. The old item comes off the hero, the new
 * one leaves the bag, and their slot indices are swapped. The new item then goes onto the hero and
 * the old one into the new item's former bag slot. Both bag selections are cleared and the bag
 * refreshed if open.
 */
using System;
using Game.Network;
using Game.Base;

/// <summary>
/// 替换装备
/// </summary>
public class BagSwapEquipHandle : HandleBase
{
    public BagSwapEquipHandle()
        : base()
    { }
    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.ITEM_EQUIP_SWAP;
    }
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        BagSwapEquipPktAck info = (BagSwapEquipPktAck)packet;
        Hero hero = Role.ROLE.GetHeroProperty().GetHero(info.m_lHeroSqlId);
        if (hero == null) return false;
        //先从英雄装备栏中卸下装备
        ItemBase oldItem = hero.RemoveEquip(info.m_lEquipSqlId);
        // Returns false if the hero does not wear the item, before the bag is changed.
        if (oldItem == null)
        {
            GameLog.Log("error");
            return false;
        }
        //从背包中装备物品
        ItemBase newItem = Role.ROLE.GetItemProperty().DeleteItem(info.m_lItemSqlId);
        //交换背包位置
        newItem.Index = newItem.Index ^ oldItem.Index;
        oldItem.Index = oldItem.Index ^ newItem.Index;
        newItem.Index = newItem.Index ^ oldItem.Index;
        hero.AddEquItem(newItem);
        Role.ROLE.GetItemProperty().AddItem(oldItem);
        GUIBag guiBag = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBag();
        guiBag.ICurSelectHeroItemIndex = -1;
        guiBag.LCurSelectItemID = -1;
        if (guiBag.IsShow())
        {
            guiBag.Refresh();
        }
        return true;
    }
}
