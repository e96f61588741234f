/*
 * Reads the equipment-swap reply into a BagSwapEquipPktAck holding three long database IDs.
 * m_lEquipSqlId comes from "itemEquipID", m_lItemSqlId from "itemBagID" and m_lHeroSqlId from
 * "heroSqlID"; each starts at 0.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Game.Network;

public class BagSwapEquipPktAck : PacketBase
{
    public long m_lEquipSqlId = 0;
    public long m_lItemSqlId = 0;
    public long m_lHeroSqlId = 0;
    public BagSwapEquipPktAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.ITEM_EQUIP_SWAP;
    }
};


public class BagSwapEquipPktAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.ITEM_EQUIP_SWAP;
    }

    public override PacketBase Create(SFSObject data)
    {
        BagSwapEquipPktAck packet = new BagSwapEquipPktAck();
        packet.m_lEquipSqlId = data.GetLong("itemEquipID");
        packet.m_lItemSqlId = data.GetLong("itemBagID");
        packet.m_lHeroSqlId = data.GetLong("heroSqlID");
        return packet;
    }
};
