/*
 * Parses the THREATEN_HERO_BATTLE_INFO reply: the base parser fills the seed and both army lists,
 * then the win type is read from "winType" into AckThreatenHeroBattleInfo.
 */
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Game.Network;

//胁迫武将成功
public class AckThreatenHeroBattleInfo : BattlePacketBase
{
	//战斗结果
	public int m_iWinType;
	
	public AckThreatenHeroBattleInfo()
	{
		m_strPacketCmd = "" + (int)PACKET_ACK.THREATEN_HERO_BATTLE_INFO;
	}
};


public class AckThreatenHeroBattleInfoFactory : BattlePacketFactory
{
	public override string GetPacketCmd()
	{
		return "" + (int)PACKET_ACK.THREATEN_HERO_BATTLE_INFO;
	}
	
	public override PacketBase Create(SFSObject data)
	{
		AckThreatenHeroBattleInfo packet = new AckThreatenHeroBattleInfo();
		Create(data, packet);

		//获取战斗胜利数据
		packet.m_iWinType = data.GetInt("winType");
		return packet;
	}
};
