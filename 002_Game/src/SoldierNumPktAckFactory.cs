/// <summary>
/// Factory that copies the foot, bow, knight and equip soldier counts into a SoldierNumPktAck.
/// </summary>
public class SoldierNumPktAckFactory : Game.Network.PacketFactory
{
	public SoldierNumPktAckFactory()
	{
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.FIELD_SOLDIER;
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		return new SoldierNumPktAck
		{
			m_iInfantryNum = data.GetInt("footSoldierNum"),
			m_iArcherNum = data.GetInt("bowSoldierNum"),
			m_iKnightNum = data.GetInt("knightSoldierNum"),
			m_iEquipNum = data.GetInt("equipSoldierNum")
		};
	}
}
