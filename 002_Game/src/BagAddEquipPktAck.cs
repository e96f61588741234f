/*
 * Reads the reply to fitting equipment on a hero. The factory copies the item's database ID and
 * the hero's database ID from "itemSqlID" and "heroSqlID" into a BagAddEquipPktAck, whose fields
 * default to 0.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Game.Network;

public class BagAddEquipPktAck : PacketBase
{
    public long m_iItemSqlId = 0;//装备对应的道具的唯一ID
    public long m_iHeroSqlId = 0;//装备被镶上的英雄实例的唯一ID
    public BagAddEquipPktAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.ITEM_EQUIP_ADD;
    }
};


public class BagAddEquipPktAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.ITEM_EQUIP_ADD;
    }

    public override PacketBase Create(SFSObject data)
    {
        BagAddEquipPktAck packet = new BagAddEquipPktAck();
        packet.m_iItemSqlId = data.GetLong("itemSqlID");
        packet.m_iHeroSqlId = data.GetLong("heroSqlID");

        return packet;
    }
};
