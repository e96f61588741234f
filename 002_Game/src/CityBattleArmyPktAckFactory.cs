/// <summary>
/// Turns a city battle army payload into a CityBattleArmyPktAck. It copies the reported count, then
/// builds one CityArmyDat per armyList entry and appends them in order.
/// </summary>
public class CityBattleArmyPktAckFactory : Game.Network.PacketFactory
{
	public CityBattleArmyPktAckFactory()
	{
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		CityBattleArmyPktAck ack = new CityBattleArmyPktAck();
		Sfs2X.Entities.Data.ISFSArray armyArray = data.GetSFSArray("armyList");
		// Read as sent and never compared with the number of entries in armyList.
		ack.m_iCount = data.GetInt("count");
		// When armyList is absent, the packet keeps its empty list while m_iCount still holds the
		// payload value.
		if (armyArray != null)
		{
			int i = armyArray.Count;
			ack.m_lstCityArmys.Clear();
			for (int j = 0; j < i; ++j)
			{
				Sfs2X.Entities.Data.ISFSObject item = armyArray.GetSFSObject(j);
				CityArmyDat army = new CityArmyDat();
				army.m_lArmyID = item.GetLong("armyID");
				army.m_iSoldierType = item.GetInt("soldierType");
				army.m_strRoleName = item.GetUtfString("name");
				army.m_iSoldierNum = item.GetInt("soldierNum");
				army.m_iFightPoint = item.GetInt("fightPoint");
				army.m_iIconType = item.GetInt("iconType");
				army.m_inWar = item.GetBool("inWar");
				army.m_country = item.GetInt("countryID");
				army.m_iHeroType = item.GetInt("heroTypeID");
				// The "reborned" int is copied unchanged into m_iHeroTrainer.
				army.m_iHeroTrainer = item.GetInt("reborned");
				ack.m_lstCityArmys.Add(army);
			}
		}
		return ack;
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.CITY_BATTLE_ARMY;
	}
}
