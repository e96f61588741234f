/*
 * Handles the country base reply. It hides the loading overlay, stores the manager IDs, manager
 * names, last event and notice on the Country singleton, and then asks the country window to
 * redraw its base view.
 */
using Game.Network;
using Game.Base;

internal class CountryBaseHandle : HandleBase
{
    public CountryBaseHandle()
        : base()
    {
    }
    public override string GetCmd()
    {
        return string.Empty + (int)PACKET_ACK.COUNTRY_BASE;
    }
    public override bool Excute(Dispatch dispatch, Game.Network.PacketBase packet)
    {
        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        CountryBasePktAck pkt = (CountryBasePktAck)packet;

        // The Country singleton is updated before RefreshCountryBase so that the redraw reads the
        // new values.
        Country.GetInstance().ManagerIDs = pkt.m_lstManagerID;
        Country.GetInstance().ManagerNames = pkt.m_lstManagerName;
        Country.GetInstance().LastEvent = pkt.m_strLastEvent;
        Country.GetInstance().Notice = pkt.m_strNotice;

        GameManager.GetInstance().GetGUIMgr().GetCountry().RefreshCountryBase();

        return true;
    }
}
