/*
 * Parses a city battle reply. The factory fills the shared seed and army lists through the base
 * parser. It then adds the win type and, for each side, four troop counts (infantry, archer,
 * cavalry, chariot) read from keys prefixed "defence" or "attack".
 */
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Game.Network;

class CityBattlePktAck : BattlePacketBase
{
    public int m_iWinType;

    //防守方兵力
    public int m_iDefenceInfantryNum;
    public int m_iDefenceArcherNum;
    public int m_iDefenceCavalryNum;
    public int m_iDefenceChariotNum;

    //攻击方兵力
    public int m_iAttackInfantryNum;
    public int m_iAttackArcherNum;
    public int m_iAttackCavalryNum;
    public int m_iAttackChariotNum;

    public CityBattlePktAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.CITY_BATTLE;
    }
};

public class CityBattlePktAckFactory : BattlePacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.CITY_BATTLE;
    }

    public override PacketBase Create(SFSObject data)
    {
        CityBattlePktAck packet = new CityBattlePktAck();

        // This must run before the extras; without it the packet has no armies and a zero seed.
        Create(data, packet);

        packet.m_iWinType = data.GetInt("winType");
        packet.m_iDefenceInfantryNum = data.GetInt("defenceInfantryNum");
        packet.m_iDefenceArcherNum = data.GetInt("defenceArcherNum");
        packet.m_iDefenceCavalryNum = data.GetInt("defenceCavalryNum");
        packet.m_iDefenceChariotNum = data.GetInt("defenceChariotNum");

        packet.m_iAttackInfantryNum = data.GetInt("attackInfantryNum");
        packet.m_iAttackArcherNum = data.GetInt("attackArcherNum");
        packet.m_iAttackCavalryNum = data.GetInt("attackCavalryNum");
        packet.m_iAttackChariotNum = data.GetInt("attackChariotNum");

        return packet;
    }
};
