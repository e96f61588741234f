/*
 * Reads an item-removed reply. The factory stores only the long "itemSqlID" of the deleted item in
 * a BagInfoDelAck, which starts at 0 and is tagged ITEM_DEL, the same command its factory reports.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Game.Network;

public class BagInfoDelAck : PacketBase
{
    public long m_nItemID = 0;
    public BagInfoDelAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.ITEM_DEL;
    }
};


public class BagInfoDelAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.ITEM_DEL;
    }

    public override PacketBase Create(SFSObject data)
    {
        BagInfoDelAck packet = new BagInfoDelAck();

        packet.m_nItemID = data.GetLong("itemSqlID");

        return packet;
    }
};
