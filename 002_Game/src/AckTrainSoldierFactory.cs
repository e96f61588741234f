/// <summary>
/// Factory for the soldier-training acknowledgement. Create ignores the payload and returns an
/// empty packet with the matching command.
/// </summary>
public class AckTrainSoldierFactory : Game.Network.PacketFactory
{
	public AckTrainSoldierFactory()
	{
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.TRAIN_SOLDIERS;
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		AckTrainSoldier ack = new AckTrainSoldier();
		return ack;
	}
}
