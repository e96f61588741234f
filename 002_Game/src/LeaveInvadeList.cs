using Game.Network;

/// <summary>
/// Packet "613" has no payload, only the command.
/// </summary>
class LeaveInvadeList : PacketBase
{
    public LeaveInvadeList()
    {
        m_strPacketCmd = "613";
    }
}
