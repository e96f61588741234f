/*
 * Registered under command "0". Create returns a ShopAck rather than a ShopBuyAck, holding one
 * ShopItem per itemList row.
 */
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Network;
using Game.Base;

public class ShopBuyAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "0";
    }

    public override PacketBase Create(SFSObject data)
    {
        var packet = new ShopAck();
        ISFSArray items = data.GetSFSArray("itemList");
        if (items != null)
        {
            for (int i = items.Count, index = 0; index < i; index++)
            {
                // Only itemID and effect are copied. Unlike ShopAckFactory, it reads no tags,
                // price or type and does not reorder the items, so they keep server order.
                ShopItem item = new ShopItem();
                ISFSObject row = items.GetSFSObject(index);
                int nItemID = row.GetInt("itemID");
                int nEffect = row.GetInt("effect");
                item.m_nItemID = nItemID;
                item.m_nEffect = nEffect;
                packet.m_lstItems.Add(item);
            }
        }
        return packet;
    }

}
