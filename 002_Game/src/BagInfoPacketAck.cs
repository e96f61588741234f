/*
 * Parses the whole bag listing into a BagInfoPacketAck: two pack counts from "priPack" and
 * "maxPack", then one BagPack per entry of "itemList". The constructor creates m_listBags, so the
 * factory can add to it at once, and the list stays empty when the item array is null.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Game.Network;

public class BagInfoPacketAck : PacketBase
{
    public int m_iPriPack;
    public int m_iMaxPack;
    /// <summary>
    /// One bag entry. It is a struct, so each Add copies the value, and later edits to a local copy
    /// do not reach the list.
    /// </summary>
    public struct BagPack
    {
        public int m_nTypeID;
        public int m_nCount;
        public long m_nID;
        public int m_nBagIndex;
        public int m_iStartLevel;	//装备专用，装备可以强化级别
    };
    public List<BagPack> m_listBags;
    public BagInfoPacketAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.ITEM_LIST_INFO;
        m_listBags = new List<BagPack>();
    }
};


public class BagInfoPacketAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.ITEM_LIST_INFO;
    }

    public override PacketBase Create(SFSObject data)
    {
        ISFSObject itemData = data;
        BagInfoPacketAck packet = new BagInfoPacketAck();

        int allPri = itemData.GetInt("priPack");
        int allMax = itemData.GetInt("maxPack");

        packet.m_iPriPack = allPri;
        packet.m_iMaxPack = allMax;
        ISFSArray lstData = itemData.GetSFSArray("itemList");

        if (lstData != null)
        {
            for (int i = 0; i < lstData.Count; ++i)
            {
                BagInfoPacketAck.BagPack bagPack = new BagInfoPacketAck.BagPack();
                ISFSObject nextData = lstData.GetSFSObject(i);
                // m_nTypeID holds the table "itemID", while m_nID holds the long database
                // "itemSqlID".
                bagPack.m_nTypeID = nextData.GetInt("itemID");
                bagPack.m_nCount = nextData.GetInt("count");
                bagPack.m_nBagIndex = nextData.GetInt("bagIndex");
                bagPack.m_iStartLevel = nextData.GetInt("level");
                bagPack.m_nID = nextData.GetLong("itemSqlID");

                packet.m_listBags.Add(bagPack);
            }
        }


        return packet;
    }
};
