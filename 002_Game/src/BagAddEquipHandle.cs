/*
 * Moves an item from the bag onto a hero when the server confirms equipping it, then clears the
 * bag's item selection and refreshes the bag if open.
 */
using Game.Network;
using Game.Base;

/// <summary>
/// 背包增加一件装备物品
/// </summary>
public class BagAddEquipHandle : HandleBase
{
    public BagAddEquipHandle()
        : base()
    {

    }
    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.ITEM_EQUIP_ADD;
    }
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        BagAddEquipPktAck info = (BagAddEquipPktAck)packet;
        Hero hero = Role.ROLE.GetHeroProperty().GetHero(info.m_iHeroSqlId);
        // An unknown hero id returns false before the item or bag is touched.
        if (hero == null) return false;
        ItemBase item = Role.ROLE.GetItemProperty().GetItemById(info.m_iItemSqlId);
        // The item found in the bag is given to the hero first, then its bag entry is removed by
        // the same id.
        hero.AddEquItem(item);
        Role.ROLE.GetItemProperty().DeleteItem(info.m_iItemSqlId);
        GUIBag guiBag = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBag();
        guiBag.LCurSelectItemID = -1;
        if (guiBag.IsShow())
        {
            guiBag.Refresh();
        }
        return true;
    }
}
