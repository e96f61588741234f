/// <summary>
/// Holds the city ID for a removed field.
/// </summary>
public class DeleteFiefPktAck : Game.Network.PacketBase
{
	public int m_iCityID;

	public DeleteFiefPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.REMOVE_FIELD;
	}
}
