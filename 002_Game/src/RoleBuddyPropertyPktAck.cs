/// <summary>
/// Holds three lists of BuddyRole entries, filled from the buddy, private and black lists of the
/// payload.
/// </summary>
public class RoleBuddyPropertyPktAck : Game.Network.PacketBase
{
	public System.Collections.Generic.List<BuddyRole> m_Lstuddy;

	public System.Collections.Generic.List<BuddyRole> m_LprivateList;

	public System.Collections.Generic.List<BuddyRole> m_Lstlack;

	public RoleBuddyPropertyPktAck()
	{
		// All three lists are created here, so a list the payload lacks is empty rather than null.
		m_Lstuddy = new System.Collections.Generic.List<BuddyRole>();
		m_LprivateList = new System.Collections.Generic.List<BuddyRole>();
		m_Lstlack = new System.Collections.Generic.List<BuddyRole>();
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.ROLE_BUDDY_PROPERTY;
	}
}
