/*
 * Applies a server update of one item's count, slot and star level. The item is looked for in the
 * bag first and, if absent, in each hero's equipment, stopping at the first match. When neither
 * holds it, only a log line is written. The bag, hero growth tab and build speed-up window are
 * refreshed if shown, whether or not the item was found.
 */
using System;
using Game.Network;
using Game.Base;

/// <summary>
/// 背包修改
/// </summary>
public class BagInfoUpdateHandle : HandleBase
{
    public BagInfoUpdateHandle()
        : base()
    {
    }
    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.ITEM_UPDATE;
    }
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        BagInfoUpdatePktAck info = (BagInfoUpdatePktAck)packet;
        ItemBase item = Role.ROLE.GetItemProperty().GetItemById(info.m_nID);
        if (item == null)
        {
            // Heroes are searched in the order GetHeros returns them; the first hero whose
            // equipment has the id wins.
            foreach (Hero hero in Role.ROLE.GetHeroProperty().GetHeros())
            {
                item = hero.GetEquipItemByID(info.m_nID);
                if (item != null)
                    break;
            }
        }
        if (item != null)
        {
            // ID is set to the id it was found by, so its value does not change.
            item.ID = info.m_nID;
            item.Count = info.m_nCount;
            item.Index = info.m_nBagIndex;
            item.StarLevel = info.m_iStartLevel;
        }
        else
        {
            GameLog.Log("背包中没这个物品");
        }
        GUIBag guiBag = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBag();
        if (guiBag.IsShow())
        {
            guiBag.Refresh();
        }
        TagHeroGrow tagHeroGrow = Singleton<GameManager>.GetInstance().GetGUIMgr().GetRoleHeroInfo().TagHeroGrow;
        if (tagHeroGrow != null && tagHeroGrow.IsShow())
        {
            tagHeroGrow.RefreshItem();
        }
        GUIBuildAddSpeed buildAddSpeed = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuildAddSpeed();
        if (buildAddSpeed.IsShow())
        {
            buildAddSpeed.Refresh();
        }
        return true;
    }
}
