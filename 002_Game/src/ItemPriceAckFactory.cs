/*
 * Creates an ItemPriceAck from the reply. The wire key "price" feeds m_iSaleGold and "itemID"
 * feeds m_nItemID. GetPacketCmd returns the ITEM_PRICE_INFO value as a decimal string.
 */
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Network;
using Game.Base;

public class ItemPriceAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.ITEM_PRICE_INFO;
    }

    public override PacketBase Create(SFSObject data)
    {
        return new ItemPriceAck
        {
            m_nItemID = data.GetInt("itemID"),
            m_iSaleGold = data.GetInt("price")         
        };
    }
}
