/*
 * Stores the god item list, selected item, item types and item counts in the Country singleton. It
 * clears CanGod and then starts the god item display on the country screen.
 */
using Game.Network;
using Game.Base;

internal class CountryGodItemHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.COUNTRY_GOD_ITEMS).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        CountryGodItemPktAck packetAck = (CountryGodItemPktAck)packet;

        Singleton<Country>.GetInstance().GodItems = packetAck.m_lstItems;
        Singleton<Country>.GetInstance().GodSelectItem = packetAck.m_iSelectItem;
        Singleton<Country>.GetInstance().GodItemTypes = packetAck.m_lstItemTypes;
        Singleton<Country>.GetInstance().GodItemNums = packetAck.m_lstItemNums;
        // CanGod is cleared before the display starts; the reward reply is where it is set again
        // from server data.
        Singleton<Country>.GetInstance().CanGod = false;

        Singleton<GameManager>.GetInstance().GetGUIMgr().GetCountry().StartGodItems();
        return true;
    }
}
