/// <summary>
/// Acknowledgement for training soldiers that carries nothing but its command string.
/// </summary>
public class AckTrainSoldier : Game.Network.PacketBase
{
	public AckTrainSoldier()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.TRAIN_SOLDIERS;
	}
}
