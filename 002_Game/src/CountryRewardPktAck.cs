/// <summary>
/// Holds the country money amount and two reward flags.
/// </summary>
public class CountryRewardPktAck : Game.Network.PacketBase
{
	public long m_lCountryMoney;

	public bool m_bSalary;

	public bool m_bGod;

	public CountryRewardPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.COUNTRY_REWARD;
	}
}
