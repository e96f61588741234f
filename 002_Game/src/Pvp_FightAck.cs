/*
 * Parses a PvP country-war fight: base battle data, dropped item ID and count arrays, a remaining
 * time, a level code and the win type.
 */
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Game.Network;

public class Pvp_FightAck : BattlePacketBase
{
    //战斗结果
    public int m_iWinType;

    //掉落物品
    public int[] ItemIDs;
    public int[] ItemNums;
    public int m_iCityID;
    public int m_iLeftTime;

    public Pvp_FightAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.COUNTRYWAR_PVP_FIGHT_INFO;
    }
};


public class Pvp_FightAckFactory : BattlePacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.COUNTRYWAR_PVP_FIGHT_INFO;
    }

    public override PacketBase Create(SFSObject data)
    {
        Pvp_FightAck packet = new Pvp_FightAck();
        Create(data, packet);

        //掉落道具
        packet.ItemIDs = data.GetIntArray("itemIDs");
        packet.ItemNums = data.GetIntArray("itemNums");

        // leftTime is read as an int here, while the army state time in the army list is read as a
        // long.
        packet.m_iLeftTime = data.GetInt("leftTime");
        // m_iCityID is filled from the "pvpLevel" key.
        packet.m_iCityID = data.GetInt("pvpLevel");

        //获取战斗胜利数据
        packet.m_iWinType = data.GetInt("winType");
        return packet;
    }
};
