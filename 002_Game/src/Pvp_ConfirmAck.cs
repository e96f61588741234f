/*
 * Carries the pvp confirm reply. The factory reads only the defence count from the SFS object into
 * a packet whose constructor sets the pvp-confirm command code.
 */
using Game.Network;

class Pvp_ConfirmAck : PacketBase
{
    public int m_iDefenceNum;

    public Pvp_ConfirmAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.COUNTRYWAR_PVP_CONFIRM;
    }
}

public class Pvp_ConfirmAckFactory : PacketFactory
{
    public Pvp_ConfirmAckFactory() { }

    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.COUNTRYWAR_PVP_CONFIRM;
    }

    public override PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
    {
        Pvp_ConfirmAck pkt = new Pvp_ConfirmAck();
        pkt.m_iDefenceNum = data.GetInt("defenceNum");
        return pkt;
    }
} // class Pvp_ConfirmAckFactory
