/*
 * Builds a ShopAck from the shop reply in three steps. Tag rows go into the effect-to-text map,
 * item rows become ShopItem entries, and the items are then reordered using ItemTable data looked
 * up by item ID. The final order is Type ascending, then Level descending, then ID ascending.
 */
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Network;
using Game.Base;

public class ShopAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.SHOP_GET_ALL_ITEM;
    }

    public override PacketBase Create(SFSObject data)
    {
        var packet = new ShopAck();
        ISFSArray tags = data.GetSFSArray("tagList");
        ISFSArray items = data.GetSFSArray("itemList");
        if (tags != null)
        {
            // i holds the row count and index is the loop counter. Dictionary.Add throws if two
            // tag rows share an effect value.
            for (int i = tags.Count, index = 0; index < i; index++)
            {
                ISFSObject row = tags.GetSFSObject(index);
                int effect = row.GetInt("effect");
                string text = row.GetUtfString("tag");
                packet.m_mapTags.Add(effect, text);
            }
        }
        if (items != null)
        {
            for (int i = items.Count, index = 0; index < i; index++)
            {
                ShopItem item = new ShopItem();
                ISFSObject row = items.GetSFSObject(index);
                int nItemID = row.GetInt("itemID");
                int nEffect = row.GetInt("effect");
                int iSaleGold = row.GetInt("gold");                
                item.m_nItemID = nItemID;
                item.m_nEffect = nEffect;
                item.m_iSaleGold = iSaleGold;
                item.m_iType = row.GetInt("type");
                packet.m_lstItems.Add(item);
            }
        }        
        // An exchange sort. The i = 1 pass leaves the largest item in slot 1 with slot 0 below it;
        // each later pass keeps slots 0 to i ascending with the largest in slot i. Example with
        // types 3, 1, 2: i = 1 gives 1, 3, 2 and i = 2 gives 1, 2, 3. Both ItemTable lookups run
        // on every comparison.
        for (int i = 1; i < packet.m_lstItems.Count; i++)
        {
            for (int j = 0; j < packet.m_lstItems.Count; j++)
            {
                ItemTable pItemInfo1 = ItemTableManager.GetInstance().GetItem(packet.m_lstItems[j].m_nItemID);
                ItemTable pItemInfo2 = ItemTableManager.GetInstance().GetItem(packet.m_lstItems[i].m_nItemID);

                int iCompareResult = OnCompareItem(pItemInfo1, pItemInfo2);
                if (iCompareResult > 0)
                {
                    ShopItem pTempItem = packet.m_lstItems[j];

                    packet.m_lstItems[j] = packet.m_lstItems[i];
                    packet.m_lstItems[i] = pTempItem;
                }
            }
        }
        return packet;
    }
    /// <summary>
    /// Returns -1 when item1 should come first and 1 otherwise. It never returns 0, so comparing an
    /// item with itself gives 1, and the sort's j == i step just swaps a slot with itself.
    /// </summary>
    private int OnCompareItem(ItemTable item1, ItemTable item2)
    {
        int iResult = 0;
        if (item1.Type < item2.Type)
        {
            iResult = -1;
        }
        else if (item1.Type > item2.Type)
        {
            iResult = 1;
        }
        else
        {
            // Within the same Type, the higher Level sorts earlier.
            if (item1.Level > item2.Level)
            {
                iResult = -1;
            }
            else if (item1.Level < item2.Level)
            {
                iResult = 1;
            }
            else
            {
                if (item1.ID < item2.ID)
                {
                    iResult = -1;
                }
                else
                {
                    iResult = 1;
                }
            }
        }
        return iResult;
    }
}
