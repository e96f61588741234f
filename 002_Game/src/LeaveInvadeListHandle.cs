/*
 * Builds and handles the leave-invade packet. The factory creates an empty packet and reads
 * nothing from the SFS data. The handler then sets the country-war main screen's invade time to
 * -1, whether or not that screen is shown.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

public class LeaveInvadeListFactory : PacketFactory
{
    public LeaveInvadeListFactory() {}
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.COUNTRYWAR_INVADE_LEAVE;
    }
    public override PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
    {
        LeaveInvadeList pkt = new LeaveInvadeList();
        return pkt;
    }
}

class LeaveInvadeListHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.COUNTRYWAR_INVADE_LEAVE;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        LeaveInvadeList pkt = (LeaveInvadeList)packet;

        GameManager.GetInstance().GetGUIMgr().GetGUIMMTMain().m_iInvadeTime = -1;

        return true;
    }
} // class LeaveInvadeListHandle
