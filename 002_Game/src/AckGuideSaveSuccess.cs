/*
 * Turns the guide-save acknowledgement into a packet: Create copies the "guideIndex" integer into
 * m_iGuideID. Both classes build their command string from GUIDE_SAVE_SUCCESS, so they name the
 * same command.
 */
using Sfs2X.Entities.Data;
using Game.Network;

public class AckGuideSaveSuccess : PacketBase
{
	public int m_iGuideID;
	public AckGuideSaveSuccess()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.GUIDE_SAVE_SUCCESS;
	}
};

public class AckGuideSaveSuccessFactory : PacketFactory
{
	public AckGuideSaveSuccessFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.GUIDE_SAVE_SUCCESS;
	}
	
	public override PacketBase Create (SFSObject data)
	{
		AckGuideSaveSuccess pkt = new AckGuideSaveSuccess();
		pkt.m_iGuideID = data.GetInt("guideIndex");
		return pkt;
	}
}
