/*
 * Updates one politics city in the Country singleton with the field count, expended field count
 * and build value from the reply. It then refreshes the politics view of the country screen.
 */
using Game.Network;
using Game.Base;

internal class CountryCityHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.COUNTRY_CITY).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        CountryCityPktAck packetAck = (CountryCityPktAck)packet;

        Singleton<Country>.GetInstance().SetPoliticsCityFieldNum(packetAck.m_iCityID, packetAck.m_iFieldNum);
        Singleton<Country>.GetInstance().SetPoliticsCityExpendFieldNum(packetAck.m_iCityID, packetAck.m_iExpendFieldNum);
        // The reply's city build value is stored through SetPoliticsCityBattleValue.
        Singleton<Country>.GetInstance().SetPoliticsCityBattleValue(packetAck.m_iCityID, packetAck.m_iCityBuildValue);

        Singleton<GameManager>.GetInstance().GetGUIMgr().GetCountry().RefreshPolitics();
        return true;
    }
}
