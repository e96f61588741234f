/*
 * Parses a PvE country-war fight: base battle data first, then the dropped item IDs and counts as
 * two int arrays, and the win type.
 */
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Game.Network;

public class Pve_FightAck : BattlePacketBase
{
    //战斗结果
    public int m_iWinType;

    //掉落物品
    public int[] ItemIDs;
    public int[] ItemNums;

    public Pve_FightAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.COUNTRYWAR_PVE_FIGHT_INFO;
    }
};


public class Pve_FightAckFactory : BattlePacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.COUNTRYWAR_PVE_FIGHT_INFO;
    }

    public override PacketBase Create(SFSObject data)
    {
        Pve_FightAck packet = new Pve_FightAck();
        Create(data, packet);

        //掉落道具
        packet.ItemIDs = data.GetIntArray("itemIDs");
        packet.ItemNums = data.GetIntArray("itemNums");


        //获取战斗胜利数据
        packet.m_iWinType = data.GetInt("winType");
        return packet;
    }
};
