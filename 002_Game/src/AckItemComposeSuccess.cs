/*
 * Builds an acknowledgement packet with no payload whose command, like the factory's, is the
 * string "170" made from a literal; Create reads nothing from the data.
 */
using Sfs2X.Entities.Data;
using Game.Network;

internal class AckItemComposeSuccess : PacketBase
{
	public AckItemComposeSuccess()
	{
		m_strPacketCmd = string.Empty + 170;
	}
}

public class AckItemComposeSuccessFactory : PacketFactory
{
	public AckItemComposeSuccessFactory()
	{
	}
	
	public override string GetPacketCmd()
	{
		return string.Empty + 170;
	}
	
	public override PacketBase Create(SFSObject data)
	{
		AckItemComposeSuccess pkt = new AckItemComposeSuccess();
		return pkt;
	}
}
