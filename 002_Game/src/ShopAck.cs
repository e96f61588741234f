/*
 * Shop contents: the item list and a map from effect value to tag text. Both start empty so the
 * factory can add to them directly.
 */
using System.Collections.Generic;
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class ShopAck : PacketBase
{
    public List<ShopItem> m_lstItems;

    public Dictionary<int, string> m_mapTags = new Dictionary<int, string>();

    public ShopAck()
    {
        m_lstItems = new List<ShopItem>();
        m_strPacketCmd = "" + (ushort)PACKET_ACK.SHOP_GET_ALL_ITEM;
    }
}
