/*
 * Decodes one hero's training status. The hero ID is read as a long, and training type, left time,
 * tufeiCD and training count as ints, each from its own key. Create copies the five values
 * straight across with no defaults or checks, and packet and factory share TRAIN_HERO_INFO_ACK.
 */
using Game.Network;
//请求英雄修炼情况
public class TrainHeroInfoPktAck : PacketBase
{
	public long	m_lHeroID;
	public int	m_iTrainType;
	public int	m_iLeftTime;
	public int	m_iTufeiCD;
	public int	m_iTrainNum;
	public TrainHeroInfoPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.TRAIN_HERO_INFO_ACK;
	}
}

//请求英雄修炼情况
public class TrainHeroInfoPktFactory: PacketFactory
{
	public TrainHeroInfoPktFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.TRAIN_HERO_INFO_ACK;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		TrainHeroInfoPktAck packet = new TrainHeroInfoPktAck();
		packet.m_lHeroID		= data.GetLong("heroID");
		packet.m_iTrainType	= data.GetInt("type");
		packet.m_iLeftTime	= data.GetInt("leftTime");
		packet.m_iTufeiCD	= data.GetInt("tufeiCD");
		packet.m_iTrainNum	= data.GetInt("trainNum");
		return packet;
	}
}
