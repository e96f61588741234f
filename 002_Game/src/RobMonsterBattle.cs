/*
 * Parses a rob-monster battle reply. After the shared seed and armies, it reads a cooldown value,
 * the win type, hero IDs with their experience, dropped items with counts and the remaining troop
 * numbers. Each list is a flat array read in one call.
 */
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Game.Network;


public class AckRobMonsterBattle : BattlePacketBase
{
    //战斗结果
    public int m_iWinType;

    //战利品
    public long[] m_lstHeroID;
    public int[] m_lstHeroExp;

    //掉落物品
    public int[] m_lstItem;
    public int[] m_lstItemNum;

    //剩余兵力
    public int[] m_lstLeftArmyNum;

    //打开精灵的冷却时间
    public long m_lCDTime;

    public AckRobMonsterBattle()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.ROB_MONSTER_BATTLE;
    }
};


public class AckRobMonsterBattleFactory : BattlePacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.ROB_MONSTER_BATTLE;
    }

    public override PacketBase Create(SFSObject data)
    {
        AckRobMonsterBattle packet = new AckRobMonsterBattle();
        Create(data, packet);

        packet.m_lCDTime = data.GetLong("cdTime");
        packet.m_iWinType = data.GetInt("winType");


        // Hero IDs are longs and experience values are ints, read by separate array calls rather
        // than from a list of hero objects.
        packet.m_lstHeroID = data.GetLongArray("heroIDs");
        packet.m_lstHeroExp = data.GetIntArray("heroExps");

        packet.m_lstItem = data.GetIntArray("itemIDs");
        packet.m_lstItemNum = data.GetIntArray("itemNums");

        packet.m_lstLeftArmyNum = data.GetIntArray("armyNums");

        return packet;
    }
};
