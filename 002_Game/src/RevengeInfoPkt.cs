/*
 * Decodes a player's revenge list: the remaining sneak-attack count plus one RevengeRoleDat per
 * "pvpList" entry. Each entry carries the battle ID, enemy role, name, level, four resource
 * amounts, a time and a fight point.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Game.Network;

//请求某玩家的复仇列表
internal class SneakAttackAllRevengePktAck : PacketBase
{
	public int m_iSneakNum;//剩余偷袭次数
	/// <summary>
	/// Pre-allocated, so a missing "pvpList" yields an empty list.
	/// </summary>
	public  List<RevengeRoleDat>	m_lstRevengeRoles = new List<RevengeRoleDat>();
	public SneakAttackAllRevengePktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.SNEAK_ATTACK_ALL_REVENGES;
	}
}

//请求某玩家的复仇列表
public class SneakAttackAllRevengePktAckFactory: PacketFactory
{
	public SneakAttackAllRevengePktAckFactory()
	{
		
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.SNEAK_ATTACK_ALL_REVENGES;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		SneakAttackAllRevengePktAck pkt = new SneakAttackAllRevengePktAck();
		pkt.m_iSneakNum = data.GetInt("leftCount");
		ISFSArray array = data.GetSFSArray("pvpList");
		if(array != null)
		{
			for(int i = 0;i<array.Count;i++)
			{
				ISFSObject obj = array.GetSFSObject(i);
				RevengeRoleDat dat = new RevengeRoleDat();
				// Key names differ from field names here; for example, "enemyRoleID" fills RoleID.
				dat.PvpID = obj.GetLong("pvpID");
				dat.RoleID = obj.GetLong("enemyRoleID");
				dat.RoleName = obj.GetUtfString("roleName");
				dat.Level = obj.GetInt("level");
				// Resource amounts and time are read as longs, while level and fight point are
				// ints.
				dat.Wood = obj.GetLong("woodNum");
				dat.Iron = obj.GetLong("ironNum");
				dat.Food = obj.GetLong("foodNum");
				dat.Money = obj.GetLong("moneyNum");
				dat.Time = obj.GetLong("time");
                dat.FightPoint = obj.GetInt("fightPoint");
				pkt.m_lstRevengeRoles.Add(dat);
			}
		}
		return pkt;
	}
}
