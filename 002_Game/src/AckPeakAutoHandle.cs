/*
 * Copies the server's auto-supply flag from a peak-auto packet into the peak screen, whether or
 * not that screen is shown, and reports the packet handled.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

class AckPeakAutoHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.PEAK_AUTO;
    }

    public override bool Excute(Game.Network.Dispatch dispatch, PacketBase packet)
    {
        AckPeakAuto pkt = (AckPeakAuto)packet;

        GUIPeak gui = GameManager.GetInstance().GetGUIMgr().GetGUIPeak();
        gui.BAutoSupple = pkt.m_bAutoSupple;  
        

        return true;
    }
} // class AckPeakAutoHandle
