/// <summary>
/// Holds the four soldier counts of a field.
/// </summary>
public class SoldierNumPktAck : Game.Network.PacketBase
{
	public int m_iInfantryNum;

	public int m_iArcherNum;

	public int m_iKnightNum;

	public int m_iEquipNum;

	public SoldierNumPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.FIELD_SOLDIER;
	}
}
