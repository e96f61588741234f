/*
 * Stores whether the god reward and salary can be taken, and the country's money, in the Country
 * singleton. It then refreshes the reward view. CanGod is set here from the reply, while the god
 * item reply clears it.
 */
using Game.Network;
using Game.Base;

internal class CountryRewardHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.COUNTRY_REWARD).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        CountryRewardPktAck packetAck = (CountryRewardPktAck)packet;

        Singleton<Country>.GetInstance().CanGod = packetAck.m_bGod;
        Singleton<Country>.GetInstance().CanSalary = packetAck.m_bSalary;
        Singleton<Country>.GetInstance().Money = packetAck.m_lCountryMoney;

        Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetCountry().RefreshReward();
        return true;
    }
}
