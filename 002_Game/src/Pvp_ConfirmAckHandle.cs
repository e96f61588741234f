/*
 * Handles the pvp confirm reply only by writing the successful defence count to the Unity debug
 * log and reporting the packet handled.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

class Pvp_ConfirmAckHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.COUNTRYWAR_PVP_CONFIRM;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Pvp_ConfirmAck pkt = (Pvp_ConfirmAck)packet;
        Debug.Log("成功防御次数 " + pkt.m_iDefenceNum);

        return true;
    }

    public void OnConfirm(bool bYes, object[] arg)
    {

    }
} // class Pvp_ConfirmAckHandle
