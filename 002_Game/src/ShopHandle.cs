/*
 * Handles command 300 by replacing every shop item in ShopManager with the packet's list, adding
 * tag 0 labelled 全部 (All) to the packet's tag map, storing that map and refreshing the shop panel.
 */
using Game.Base;
using Game.Network;

/**
 * 交易页面信息， 有两个页面，购买使用道具和购买治疗道具，
 * 属性，1是使用道具，2是购买治疗道具，4是普通购买
 */
public class ShopHandle:HandleBase
{



	
	public  ShopHandle()
	{

	}
	
	public override string GetCmd()
	{
        return "" + ((300));
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    { 
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        ShopAck shopAck = (ShopAck)packet;
        Singleton<ShopManager>.GetInstance().ClearAllShopItems();
        int count = shopAck.m_lstItems.Count;
        for (int i = 0; i < count; i++)
        {
            Singleton<ShopManager>.GetInstance().AddShopItem(shopAck.m_lstItems[i]);
        }

        // Tag 0 is added to the packet's own map before the map is stored, so the stored tags
        // include it.
        shopAck.m_mapTags.Add(0, "全部");
        Singleton<ShopManager>.GetInstance().ShopTags = shopAck.m_mapTags;

        // The shop panel is refreshed whether or not it is shown.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIShop().Refresh();

        return true;
    }


   
}
