/// <summary>
/// Builds a CountryElectionPktAck. It reads the countdown and three flags, then, only if
/// candidateList is present, creates the list and fills it with one CountryElectionRoleDat per
/// candidate.
/// </summary>
public class CountryElectionPktAckFactory : Game.Network.PacketFactory
{
	public CountryElectionPktAckFactory()
	{
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		CountryElectionPktAck ack = new CountryElectionPktAck();
		// The signed long from the payload is cast to ulong to fit the field.
		ack.m_lLeftTime = (ulong)data.GetLong("leftTime");
		ack.m_bIsLastKing = data.GetBool("kinged");
		ack.m_bIsTop50 = data.GetBool("top50");
		ack.m_bIsTicket = data.GetBool("isTicket");
		// Without the key the list stays null. With the key but a null array, the list exists but
		// is empty, so callers see three distinct cases.
		if (data.ContainsKey("candidateList"))
		{
			ack.m_lstRoleDat = new System.Collections.Generic.List<CountryElectionRoleDat>();
			Sfs2X.Entities.Data.ISFSArray candidateArray = data.GetSFSArray("candidateList");
			if (candidateArray != null)
			{
				for (int i = 0; i < candidateArray.Count; ++i)
				{
					Sfs2X.Entities.Data.ISFSObject item = candidateArray.GetSFSObject(i);
					string l_name = item.GetUtfString("roleName");
					long l_id = item.GetLong("roleID");
					// "serverValue" is stored as the candidate's BattleValue.
					int l_battleValue = item.GetInt("serverValue");
					CountryElectionRoleDat role = new CountryElectionRoleDat();
					role.Name = l_name;
					role.ID = l_id;
					role.BattleValue = l_battleValue;
					ack.m_lstRoleDat.Add(role);
				}
			}
		}
		return ack;
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.COUNTRY_ELECTION;
	}
}
