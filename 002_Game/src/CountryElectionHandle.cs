/*
 * Loads the election state into the Country singleton: the vote flag, the two election rules, the
 * candidate list and the remaining time. It then refreshes the election view. This handler zeroes
 * NextElectionTime, and the election time handler zeroes LeftElectionTime, so after either reply
 * only one of the two times is set.
 */
using Game.Network;
using Game.Base;

internal class CountryElectionHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.COUNTRY_ELECTION).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        CountryElectionPktAck packetAck = (CountryElectionPktAck)packet;
        Singleton<Country>.GetInstance().IsTicketed = packetAck.m_bIsTicket;
        Singleton<Country>.GetInstance().ElectionRuleTop50 = packetAck.m_bIsTop50;
        Singleton<Country>.GetInstance().ElectionRuleLastKing = packetAck.m_bIsLastKing;

        // A null candidate list clears the stored array instead of leaving the previous candidates
        // in place.
        if (packetAck.m_lstRoleDat != null)
        {
            Singleton<Country>.GetInstance().ElectionRoleDats = packetAck.m_lstRoleDat.ToArray();
        }
        else
        {
            Singleton<Country>.GetInstance().ElectionRoleDats = null;
        }
        // SyncLastTime is called before the new remaining time is stored, the same order the other
        // timed country replies use.
        Singleton<Country>.GetInstance().SyncLastTime();
        Singleton<Country>.GetInstance().LeftElectionTime = packetAck.m_lLeftTime;
        Singleton<Country>.GetInstance().NextElectionTime = 0;

        Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetCountry().RefreshElection();
        return true;
    }
}
