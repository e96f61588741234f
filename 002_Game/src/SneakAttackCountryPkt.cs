/*
 * Decodes the list of sneak-attack targets into SneakAttackCountryRoleDat entries, one per
 * "pvpList" element, together with the remaining attack count from "leftCount". Each entry holds
 * the target role, name, level, four resource amounts, fight point and country.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Game.Network;

//请求一个玩家可选择的被偷袭目标，根据其政体不同返回
internal class SneakAttackCountryPktAck : PacketBase
{
	public int m_iSneakNum;//剩余偷袭次数
	public  List<SneakAttackCountryRoleDat>	m_lstAttackFields = new List<SneakAttackCountryRoleDat>();
	public SneakAttackCountryPktAck()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.SNEAK_ATTACK_COUNTRY;
	}
};

//请求一个玩家可选择的被偷袭目标，根据其政体不同返回
public class SneakAttackCountryPktAckFactory: PacketFactory
{
	public SneakAttackCountryPktAckFactory()
	{
		
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.SNEAK_ATTACK_COUNTRY;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		SneakAttackCountryPktAck pkt = new SneakAttackCountryPktAck();
		pkt.m_iSneakNum = data.GetInt("leftCount");
		ISFSArray array = data.GetSFSArray("pvpList");
		// The count is read once before the loop, so the loop runs exactly iLen times in array
		// order.
		int iLen = array.Count;
		for(int i = 0;i<iLen;i++)
		{
			ISFSObject obj = array.GetSFSObject(i);
			SneakAttackCountryRoleDat dat;
			dat = new SneakAttackCountryRoleDat();
			dat.RoleID = obj.GetLong("roleID");
			dat.Name = obj.GetUtfString("roleName");
			// The resource keys here are plain "food", "wood" and so on, unlike the "foodNum"
			// style of the revenge list.
			dat.Food = obj.GetLong("food");
			dat.Wood = obj.GetLong("wood");
			dat.Iron = obj.GetLong("iron");
			dat.Money = obj.GetLong("money");
			dat.Level = obj.GetInt("level");            
            dat.FightPoint = obj.GetInt("fightPoint");
			dat.countryID = obj.GetInt("countryID");
			pkt.m_lstAttackFields.Add(dat);
		}
		return pkt;
	}
}
