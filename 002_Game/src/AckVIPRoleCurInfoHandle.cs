/*
 * Writes the VIP level, experience, returnable gold and two description strings from the reply
 * into the VIP screen's role tag. It then shows the screen and closes the loading overlay. The
 * fields are set before Show, whether or not the screen was already open.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

class AckVIPRoleCurInfoHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.VIP_ROLE_CUR_INFO;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckVIPRoleCurInfo pkt = (AckVIPRoleCurInfo)packet;

        GUIVip gui = GameManager.GetInstance().GetGUIMgr().GetGUIVip();

        gui.TagVIPRole.IVIPLevel = pkt.m_iVIPLevel;
        gui.TagVIPRole.IVIPExp = pkt.m_iVIPExp;
        gui.TagVIPRole.IReturnGold = pkt.m_iReturnGold;
        gui.TagVIPRole.StrDes1 = pkt.m_strDes1;
        gui.TagVIPRole.StrDes2 = pkt.m_strDes2;

        gui.Show();

        GUILoading gui2 = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
        if (gui2.IsShow())
        {
            gui2.Hiden();
        }

        return true;
    }

} // class AckVIPRoleCurInfoHandle
