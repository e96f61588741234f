/*
 * Turns an abyss-monster battle reply into an AbyssMonsterBattleData. The factory builds the
 * packet and lets the shared battle parser fill the seed and both army lists. It then copies the
 * monster position and count, the win type, the dropped item IDs with their counts, and the
 * experience.
 */
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Game.Network;

public class AbyssMonsterBattleData : BattlePacketBase
{
	//战斗结果
    public int m_iWinType;

    //掉落物品
    public int[] m_lstItem;
    public int[] m_lstItemNum;

    //获得战利品
    public int m_iExp;

    //怪物索引, 怪物数量
    public int m_iMonsterIndex;
    public int m_iMonsterLeft;
    

	public AbyssMonsterBattleData()
	{
		m_strPacketCmd = "" + (int)PACKET_ACK.ABYSS_MONSTER_BATTLE_DATA;
	}

};


public class AbyssMonsterBattleDataFactory : BattlePacketFactory
{
	public override string GetPacketCmd()
	{
		return "" + (int)PACKET_ACK.ABYSS_MONSTER_BATTLE_DATA;
	}

	public override PacketBase Create(SFSObject data)
	{
        AbyssMonsterBattleData packet = new AbyssMonsterBattleData();
		// The shared parse runs first so the army lists and seed are in place; every key read
		// after it belongs to this reply only.
		Create(data, packet);
        packet.m_iMonsterIndex = data.GetInt("pos");
        packet.m_iMonsterLeft = data.GetInt("count");
        packet.m_iWinType = data.GetInt("winType");
        packet.m_lstItem = data.GetIntArray("itemIDs");
        packet.m_lstItemNum = data.GetIntArray("itemNums");
        packet.m_iExp = data.GetInt("exp");

		return packet;
	}
};
