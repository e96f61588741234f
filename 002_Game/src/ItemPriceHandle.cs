/*
 * Handles command 301 by adding the priced item to ShopManager as a ShopItem of type 4 with effect
 * 0, then passing the item ID or the price to the shown panels that use them.
 */
using Game.Base;
using Game.Network;
using Sfs2X.Entities.Data;


public class ItemPriceHandle : HandleBase
{
    public ItemPriceHandle()
    {
    }

  

    public override string GetCmd()
    {
        return "" + ((301));
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        ItemPriceAck itemPrice = (ItemPriceAck)packet;
        int itemId = itemPrice.m_nItemID;
        int gold = itemPrice.m_iSaleGold;
        ShopItem item = new ShopItem();
        item.m_iSaleGold = gold;
        item.m_nItemID = itemId;
        item.m_nEffect = 0;
        item.m_iType = 4;
        Singleton<ShopManager>.GetInstance().AddShopItem(item);
        // The buy panel gets the item ID only when it is shown; the shop item is added either way.
        if (Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIShopBuy().IsShow() )
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIShopBuy().SetBuyItemTableID(itemId);

        // The speed-up panel takes the price only for item 70001, and only while it is shown.
        if (Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuildAddSpeed().IsShow() && itemPrice.m_nItemID == 70001)
        {
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuildAddSpeed().IPrice = itemPrice.m_iSaleGold;
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIBuildAddSpeed().Refresh();
        }


        return true;
    }
}
