/// <summary>
/// Holds the city battle army count the payload reports, plus the army entries its factory parses.
/// </summary>
public class CityBattleArmyPktAck : Game.Network.PacketBase
{
	public int m_iCount;
	public System.Collections.Generic.List<CityArmyDat> m_lstCityArmys = new System.Collections.Generic.List<CityArmyDat>();

	public CityBattleArmyPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.CITY_BATTLE_ARMY;
	}
}
