/*
 * Parses a ranking fight reply: the shared parser fills the seed and armies, then the win type is
 * read. AckRankingFight is internal, while its factory is public and returns it typed as
 * PacketBase.
 */
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Game.Network;


class AckRankingFight : BattlePacketBase
{
    //战斗结果
    public int m_iWinType;

    public AckRankingFight()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.RANKING_FIGHT;
    }
};


public class AckRankingFightFactory : BattlePacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.RANKING_FIGHT;
    }

    public override PacketBase Create(SFSObject data)
    {
        AckRankingFight packet = new AckRankingFight();
        Create(data, packet);

        //获取战斗胜利数据
        packet.m_iWinType = data.GetInt("winType");
        return packet;
    }
};
