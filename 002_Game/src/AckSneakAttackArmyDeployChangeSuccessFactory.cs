/*
 * Produces an AckSneakAttackArmyDeployChangeSuccess packet for its PACKET_ACK command. Create
 * ignores the data, so the packet carries only its type.
 */
using Game.Network;

public class AckSneakAttackArmyDeployChangeSuccessFactory : PacketFactory
{
	public AckSneakAttackArmyDeployChangeSuccessFactory()
	{
	}
	
	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.SNEAK_ATTACK_ARMY_DEPLOY_CHANGE_SUCCESS;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		AckSneakAttackArmyDeployChangeSuccess pkt = new AckSneakAttackArmyDeployChangeSuccess();
		return pkt;
	}
}
