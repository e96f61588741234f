/// <summary>
/// Factory for the country reward acknowledgement. "obtain" fills the salary flag and "god" fills
/// m_bGod.
/// </summary>
public class CountryRewardPktAckFactory : Game.Network.PacketFactory
{
	public CountryRewardPktAckFactory()
	{
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		return new CountryRewardPktAck
		{
			m_lCountryMoney = data.GetLong("money"),
			m_bSalary = data.GetBool("obtain"),
			m_bGod = data.GetBool("god")
		};
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.COUNTRY_REWARD;
	}
}
