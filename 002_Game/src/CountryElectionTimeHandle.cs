/*
 * Stores the time until the next election in the Country singleton, clears the remaining election
 * time, and refreshes the election view. It mirrors the election reply, which sets the remaining
 * time and clears the next time.
 */
using Game.Network;
using Game.Base;

internal class CountryElectionTimeHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.COUNTRY_ELECTION_TIME).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        CountryElectionTimePktAck packetAck = (CountryElectionTimePktAck)packet;

        Singleton<Country>.GetInstance().SyncLastTime();
        Singleton<Country>.GetInstance().NextElectionTime = packetAck.m_lTime;
        Singleton<Country>.GetInstance().LeftElectionTime = 0;

        Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetCountry().RefreshElection();
        return true;
    }
}
