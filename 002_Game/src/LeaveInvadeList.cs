/*
 * Declares an invade-leave packet that carries only its command string.
 */
using Game.Network;

class LeaveInvadeList : PacketBase
{
    public LeaveInvadeList()
    {
        m_strPacketCmd = ((int)PACKET_ACK.COUNTRYWAR_INVADE_LEAVE).ToString();
    }
}
