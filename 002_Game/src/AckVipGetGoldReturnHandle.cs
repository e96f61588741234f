/*
 * Handles the reply to a VIP gold-return claim. Only when the VIP screen is shown and the server
 * reports success is the returnable gold set to 0 and the tag redrawn. The loading overlay closes
 * in every case.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

class AckVipGetGoldReturnHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.VIP_GET_GOLD_RETURN;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckVipGetGoldReturn pkt = (AckVipGetGoldReturn)packet;

        GUIVip gui = GameManager.GetInstance().GetGUIMgr().GetGUIVip();
        if (gui.IsShow())
        {
            if (pkt.m_bSuccess)
            {
                gui.TagVIPRole.IReturnGold = 0;
                gui.TagVIPRole.Show();
            }
        }

        GUILoading gui2 = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
        if (gui2.IsShow())
        {
            gui2.Hiden();
        }

        return true;
    }

} 
