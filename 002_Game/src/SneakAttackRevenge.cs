/*
 * Parses the revenge battle reply with the same key set as the sneak-attack view: base battle
 * data, the win type, food, wood, iron and money amounts, and one item table ID with its count.
 */
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Game.Network;

class AckSneakAttackRevengeBattleInfo : BattlePacketBase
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
	
	public AckSneakAttackRevengeBattleInfo()
	{
		m_strPacketCmd = "" + (int)PACKET_ACK.SNEAK_ATTACK_REVENGE_BATTLE_INFO;
	}
};


public class AckSneakAttackRevengeBattleInfoFactory : BattlePacketFactory
{
	public override string GetPacketCmd()
	{
		return "" + (int)PACKET_ACK.SNEAK_ATTACK_REVENGE_BATTLE_INFO;
	}
	
	public override PacketBase Create(SFSObject data)
	{
		AckSneakAttackRevengeBattleInfo packet = new AckSneakAttackRevengeBattleInfo();
		// The shared parse comes first; the keys after it are plain scalar reads that do not
		// depend on one another.
		Create(data, packet);
		packet.m_iWinType = data.GetInt("winType");
		packet.m_lFoodNum = data.GetLong ("foodNum");
		packet.m_lWoodNum = data.GetLong ("woodNum");
		packet.m_lIronNum = data.GetLong ("ironNum");
		packet.m_lMoneyNum = data.GetLong ("moneyNum");
		packet.m_iItemTableID = data.GetInt("itemTableID");
		packet.m_iItemNum = data.GetInt("itemNum");
		
		return packet;
	}
};
