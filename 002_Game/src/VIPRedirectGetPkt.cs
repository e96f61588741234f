/*
 * Decodes the reply to claiming the VIP return into one flag copied from the "suc" key. Packet and
 * factory share the VIP_GET_GOLD_RETURN command string, and nothing else is read from the data.
 */
using Sfs2X.Entities.Data;
using Game.Network;

// VIP返还银两
internal class AckVipGetGoldReturn : PacketBase
{
	public bool		m_bSuccess;
	public AckVipGetGoldReturn()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.VIP_GET_GOLD_RETURN;
	}
}

public class AckVipGetGoldReturnFactory: PacketFactory
{
	public AckVipGetGoldReturnFactory(){}
	
	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.VIP_GET_GOLD_RETURN;	
	}

	public override PacketBase Create(SFSObject data)
	{
		AckVipGetGoldReturn pkt = new AckVipGetGoldReturn();
		pkt.m_bSuccess = data.GetBool("suc");
		return pkt;
	}
}
