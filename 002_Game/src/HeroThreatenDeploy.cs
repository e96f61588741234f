/*
 * Decodes the reply to setting a hero army deployment into DeployPlayerArmyInfo entries, one per
 * element of "armyList". Each entry holds army ID, soldier type and count, hero ID and state.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Game.Network;
//设置英雄武将兵容压境配置回应
public class AckHeroThreatenDeploy : PacketBase
{
	/// <summary>
	/// Null until Create runs, because the constructor does not allocate it.
	/// </summary>
	public List<DeployPlayerArmyInfo> m_lstSneakArmyInfos;
	public AckHeroThreatenDeploy()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_ACK.HERO_THREATEN_DEPLOY;
	}
}

//设置英雄武将兵容压境配置回应
public class AckHeroThreatenDeployFactory: PacketFactory
{
	public AckHeroThreatenDeployFactory()
	{
	}
	
	public override string GetPacketCmd ()
	{
		return string.Empty + (int)PACKET_ACK.HERO_THREATEN_DEPLOY;
	}
	
	public override PacketBase Create (Sfs2X.Entities.Data.SFSObject data)
	{
		AckHeroThreatenDeploy pkt = new AckHeroThreatenDeploy();
		ISFSArray armyList = data.GetSFSArray("armyList");
		// Allocated before the null check, so a reply without "armyList" still gives an empty
		// list.
		pkt.m_lstSneakArmyInfos = new List<DeployPlayerArmyInfo>();
		if(armyList != null)
		{
			for(int i = 0;i<armyList.Count;i++)
			{
				DeployPlayerArmyInfo info = new DeployPlayerArmyInfo();
				ISFSObject armyObj = armyList.GetSFSObject(i);
				info.armyID = armyObj.GetLong("armyID");
				info.soldierType = armyObj.GetInt("soldierType");
				info.soldierNum = armyObj.GetInt("soldierNum");
				info.heroID = armyObj.GetLong("heroID");
				info.armyState = armyObj.GetInt("state");
				pkt.m_lstSneakArmyInfos.Add(info);
			}
		}
		return pkt;
	}
}
