/*
 * Parses the invasion fight reply: shared battle data comes through the base parser, then the win
 * type from "winType". The packet and its factory share the COUNTRYWAR_INVADE_FIGHT command.
 */
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Game.Network;

public class InvadeFightAck : BattlePacketBase
{
	//战斗结果
	public int m_iWinType;
	
	public InvadeFightAck()
	{
		m_strPacketCmd = "" + (int)PACKET_ACK.COUNTRYWAR_INVADE_FIGHT;
	}
};


public class InvadeFightAckFactory : BattlePacketFactory
{
	public override string GetPacketCmd()
	{
		return "" + (int)PACKET_ACK.COUNTRYWAR_INVADE_FIGHT;
	}
	
	public override PacketBase Create(SFSObject data)
	{
		InvadeFightAck packet = new InvadeFightAck();
		Create(data, packet);
		//获取战斗胜利数据
		packet.m_iWinType = data.GetInt("winType");
		return packet;
	}
};
