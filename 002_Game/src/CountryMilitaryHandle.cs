/*
 * Stores the remaining call count and the three country call slots in the Country singleton. Each
 * slot holds a city ID and a remaining time. The military view is then refreshed.
 */
using Game.Network;
using Game.Base;

internal class CountryMilitaryHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.COUNTRY_MILITARY).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        CountryMilitaryPktAck packetAck = (CountryMilitaryPktAck)packet;

        Singleton<Country>.GetInstance().CallCityCount = packetAck.m_iLeftCount;

        Singleton<Country>.GetInstance().SyncLastTime();

        // Exactly three slots are read, so the reply's call list must hold at least three entries.
        for (int i = 0; i < 3; i++)
        {
            Singleton<Country>.GetInstance().SetCountryCall(i, packetAck.m_lstCalls[i].m_iCityID);
            Singleton<Country>.GetInstance().SetCountryCallTime(i, packetAck.m_lstCalls[i].m_lLeftTime);
        }

        Singleton<GameManager>.GetInstance().GetGUIMgr().GetCountry().RefreshMilitary();
        return true;
    }

}
