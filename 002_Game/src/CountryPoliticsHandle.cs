/*
 * Replaces the politics city list in the Country singleton with the reply's city IDs. It stores
 * each city's field count, battle value and expended field count, then refreshes the politics
 * view.
 */
using Game.Network;
using Game.Base;

internal class CountryPoliticsHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.COUNTRY_POLITICS).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        CountryPoliticsPktAck packetAck = (CountryPoliticsPktAck)packet;

        Country country = Game.Base.Singleton<Country>.GetInstance();
        // A null ID list is stored as an empty array, so PoliticsCity is never null after this
        // reply; the loop below then does nothing.
        country.PoliticsCity = packetAck.m_lstCityIDS != null ? packetAck.m_lstCityIDS : new int[0];
        // The four arrays are parallel: entry i of each belongs to city ID i. The field, battle
        // value and expended arrays must therefore be at least as long as the ID array.
        for (int i = 0; packetAck.m_lstCityIDS != null && i < packetAck.m_lstCityIDS.Length; i++)
        {
            country.SetPoliticsCityFieldNum(packetAck.m_lstCityIDS[i], packetAck.m_lstCityField[i]);
            country.SetPoliticsCityBattleValue(packetAck.m_lstCityIDS[i], packetAck.m_lstCityBattleValue[i]);
            country.SetPoliticsCityExpendFieldNum(packetAck.m_lstCityIDS[i], packetAck.m_lstCityExpendField[i]);
        }


        Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetCountry().RefreshPolitics();
        return true;
    }
}
