/// <summary>
/// Factory that copies fieldID and buildingID into a DeleteBuildPktAck.
/// </summary>
public class DeleteBuildPktAckFactory : Game.Network.PacketFactory
{
	public DeleteBuildPktAckFactory()
	{
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.BUILDING_REMOVE;
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		return new DeleteBuildPktAck
		{
			m_iFieldID = data.GetLong("fieldID"),
			m_iBuildingID = data.GetLong("buildingID")
		};
	}
}
