/*
 * Decodes a reply that carries one int, "leftTime", into m_iLeftTime. No other data is read, and
 * packet and factory both use TRAIN_TUFEI_INFO_ACK for the command string.
 */
using Game.Network;
//请求英雄兵种突破CD
public class TrainTufeiInfoPktAck : PacketBase
{
	public int	m_iLeftTime;
	public TrainTufeiInfoPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.TRAIN_TUFEI_INFO_ACK;
	}
}

//请求英雄兵种突破CD
public class TrainTufeiInfoPktFactory: PacketFactory
{
	public TrainTufeiInfoPktFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.TRAIN_TUFEI_INFO_ACK;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		TrainTufeiInfoPktAck packet = new TrainTufeiInfoPktAck();
		
		packet.m_iLeftTime	= data.GetInt("leftTime");
		
		return packet;
	}
}
