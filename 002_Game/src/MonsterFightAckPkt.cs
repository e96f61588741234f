/*
 * Parses a monster fight reply on top of the shared battle data. Monster type, reset count, win
 * type, position and army numbers come from plain keys. Three optional object arrays become pairs
 * of parallel lists: hero ID with experience, item ID with count, and completion reward ID with
 * count. Each pair is filled in one loop, so index i of one list matches index i of the other.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Game.Network;

class MonsterFightAckPkt : BattlePacketBase
{
	public int m_iWinType;
	/// <summary>
	/// These lists are created empty here so the factory can append to them; a null source array
	/// leaves its pair empty.
	/// </summary>
	public List<long> m_lstHeroID = new List<long>();
	public List<int> m_lstHeroExp = new List<int>();
	public List<int> m_lstItem = new List<int>();
	public List<int> m_lstItemNum = new List<int>();
	public int m_iPos;
	public int m_iResetTimes;
	public int m_iMonsterType;
	public int[] m_vecArmyNum;
	
	//完成副本奖励
	public List<int> m_lstCompleteRewardItemID = new List<int>();
	public List<int> m_lstCompleteRewardItemNum = new List<int>();

	public MonsterFightAckPkt()
	{
		m_strPacketCmd = "" + (int)PACKET_ACK.MONSTER_FIGHT_ACK;
	}
};

public class MonsterFightAckPktFactory : BattlePacketFactory
{
	public override string GetPacketCmd()
	{
		return "" + (int)PACKET_ACK.MONSTER_FIGHT_ACK;
	}

	public override PacketBase Create(SFSObject data)
	{
		MonsterFightAckPkt packet = new MonsterFightAckPkt();
		Create(data, packet);

		ISFSArray lstData = data.GetSFSArray("heroList");
		ISFSArray lstItemData = data.GetSFSArray("itemList");
		packet.m_iMonsterType = data.GetInt("monsterType");
		packet.m_iResetTimes = data.GetInt("resetTimes");
		packet.m_iWinType = data.GetInt("winType");
		if(lstData != null)
		{
			// Reads one object per hero; two entries give m_lstHeroID and m_lstHeroExp two items
			// each, in server order.
			for(int i = 0; i < lstData.Count; ++i)
			{
				ISFSObject lstMap = lstData.GetSFSObject(i);
				long id = lstMap.GetLong("heroID");
				int exp = lstMap.GetInt("exp");
				packet.m_lstHeroID.Add(id);
				packet.m_lstHeroExp.Add(exp);
			}
		}

		if(lstItemData != null)
		{
			for(int i = 0; i < lstItemData.Count; ++i)
			{
				ISFSObject lstItemMap = lstItemData.GetSFSObject(i);
				int id = lstItemMap.GetInt("itemID");
				// Item counts here use the "num" key, not an "itemNums" array as in the other
				// battle replies.
				int num = lstItemMap.GetInt("num");
				packet.m_lstItem.Add(id);
				packet.m_lstItemNum.Add(num);
			}
		}

		packet.m_iPos = data.GetInt("position");
		packet.m_vecArmyNum = data.GetIntArray("armyNums");

		//记录完成副本奖励
		ISFSArray rewardLstData = data.GetSFSArray("compItemList");
		if(rewardLstData != null)
		{
			for(int i = 0; i < rewardLstData.Count; ++i)
			{
				ISFSObject lstItemMap = rewardLstData.GetSFSObject(i);
				packet.m_lstCompleteRewardItemID.Add(lstItemMap.GetInt ("itemID"));
				packet.m_lstCompleteRewardItemNum.Add(lstItemMap.GetInt ("num"));
			}
		}

		return packet;
	}
};
