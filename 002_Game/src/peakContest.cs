/*
 * Parses the PEAK_BATTLE_DEPLOY reply. The factory fills the shared seed and both army lists
 * through the base parser, then reads only the win type. The packet class is internal and its
 * factory is public.
 */
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Game.Network;


class AckPeakBattleDeploy : BattlePacketBase
{
    //战斗结果
    public int m_iWinType;

    public AckPeakBattleDeploy()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.PEAK_BATTLE_DEPLOY;
    }
};


public class AckPeakBattleDeployFactory : BattlePacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.PEAK_BATTLE_DEPLOY;
    }

    public override PacketBase Create(SFSObject data)
    {
        AckPeakBattleDeploy packet = new AckPeakBattleDeploy();
        Create(data, packet);

        //获取战斗胜利数据
        packet.m_iWinType = data.GetInt("winType");
        return packet;
    }
};
