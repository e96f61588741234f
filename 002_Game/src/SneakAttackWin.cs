/*
 * Parses the sneak-attack battle result. It reads base battle data, then turns a hero list into
 * two arrays. It also reads the win type, four resource amounts, an item table ID with its count,
 * and a value from "honour".
 */
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Game.Network;

class SneakAttackBattleInfo : BattlePacketBase
{
	//战斗结果
	public int m_iWinType;
	
	//偷菜部分
	public long m_lFoodNum;
	public long m_lWoodNum;
	public long m_lIronNum;
	public long m_lMoneyNum;
	
	//道具ID
	public int m_iItemTableID;
	
	//道具个数
	public int m_iItemNum;

    //获得战功
    public int m_iHonour;
	
	//战利品部分
	//英雄
	public long[] m_lstHeroID;
	public int[] m_lstHeroExp;
	
	public SneakAttackBattleInfo()
	{
        m_strPacketCmd = "" + (int)PACKET_ACK.SNEAK_ATTACK_SNEAK_BATTLE_INFO;
	}
};

public class SneakAttackBattleInfoFactory : BattlePacketFactory
{
	public override string GetPacketCmd()
	{
        return "" + (int)PACKET_ACK.SNEAK_ATTACK_SNEAK_BATTLE_INFO;
	}
	
	public override PacketBase Create(SFSObject data)
	{
		SneakAttackBattleInfo packet = new SneakAttackBattleInfo();
		Create(data, packet);
		ISFSArray myHeros = data.GetSFSArray("heroList");
		
		//英雄者
		packet.m_lstHeroID = new long[myHeros.Count];
		packet.m_lstHeroExp = new int[myHeros.Count];
		
		for(int i=0; i<myHeros.Count; ++i)
		{
			ISFSObject myHero = myHeros.GetSFSObject(i);
			packet.m_lstHeroID[i] = myHero.GetLong("heroID");
			packet.m_lstHeroExp[i] = myHero.GetInt("exp");
		}
		
		
		packet.m_iWinType = data.GetInt("winType");
		packet.m_lFoodNum = data.GetLong ("foodNum");
		packet.m_lWoodNum = data.GetLong ("woodNum");
		packet.m_lIronNum = data.GetLong ("ironNum");
		packet.m_lMoneyNum = data.GetLong ("moneyNum");
		packet.m_iItemTableID = data.GetInt("itemTableID");
        packet.m_iHonour = data.GetInt("honour");
		packet.m_iItemNum = data.GetInt("itemNum");
		
		return packet;
	}
};
