/*
 * Reads the unequip reply. The factory copies the hero ID, the item ID and the bag slot the item
 * returns to into a BagInfoUnEquipAck; each field starts at 0.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Game.Network;

public class BagInfoUnEquipAck : PacketBase
{
    // 卸载装备的英雄的ID
    public long m_iHeroID = 0;
    // 卸载装备的道具ID
    public long m_iItemID = 0;
    // 卸载装备后的道具的背包位置
    public int m_iBagIndex = 0;
    public BagInfoUnEquipAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.ITEM_UNEQUIP;
    }
};


public class BagInfoUnEquipAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.ITEM_UNEQUIP;
    }

    public override PacketBase Create(SFSObject data)
    {
        BagInfoUnEquipAck packet = new BagInfoUnEquipAck();
        packet.m_iBagIndex = data.GetInt("bagIndex");
        packet.m_iHeroID = data.GetLong("heroID");
        packet.m_iItemID = data.GetLong("itemID");

        return packet;
    }
};
