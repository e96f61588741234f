/*
 * Reads an item-added reply into a BagInfoAddAck with the owner role ID, the item's database ID,
 * its table type ID, its count and its bag slot, each from its own key.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Game.Network;

public class BagInfoAddAck : PacketBase
{
    public long m_iRoleId = 0;
    public long m_iItemId = 0;
    public int m_iTypeId = 0;
    public int m_iCount = 0;
    public int m_iIndex = 0;
    public BagInfoAddAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.ITEM_ADD;
    }
};


public class BagInfoAddAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.ITEM_ADD;
    }

    public override PacketBase Create(SFSObject data)
    {
        BagInfoAddAck packet = new BagInfoAddAck();

        packet.m_iRoleId = data.GetLong("roleID");
        // Two IDs differ here: m_iItemId takes the long "itemSqlID" and m_iTypeId takes the int
        // "itemID".
        packet.m_iItemId = data.GetLong("itemSqlID");
        packet.m_iTypeId = data.GetInt("itemID");
        packet.m_iCount = data.GetInt("count");
        packet.m_iIndex = data.GetInt("bagIndex");

        return packet;
    }
};
