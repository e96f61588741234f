/*
 * Starts the invade countdown from a pvp point entry reply. It closes the loading overlay and
 * stores the left time divided by 1000, using integer division so 2500 becomes 2, with the current
 * run time as its start. It then redraws the SP list if that list is shown.
 */
using UnityEngine;
using Game.Network;
using Game.Base;
using Game.Utili;

class OtherCountryWarAckHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.COUNTRYWAR_PVP_POINT_ENTER;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        OtherCountryWarAck pkt = (OtherCountryWarAck)packet;

        GUIMMTMain gui = GameManager.GetInstance().GetGUIMgr().GetGUIMMTMain();

        gui.m_iInvadeTime = pkt.m_iLeftTime / 1000;
        gui.m_iInvadeStart = GameGUIUtility.GameRunTime();

        if (gui.CGUISPList.IsShow())
        {
            gui.CGUISPList.Refresh();
        }

        return true;
    }

} // class OtherCountryWarAckHandle
