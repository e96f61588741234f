/*
 * Passes the event times, the event data and the current maximum event value from the reply to the
 * country events screen. The screen is refreshed only if it is visible.
 */
using Game.Network;
using Game.Base;

internal class CountryEventsHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.COUNTRY_EVENTS).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        CountryEventsPktAck packetAck = (CountryEventsPktAck)packet;
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUICountryEvents().SetEvents(packetAck.m_lstTimes, packetAck.m_lstEventDat, packetAck.m_icurMaxEvent);

        GUICountryEvents items = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUICountryEvents();
        if (items.IsShow())
        {
            items.Refresh();
        }
        return true;
    }
}
