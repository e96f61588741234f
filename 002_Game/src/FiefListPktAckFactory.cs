/// <summary>
/// Builds a RoleFieldListPktAck from a role field list payload. Each fieldList entry becomes one
/// Field_Struct, and "damage" is stored as isRuin.
/// </summary>
public class FiefListPktAckFactory : Game.Network.PacketFactory
{
	public FiefListPktAckFactory()
	{
	}

	public override string GetPacketCmd()
	{
		return string.Empty + (int)PACKET_ACK.ROLE_FIELD_LIST;
	}

	public override Game.Network.PacketBase Create(Sfs2X.Entities.Data.SFSObject data)
	{
		// The packet's constructor creates m_lstFields, so entries can be appended directly;
		// without fieldList the list stays empty.
		RoleFieldListPktAck ack = new RoleFieldListPktAck();
		Sfs2X.Entities.Data.ISFSArray fieldArray = data.GetSFSArray("fieldList");
		if (fieldArray != null)
		{
			for (int i = 0; i < fieldArray.Count; ++i)
			{
				Sfs2X.Entities.Data.ISFSObject item = fieldArray.GetSFSObject(i);
				RoleFieldListPktAck.Field_Struct field = new RoleFieldListPktAck.Field_Struct();
				field.m_iId = item.GetLong("fieldID");
				field.m_iCityID = item.GetInt("cityID");
				field.m_lHeroID = item.GetLong("heroID");
				field.isRuin = item.GetBool("damage");
				ack.m_lstFields.Add(field);
			}
		}
		return ack;
	}
}
