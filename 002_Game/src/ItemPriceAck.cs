/*
 * Holds one item ID and its price, as read from the price reply.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class ItemPriceAck : PacketBase
{
    public int m_nItemID;
    public int m_iSaleGold;

    public ItemPriceAck()
    {
        m_strPacketCmd = "" + (short)PACKET_ACK.ITEM_PRICE_INFO;
    }
}
