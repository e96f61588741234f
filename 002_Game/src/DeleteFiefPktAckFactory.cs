/// <summary>
/// Factory that copies cityID into a DeleteFiefPktAck for the REMOVE_FIELD command.
/// </summary>
public class DeleteFiefPktAckFactory : Game.Network.PacketFactory
{
	public DeleteFiefPktAckFactory()
	{
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.REMOVE_FIELD;
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		return new DeleteFiefPktAck
		{
			m_iCityID = data.GetInt("cityID")
		};
	}
}
