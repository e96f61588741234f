/*
 * Reads a single-item update into a BagInfoUpdatePktAck: owner role, table item ID, database item
 * ID, bag slot, enhancement level and count, each copied from its own key of the reply.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Game.Network;

public class BagInfoUpdatePktAck : PacketBase
{
    public long m_iRoleId = 0;
    public int m_iTypeID;
    public int m_nCount;
    public long m_nID;
    public int m_nBagIndex;
    public int m_iStartLevel;  	//装备专用，装备可以强化级别
    public BagInfoUpdatePktAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.ITEM_UPDATE;
    }
};


public class BagInfoUpdatePktAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.ITEM_UPDATE;
    }

    public override PacketBase Create(SFSObject data)
    {
        BagInfoUpdatePktAck packet = new BagInfoUpdatePktAck();

        packet.m_iRoleId = data.GetLong("roleID");
        // As in the full bag listing, "itemID" is the table type and "itemSqlID" is the long
        // instance ID.
        packet.m_iTypeID = data.GetInt("itemID");
        packet.m_nID = data.GetLong("itemSqlID");
        packet.m_nBagIndex = data.GetInt("bagIndex");
        packet.m_iStartLevel = data.GetInt("level");
        packet.m_nCount = data.GetInt("count");

        return packet;
    }
};
