/*
 * Handles the can-leave-country reply. It hides the loading overlay, opens the leave-country
 * window, and gives that window the country list and per-country city counts from the packet.
 */
using Game.Network;
using Sfs2X.Entities.Data;
using Game.Utili;
using Game.Base;


/// <summary>
/// Shows the leave-country window with each country's state
/// </summary>
internal class CanLeaveCountryHandle : HandleBase
{
    public CanLeaveCountryHandle()
        : base()
    {
    }
    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.CAN_SELECT_LEAVE_COUNTRY;
    }
    public override bool Excute(Dispatch dispatch, Game.Network.PacketBase packet)
    {
        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        CanLeaveCountry can_leave_country_pkt = (CanLeaveCountry)packet;

        // The window is shown first and then receives the country states.
        GameManager.GetInstance().GetGUIMgr().GetLeaveCountry().Show();
        // The argument order is countries first and city counts second, which is the reverse of
        // the field declaration order in the packet.
        GameManager.GetInstance().GetGUIMgr().GetLeaveCountry().SetCountryStates(can_leave_country_pkt.m_lstCountry,
                                                                                    can_leave_country_pkt.m_lstCountryCityNum);
        return true;
    }
}
