/// <summary>
/// Holds the field ID and building ID of a removed building.
/// </summary>
public class DeleteBuildPktAck : Game.Network.PacketBase
{
	public long m_iFieldID;

	public long m_iBuildingID;

	public DeleteBuildPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.BUILDING_REMOVE;
	}
}
