/*
 * Turns server replies, each an SFSObject, into typed packet objects for the client. Each
 * factory's GetPacketCmd gives the command key it serves, and its Create copies named keys from
 * the SFSObject into the fields of a new packet. The packets cover field managers, the abyss
 * monster mode, peak arena seating, sign-in gifts, rankings and sneak-attack army deployment. Most
 * packet constructors set m_strPacketCmd from the same PACKET_ACK member their factory returns, so
 * a built packet carries its own command key. Nothing is shared between calls; each Create builds
 * a fresh packet, and several of them repeat the same armyList parsing into DeployPlayerArmyInfo.
 */
using System.Collections.Generic;
using Game.Base;
using Game.Network;
using Sfs2X.Entities.Data;

/// <summary>
/// Builds AckAppointFieldManagerInBuildInfo from an appoint reply. Its command key is the integer
/// of the PACKET_ACK member as decimal text, the same text the packet constructor stores.
/// </summary>
public class AckAppointFieldManagerInBuildInfoFactory:PacketFactory//指定内政官
{
    public AckAppointFieldManagerInBuildInfoFactory()
    {
    }

    /// <summary>
    /// The enum is cast to int before ToString, so a member with value N gives the key "N" and not
    /// the member's name.
    /// </summary>
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.APPOINT_FIELD_MANAGER_IN_BUILDING_INFO).ToString();
    }
    /// <summary>
    /// Copies only the two ids, "fieldID" and "heroID", into a new packet. It reads nothing else
    /// from the reply.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckAppointFieldManagerInBuildInfo newInfo = new AckAppointFieldManagerInBuildInfo();
        newInfo.m_lFieldID = data.GetLong("fieldID");
        newInfo.m_lHeroID = data.GetLong("heroID");
        return newInfo;
    }
}
/// <summary>
/// Payload of an appoint reply: the field being managed and the hero now assigned to it.
/// </summary>
public class AckAppointFieldManagerInBuildInfo : PacketBase   //增加田地内政官
{
    public long m_lFieldID;
    public long m_lHeroID;

    public AckAppointFieldManagerInBuildInfo()
    {
        // Stores the command key on the packet itself, so code holding only a PacketBase can still
        // tell which reply it is.
        m_strPacketCmd = ((int)PACKET_ACK.APPOINT_FIELD_MANAGER_IN_BUILDING_INFO).ToString();
    }
}
/// <summary>
/// Payload of a removal reply. Only the field id is needed, since no hero stays assigned.
/// </summary>
public class AckRemoveFieldManagerInBuildingInfo:PacketBase//移除建筑内政官
{
    public long m_lFieldID;

    public AckRemoveFieldManagerInBuildingInfo()
    {
        m_strPacketCmd = ((int)PACKET_ACK.REMOVE_FIELD_MANAGER_IN_BUILDING_INFO).ToString();
    }
}
/// <summary>
/// Builds AckRemoveFieldManagerInBuildingInfo, keyed on the same PACKET_ACK member its packet
/// constructor uses.
/// </summary>
public class AckRemoveFieldManagerInBuildingInfoFactory : PacketFactory//移除内政官
{
    public AckRemoveFieldManagerInBuildingInfoFactory()
    {
    }

    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.REMOVE_FIELD_MANAGER_IN_BUILDING_INFO).ToString();
    }
    /// <summary>
    /// Only "fieldID" is read here; it is all the reply carries.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckRemoveFieldManagerInBuildingInfo newInfo = new AckRemoveFieldManagerInBuildingInfo();
        newInfo.m_lFieldID = data.GetLong("fieldID");
        

        return newInfo;
    }
}

//------------------------------天下邪道------------------------------------------------------


///天下邪道界面
public class AckAbyssMonsterEnterScene : PacketBase
{
    /// <summary>
    /// Marks this packet with the abyss enter-scene command key.
    /// </summary>
    public AckAbyssMonsterEnterScene()
    {
        m_strPacketCmd = ((int)PACKET_ACK.ABYSS_MONSTER_ENTER_SCENE).ToString();
    }
    public int m_iSceneID; //关卡ID
    /// <summary>
    /// Stays null when the reply has no army array, and holds an empty list when the array is
    /// present but empty.
    /// </summary>
    public List<DeployPlayerArmyInfo> m_lstArmy;
}
public class AckAbyssMonsterEnterSceneFactory : PacketFactory
{
    public AckAbyssMonsterEnterSceneFactory()
    {
    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.ABYSS_MONSTER_ENTER_SCENE).ToString();
    }
    /// <summary>
    /// Reads the scene id from "sceneID" and then turns the optional armyList into
    /// DeployPlayerArmyInfo entries, keeping the server's order.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckAbyssMonsterEnterScene newPacket = new AckAbyssMonsterEnterScene();
        newPacket.m_iSceneID = data.GetInt("sceneID");

        ISFSArray armies = data.GetSFSArray("armyList");
        // The list is only allocated inside this check. A null array therefore leaves m_lstArmy
        // null, so anything that reads it must test for null before it iterates.
        if (armies != null)
        {
            newPacket.m_lstArmy = new List<DeployPlayerArmyInfo>();
            // Each element is a nested object with five keys. Note that "state" is stored in
            // armyState, and the ids are read as longs while type and count are ints.
            for (int i = 0; i < armies.Count; i++)
            {
                ISFSObject armyObj = armies.GetSFSObject(i);
                DeployPlayerArmyInfo aArmy = new DeployPlayerArmyInfo();
                aArmy.armyID = armyObj.GetLong("armyID");
                aArmy.soldierType = armyObj.GetInt("soldierType");
                aArmy.soldierNum = armyObj.GetInt("soldierNum");
                aArmy.heroID = armyObj.GetLong("heroID");
                aArmy.armyState = armyObj.GetInt("state");
                newPacket.m_lstArmy.Add(aArmy);
            }
        }

        return newPacket;
    }
}


//具体妖怪的出战界面
public class AckAbyssMonsterBattleDeploy : PacketBase
{
    /// <summary>
    /// Marks this packet with the battle-deploy command key.
    /// </summary>
    public AckAbyssMonsterBattleDeploy()
    {
        m_strPacketCmd = ((int)PACKET_ACK.ABYSS_MONSTER_BATTLE_DEPLOY).ToString();
    }

    public int m_iSceneID; //关卡ID
    public List<DeployPlayerArmyInfo> m_lstArmy;

    public bool m_bArmyChanged;
    /// <summary>
    /// Ids of the armies already placed, taken straight from the long array "armyIDs".
    /// </summary>
    public long[] m_lstDeplayArmyIDs;
    public int m_iMonsterIndex;//怪物位置索引
    public int m_iMonsterGroupID;//怪物组合ID
}
public class AckAbyssMonsterBattleDeployFactory : PacketFactory
{
    public AckAbyssMonsterBattleDeployFactory()
    {
    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.ABYSS_MONSTER_BATTLE_DEPLOY).ToString();
    }
    /// <summary>
    /// Fills the deploy fields first and then the optional army list. The army list follows the
    /// same null rule as the enter-scene reply.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckAbyssMonsterBattleDeploy newPacket = new AckAbyssMonsterBattleDeploy();
     
        newPacket.m_lstDeplayArmyIDs = data.GetLongArray("armyIDs");
        // Here the scene id comes from "configID", not from "sceneID" as in the enter-scene reply,
        // so the two factories are not interchangeable.
        newPacket.m_iSceneID = data.GetInt("configID");

        // The "change" flag is copied as is into m_bArmyChanged.
        newPacket.m_bArmyChanged = data.GetBool("change");
        // The monster's position comes from "pos" and its group from "groupID".
        newPacket.m_iMonsterIndex = data.GetInt("pos");
        newPacket.m_iMonsterGroupID = data.GetInt("groupID");

        // Same armyList parsing as the other deploy replies. If it is absent, m_lstArmy stays
        // null.
        ISFSArray armies = data.GetSFSArray("armyList");
        if (armies != null)
        {
            newPacket.m_lstArmy = new List<DeployPlayerArmyInfo>();
            for (int i = 0; i < armies.Count; i++)
            {
                ISFSObject armyObj = armies.GetSFSObject(i);
                DeployPlayerArmyInfo aArmy = new DeployPlayerArmyInfo();
                aArmy.armyID = armyObj.GetLong("armyID");
                aArmy.soldierType = armyObj.GetInt("soldierType");
                aArmy.soldierNum = armyObj.GetInt("soldierNum");
                aArmy.heroID = armyObj.GetLong("heroID");
                aArmy.armyState = armyObj.GetInt("state");
                newPacket.m_lstArmy.Add(aArmy);
            }
        }
        return newPacket;
    }
}


///打开后的结果界面（页面+妖怪出战（开启自动战斗））
public class AckAbyssMonsterDeployBoss : BattlePacketBase
{
    /// <summary>
    /// Result packet for a boss fight. It extends BattlePacketBase, so it also carries whatever
    /// shared battle fields the base factory fills.
    /// </summary>
    public AckAbyssMonsterDeployBoss()
    {
        m_strPacketCmd = ((int)PACKET_ACK.ABYSS_MONSTER_DEPLOY_BOSS).ToString();
    }
    public int m_iWinType;//输赢类型
    public int m_iMonsterType;//妖怪类型

    /// <summary>
    /// The value is read from the key "resetTimes".
    /// </summary>
    public int m_iResetTime;//重置类型
    public long[] m_lstHeroID;//使用的武将IDs
    public int[] m_lstHeroExp;//武将可获得的经验
    public int[] m_lstItem;//获得的道具
    public int[] m_lstItemNum;
    /// <summary>
    /// Soldiers left per army, taken from "armyNums".
    /// </summary>
    public int[] m_lstLeftArmyNum;//剩余兵力数组
}
public class AckAbyssMonsterDeployBossFactory : BattlePacketFactory
{
    public AckAbyssMonsterDeployBossFactory()
    {
    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.ABYSS_MONSTER_DEPLOY_BOSS).ToString();
    }
    /// <summary>
    /// Calls the base BattlePacketFactory Create(data, newPacket) first, so the shared battle
    /// fields are filled before the boss-specific keys are read into the same object.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckAbyssMonsterDeployBoss newPacket = new AckAbyssMonsterDeployBoss();
        Create(data, newPacket);
        newPacket.m_iMonsterType = data.GetInt("monsterType");
        newPacket.m_iResetTime = data.GetInt("resetTimes");
        newPacket.m_iWinType = data.GetInt("winType");
        // The hero ids, hero experience, item ids, item counts and army counts are each read as a
        // separate array. Nothing here checks that their lengths agree, so pairing heroIDs[i] with
        // heroExps[i] relies on the server sending them aligned.
        newPacket.m_lstHeroID = data.GetLongArray("heroIDs");
        newPacket.m_lstHeroExp = data.GetIntArray("heroExps");
        newPacket.m_lstItem = data.GetIntArray("itemIDs");
        newPacket.m_lstItemNum = data.GetIntArray("itemNums");
        newPacket.m_lstLeftArmyNum = data.GetIntArray("armyNums");
        return newPacket;
    }
}



///邪道关卡BOSS布兵
public class AckAbyssMonsterAttBoss : PacketBase
{
    public AckAbyssMonsterAttBoss()
    {
        // Marks this packet with the boss-attack command key.
        m_strPacketCmd = ((int)PACKET_ACK.ABYSS_MONSTER_ATT_BOSS).ToString();
    }

    public int m_iSceneID; //关卡ID
    public List<DeployPlayerArmyInfo> m_lstArmy;

    public bool m_bArmyChanged;
    public int m_iMonsterGroupID;//怪物组合ID
    public long[] m_lstDeplayArmyIDs;
}
public class AckAbyssMonsterAttBossFactory : PacketFactory
{
    public AckAbyssMonsterAttBossFactory()
    {
    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.ABYSS_MONSTER_ATT_BOSS).ToString();
    }
    /// <summary>
    /// Like the battle-deploy factory, but it has no "pos" key. It reads the deployed ids, scene id
    /// ("configID"), change flag, group id and the optional army list.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckAbyssMonsterAttBoss newPacket = new AckAbyssMonsterAttBoss();

        newPacket.m_lstDeplayArmyIDs = data.GetLongArray("armyIDs");
        newPacket.m_iSceneID = data.GetInt("configID");

        newPacket.m_bArmyChanged = data.GetBool("change");
        newPacket.m_iMonsterGroupID = data.GetInt("groupID");

        // The army list stays null when the reply has none, and becomes a list in server order
        // otherwise.
        ISFSArray armies = data.GetSFSArray("armyList");
        if (armies != null)
        {
            newPacket.m_lstArmy = new List<DeployPlayerArmyInfo>();
            for (int i = 0; i < armies.Count; i++)
            {
                ISFSObject armyObj = armies.GetSFSObject(i);
                DeployPlayerArmyInfo aArmy = new DeployPlayerArmyInfo();
                aArmy.armyID = armyObj.GetLong("armyID");
                aArmy.soldierType = armyObj.GetInt("soldierType");
                aArmy.soldierNum = armyObj.GetInt("soldierNum");
                aArmy.heroID = armyObj.GetLong("heroID");
                aArmy.armyState = armyObj.GetInt("state");
                newPacket.m_lstArmy.Add(aArmy);
            }
        }
        return newPacket;
    }
}


///开启自动战斗
public class AckAbyssMonsterStartAutoBattle : PacketBase
{
    public AckAbyssMonsterStartAutoBattle()
    {
        // Marks this packet with the start-auto-battle command key.
        m_strPacketCmd = ((int)PACKET_ACK.ABYSS_MONSTER_START_AUTO_BATTLE).ToString();
    }

    /// <summary>
    /// The maximum number of automatic runs, taken from "maxNum".
    /// </summary>
    public int m_iMaxAutoNum;

    public int m_iLeftArmyNum;
    public int m_iMaxArmyNum;
    public int m_iMaxMonsterNum;
    public bool m_bAuto;

}
public class AckAbyssMonsterStartAutoBattleFactory : PacketFactory
{
    public AckAbyssMonsterStartAutoBattleFactory()
    {
    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.ABYSS_MONSTER_START_AUTO_BATTLE).ToString();
    }
    /// <summary>
    /// Copies four ints and the "auto" flag. The left, max-army and max-monster counts come from
    /// "leftArmy", "maxArmy" and "maxMonster".
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckAbyssMonsterStartAutoBattle newPacket = new AckAbyssMonsterStartAutoBattle();

        newPacket.m_iMaxAutoNum = data.GetInt("maxNum");
        newPacket.m_iLeftArmyNum = data.GetInt("leftArmy");
        newPacket.m_iMaxArmyNum = data.GetInt("maxArmy");
        newPacket.m_iMaxMonsterNum = data.GetInt("maxMonster");
        newPacket.m_bAuto = data.GetBool("auto");

        return newPacket;
    }
}

//开始一次自动战斗
public class AckAbyssMonsterAutoBattleAttack : PacketBase
{
    public AckAbyssMonsterAutoBattleAttack()
    {
        // Marks this packet with the auto-battle-attack command key.
        m_strPacketCmd = ((int)PACKET_ACK.ABYSS_MONSTER_AUTO_BATTLE_ATTACK).ToString();
    }

    public int m_iLeftNum;
    public int m_iLeftArmyNum;
    public int m_iLeftMonsterNum;
    public int m_iExp;
}
public class AckAbyssMonsterAutoBattleAttackFactory : PacketFactory
{
    public AckAbyssMonsterAutoBattleAttackFactory()
    {
    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.ABYSS_MONSTER_AUTO_BATTLE_ATTACK).ToString();
    }
    /// <summary>
    /// Reads the remaining runs ("leftNum"), armies ("leftArmy"), monsters ("leftMonster") and the
    /// experience gained ("exp") after one automatic attack.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckAbyssMonsterAutoBattleAttack newPacket = new AckAbyssMonsterAutoBattleAttack();

        newPacket.m_iLeftNum = data.GetInt("leftNum");
        newPacket.m_iLeftArmyNum = data.GetInt("leftArmy");
        newPacket.m_iLeftMonsterNum = data.GetInt("leftMonster");
        newPacket.m_iExp = data.GetInt("exp");
  
        return newPacket;
    }
}


///次数器返回自动战斗
public class AckAbyssMonsterAutoBattleEnter : PacketBase
{
    public AckAbyssMonsterAutoBattleEnter()
    {
        // Marks this packet with the auto-battle-enter command key.
        m_strPacketCmd = ((int)PACKET_ACK.ABYSS_MONSTER_AUTO_BATTLE_ENTER).ToString();
    }

    public int m_iLeftNum;
}
public class AckAbyssMonsterAutoBattleEnterFactory : PacketFactory
{
    public AckAbyssMonsterAutoBattleEnterFactory()
    {
    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.ABYSS_MONSTER_AUTO_BATTLE_ENTER).ToString();
    }
    /// <summary>
    /// Only the remaining count is sent, under the key "num", and it is stored in m_iLeftNum.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckAbyssMonsterAutoBattleEnter newPacket = new AckAbyssMonsterAutoBattleEnter();

        newPacket.m_iLeftNum = data.GetInt("num");

        return newPacket;
    }
}


///取消自动战斗
public class AckAbyssMonsterAutoBattleCancel : PacketBase
{
    public AckAbyssMonsterAutoBattleCancel()
    {
        // Marks this packet with the auto-battle-cancel command key.
        m_strPacketCmd = ((int)PACKET_ACK.ABYSS_MONSTER_AUTO_BATTLE_CANCEL).ToString();
    }

    public int m_errCode;
}
public class AckAbyssMonsterAutoBattleCancelFactory : PacketFactory
{
    public AckAbyssMonsterAutoBattleCancelFactory()
    {
    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.ABYSS_MONSTER_AUTO_BATTLE_CANCEL).ToString();
    }
    /// <summary>
    /// The cancel reply carries only an int under "errorCode". This factory does not interpret it.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckAbyssMonsterAutoBattleCancel newPacket = new AckAbyssMonsterAutoBattleCancel();

        newPacket.m_errCode = data.GetInt("errorCode");

        return newPacket;
    }
}


///保存BOSS阵容
public class AckAbyssMonsterBossBron : PacketBase
{
    /// <summary>
    /// Marks this packet with the ABYSS_MONSTER_BOSS_BORN command key.
    /// </summary>
    public AckAbyssMonsterBossBron()
    {
        m_strPacketCmd = ((int)PACKET_ACK.ABYSS_MONSTER_BOSS_BORN).ToString();
    }
}
public class AckAbyssMonsterBossBronFactory : PacketFactory
{
    public AckAbyssMonsterBossBronFactory()
    {
    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.ABYSS_MONSTER_BOSS_BORN).ToString();
    }
    /// <summary>
    /// Reads nothing from the reply. The packet's arrival and its command key are its whole
    /// content.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckAbyssMonsterBossBron newPacket = new AckAbyssMonsterBossBron();
        return newPacket;
    }
}


/// <summary>
/// Reply to using a pass item. It holds the experience as a long.
/// </summary>
public class AckAbyssMonsterUsePassItem : PacketBase
{
    public AckAbyssMonsterUsePassItem()
    {
        m_strPacketCmd = ((int)PACKET_ACK.ABYSS_MONSTER_USE_PASS_ITEM).ToString();
    }

    public long m_lExp;
}
public class AckAbyssMonsterUsePassItemFactory : PacketFactory
{
    public AckAbyssMonsterUsePassItemFactory()
    {
    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.ABYSS_MONSTER_USE_PASS_ITEM).ToString();
    }
    public override PacketBase Create(SFSObject data)
    {
        AckAbyssMonsterUsePassItem newPacket = new AckAbyssMonsterUsePassItem();

        // Read with GetLong, unlike the int "exp" in the auto-battle attack reply.
        newPacket.m_lExp = data.GetLong("exp");

        return newPacket;
    }
}

///---------------------巅峰竞技--------------------------
internal class AckPeakEnter : PacketBase
{
    /// <summary>
    /// Marks this packet with the peak-enter command key.
    /// </summary>
    public AckPeakEnter()
    {
        m_strPacketCmd = ((int)PACKET_ACK.PEAK_ENTER).ToString();
    }
    /// <summary>
    /// One PeakPlayer per seat entry in "tableList", in server order.
    /// </summary>
    public List<PeakPlayer> m_lstPlayers;
    public bool m_bAutoSupple;
    public int m_iIndex;//玩家排名
    public long m_lAttTime;//竞技位置的武将回复开始时间

    /// <summary>
    /// Filled from the int array "open", the event strings from "peakEventList", and the record
    /// text from "peakRecord".
    /// </summary>
    public int[] m_lstOpen; //战斗报告
    public string[] m_lstEvents;
    public string m_strRecord;

    public int[] m_lstReward;//广播消息返回
    public int[] m_lstRewardTime;
    public int[] m_lstRewardNum;
    /// <summary>
    /// Together with the three reward arrays above, this is filled only when the reply has
    /// "rewards". Otherwise all four stay null.
    /// </summary>
    public long[] m_lstRewardLeftTime;

	public int[] m_lstPeakLevelResources;
}
public class AckPeakEnterFactory : PacketFactory
{
    public AckPeakEnterFactory()
    {
    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.PEAK_ENTER).ToString();
    }
    /// <summary>
    /// Builds the seat list first and then reads the flags, rank, timing, events and the optional
    /// reward block.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckPeakEnter newPacket = new AckPeakEnter();

        newPacket.m_lstPlayers = new List<PeakPlayer>();
        ISFSArray pList = data.GetSFSArray("tableList");
        // Each seat entry maps seven keys onto a PeakPlayer. "levelID" goes to level and
        // "roleLevel" to roleLevel, so the two levels are kept apart.
        for (int i = 0; i < pList.Count; i++)
        {
            ISFSObject obj = pList.GetSFSObject(i);
            PeakPlayer tmpPlayer = new PeakPlayer();
            tmpPlayer.name = obj.GetUtfString("roleName");
			// The icon arrives as an int and is kept as text, so an iconIndex of 7 becomes "7".
			tmpPlayer.IconIndex = obj.GetInt("iconIndex").ToString();
			tmpPlayer.roleLevel = obj.GetInt("roleLevel");
            tmpPlayer.level = obj.GetInt("levelID");
            tmpPlayer.country = obj.GetInt("country");
            tmpPlayer.tableID = obj.GetInt("tableID");
            tmpPlayer.fightPoint = obj.GetLong("fightPoint");
            newPacket.m_lstPlayers.Add(tmpPlayer);
        }
        newPacket.m_bAutoSupple = data.GetBool("auto");

        newPacket.m_iIndex = data.GetInt("index");
        newPacket.m_lAttTime = data.GetLong("attTime");

        newPacket.m_lstOpen = data.GetIntArray("open");
        newPacket.m_lstEvents = data.GetUtfStringArray("peakEventList");
        newPacket.m_strRecord = data.GetUtfString("peakRecord");

        // Only the presence of "rewards" is checked. The other three reward arrays are then read
        // as if they come with it.
        if (data.ContainsKey("rewards"))
        {
            newPacket.m_lstReward = data.GetIntArray("rewards");
            newPacket.m_lstRewardTime = data.GetIntArray("rewardsTime");
            newPacket.m_lstRewardNum = data.GetIntArray("rewardsNum");
            newPacket.m_lstRewardLeftTime = data.GetLongArray("rewardsLeftTime");
        }
		// Read outside the reward check, so this array is always looked up.
		newPacket.m_lstPeakLevelResources = data.GetIntArray("peakLevelResources");

		return newPacket;
    }
}

//进入对战
internal class AckPeakInfo : PacketBase
{
    public AckPeakInfo()
    {
        // Marks this packet with the PEAK_GET_INFO command key.
        m_strPacketCmd = ((int)PACKET_ACK.PEAK_GET_INFO).ToString();
    }

    public int m_iLevelID;
    public int m_iTableID;
    public string m_strRoleName;
	public int m_iRoleLevel;
    public string m_strIcon;
    public long m_lFightPoint;
    public long m_lWaitTime;

    /// <summary>
    /// The number of waiting roles, taken from "waitRole".
    /// </summary>
    public int m_iRoleNum;

    public int[] m_lstReward;//广播消息返回
    public int[] m_lstRewardTime;
    public int[] m_lstRewardNum;

    /// <summary>
    /// These three hold -1 when the reply leaves out their keys. This lets "no current seat" be
    /// told apart from a real 0.
    /// </summary>
    public int m_iCurLevel;
    public int m_iCurTableID;
    public long m_lCurTime;
}
public class AckPeakInfoFactory : PacketFactory
{
    public AckPeakInfoFactory()
    {
    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.PEAK_GET_INFO).ToString();
    }
    /// <summary>
    /// Fills the occupant details when present, then the wait data, the rewards, the seat ids and
    /// the optional current-seat values.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckPeakInfo newPacket = new AckPeakInfo();

        // "roleName" acts as the flag for an occupant. When it is absent the name and icon become
        // empty strings and the fight point 0, while m_iRoleLevel is not assigned and keeps its
        // default of 0.
        if (data.ContainsKey("roleName"))
        {
            newPacket.m_strRoleName = data.GetUtfString("roleName");
            newPacket.m_strIcon = data.GetInt("iconIndex").ToString();
            newPacket.m_lFightPoint = data.GetLong("fightPoint");
			// Here the role level comes from "level", not from "roleLevel" as in the enter and
			// change replies.
			newPacket.m_iRoleLevel = data.GetInt("level");
        }
        else
        {
            newPacket.m_strRoleName = string.Empty; ;
            newPacket.m_strIcon = string.Empty;
            newPacket.m_lFightPoint = 0;
        }
        newPacket.m_lWaitTime = data.GetLong("waitTime");
        newPacket.m_iRoleNum = data.GetInt("waitRole");

        // Unlike the enter and change replies, the rewards here are read without a presence check.
        newPacket.m_lstReward = data.GetIntArray("rewards");
        newPacket.m_lstRewardTime = data.GetIntArray("rewardsTime");
        newPacket.m_lstRewardNum = data.GetIntArray("rewardsNum");

        newPacket.m_iLevelID = data.GetInt("levelID");
        newPacket.m_iTableID = data.GetInt("tableID");
        // "curTableID" is only read when "curLevelID" exists. If that key is missing, both fields
        // become -1.
        if (data.ContainsKey("curLevelID"))
        {
            newPacket.m_iCurLevel = data.GetInt("curLevelID");
            newPacket.m_iCurTableID = data.GetInt("curTableID");

        }
        else
        {
            newPacket.m_iCurLevel = -1;
            newPacket.m_iCurTableID = -1;
        }

        // A missing "curWaitTime" gives -1, while a sent value of 0 stays 0, so -1 is the only
        // sign that the key was absent.
        if (data.ContainsKey("curWaitTime"))
        {
            newPacket.m_lCurTime = data.GetLong("curWaitTime");
            
        }
        else
        {
            newPacket.m_lCurTime = -1;
        }

        return newPacket;
    }
}

//点击换座位
internal class AckPeakChange : PacketBase
{
    public AckPeakChange()
    {
        // Marks this packet with the seat-change command key.
        m_strPacketCmd = ((int)PACKET_ACK.PEAK_CHANGE).ToString();
    }

    /// <summary>
    /// The seat the player switched to. It is always created, even when the seat is empty.
    /// </summary>
    public PeakPlayer m_cPlayer;


    public string[] m_lstEvents;
    public string m_strRecord;


    public int[] m_lstReward;//广播消息返回
    public int[] m_lstRewardTime;
    public int[] m_lstRewardNum;
    public long[] m_lstRewardLeftTime;
}
public class AckPeakChangeFactory : PacketFactory
{
    public AckPeakChangeFactory()
    {
    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.PEAK_CHANGE).ToString();
    }
    /// <summary>
    /// Always fills the seat's level and table ids. Occupant details follow only if "roleName"
    /// exists, then the events, the record and the optional rewards.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckPeakChange newPacket = new AckPeakChange();
        newPacket.m_cPlayer = new PeakPlayer();
        newPacket.m_cPlayer.level = data.GetInt("levelID");
        newPacket.m_cPlayer.tableID = data.GetInt("tableID");
        if (data.ContainsKey("roleName"))
        {
            newPacket.m_cPlayer.name = data.GetUtfString("roleName");
            newPacket.m_cPlayer.IconIndex = data.GetInt("iconIndex").ToString();
            newPacket.m_cPlayer.country = data.GetInt("country");
            newPacket.m_cPlayer.fightPoint = data.GetLong("fightPoint");
			newPacket.m_cPlayer.roleLevel = data.GetInt("roleLevel");
        }
        else
        {
            newPacket.m_cPlayer.name = string.Empty;
            newPacket.m_cPlayer.IconIndex = string.Empty;
			newPacket.m_cPlayer.roleLevel = 0;
			newPacket.m_cPlayer.country = -1;
        }
        newPacket.m_lstEvents = data.GetUtfStringArray("peakEventList");
        newPacket.m_strRecord = data.GetUtfString("peakRecord");

        // The same reward rule as the enter reply applies: all four arrays are read only when
        // "rewards" is present.
        if (data.ContainsKey("rewards"))
        {
            newPacket.m_lstReward = data.GetIntArray("rewards");
            newPacket.m_lstRewardTime = data.GetIntArray("rewardsTime");
            newPacket.m_lstRewardNum = data.GetIntArray("rewardsNum");
            newPacket.m_lstRewardLeftTime = data.GetLongArray("rewardsLeftTime");
        }
        return newPacket;
    }
}


//加入队列
internal class AckPeakJoinQueue : PacketBase
{
    public AckPeakJoinQueue()
    {
        // Marks this packet with the join-queue command key.
        m_strPacketCmd = ((int)PACKET_ACK.PEAK_JOIN_QUEUE).ToString();
    }

    public int m_iLevel;
    public int m_iTableID;

    public List<DeployPlayerArmyInfo> m_lstArmy;

    public bool m_bArmyChanged;
}
public class AckPeakJoinQueueFactory : PacketFactory
{
    public AckPeakJoinQueueFactory()
    {
    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.PEAK_JOIN_QUEUE).ToString();
    }
    /// <summary>
    /// Reads the queued seat ("levelID", "tableID"), the "change" flag and the optional army list.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckPeakJoinQueue newPacket = new AckPeakJoinQueue();

        newPacket.m_iLevel = data.GetInt("levelID");
        newPacket.m_iTableID = data.GetInt("tableID");

        newPacket.m_bArmyChanged = data.GetBool("change");

        // If the reply has no armyList, m_lstArmy stays null. Otherwise its entries keep the
        // server's order.
        ISFSArray armies = data.GetSFSArray("armyList");
        if (armies != null)
        {
            newPacket.m_lstArmy = new List<DeployPlayerArmyInfo>();
            for (int i = 0; i < armies.Count; i++)
            {
                ISFSObject armyObj = armies.GetSFSObject(i);
                DeployPlayerArmyInfo aArmy = new DeployPlayerArmyInfo();
                aArmy.armyID = armyObj.GetLong("armyID");
                aArmy.soldierType = armyObj.GetInt("soldierType");
                aArmy.soldierNum = armyObj.GetInt("soldierNum");
                aArmy.heroID = armyObj.GetLong("heroID");
                aArmy.armyState = armyObj.GetInt("state");
                newPacket.m_lstArmy.Add(aArmy);
            }
        }
        return newPacket;
    }
}


//开始对决
internal class AckPeakAuto : PacketBase
{
    public AckPeakAuto()
    {
        // Marks this packet with the PEAK_AUTO command key.
        m_strPacketCmd = ((int)PACKET_ACK.PEAK_AUTO).ToString();
    }

    public bool m_bAutoSupple;
}
public class AckPeakAutoFactory : PacketFactory
{
    public AckPeakAutoFactory()
    {
    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.PEAK_AUTO).ToString();
    }
    /// <summary>
    /// The reply carries only the "auto" flag, which is stored as m_bAutoSupple.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckPeakAuto newPacket = new AckPeakAuto();


        newPacket.m_bAutoSupple = data.GetBool("auto");

        return newPacket;
    }
}
//-------------签到邮件接受包--------------

internal class AckSignGiftInfo : PacketBase   //签到礼包反馈信息
{
    public AckSignGiftInfo()
    {
        // Marks this packet with the SIGN_GIFT_INFO command key.
        m_strPacketCmd = ((int)PACKET_ACK.SIGN_GIFT_INFO).ToString();
    }

    public int m_iSignTotalNum;//累计签到天数
    public int m_iSignComboNum;//连续签到天数
    public bool m_bSignAble;//是否可签到 true可签到
    /// <summary>
    /// The daily login gift. The two arrays that follow hold the gifts for total sign-ins and for
    /// consecutive sign-ins.
    /// </summary>
    public LoginGift m_cLoginGift;
    public CountGift[] m_lstCountGift;
    public ComboGift[] m_lstComboGift;
}
public class AckSignGiftInfoFactory : PacketFactory
{
    public AckSignGiftInfoFactory()
    {
    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.SIGN_GIFT_INFO).ToString();
    }
    /// <summary>
    /// Reads the counters, then the nested login gift object, then the two gift arrays. The local
    /// item variable is reused for each nested object.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckSignGiftInfo newInfo = new AckSignGiftInfo();
        // The consecutive count comes from "signSerialNum". Throughout this reply, "serial" keys
        // feed the combo fields and "total" keys feed the count fields.
        newInfo.m_iSignComboNum = data.GetInt("signSerialNum");
        newInfo.m_iSignTotalNum = data.GetInt("signTotalNum");
        newInfo.m_bSignAble = data.GetBool("signable");
        // Writes the sign-in flag to the game log each time this reply is parsed.
        GameLog.Log("packet.m_bSignAble = " + newInfo.m_bSignAble);
        newInfo.m_cLoginGift = new LoginGift();
        ISFSObject item = data.GetSFSObject("loginItemInfo");
        newInfo.m_cLoginGift.ItemIDs = item.GetIntArray("itemIDs");
        newInfo.m_cLoginGift.Enable = item.GetBool("gainable");
        ISFSArray itemList = data.GetSFSArray("totalItemList");
        // The array is sized to exactly the number of entries, so an empty "totalItemList" gives a
        // zero-length array, not null.
        newInfo.m_lstCountGift = new CountGift[itemList.Count];
        for (int i = 0; i < itemList.Count; i++)
        {
            item = itemList.GetSFSObject(i);
            newInfo.m_lstCountGift[i] = new CountGift();
            // Count gifts carry a "signID", but combo gifts below do not.
            newInfo.m_lstCountGift[i].SignID = item.GetInt("signID");
            newInfo.m_lstCountGift[i].SignNum = item.GetInt("signNum");
            newInfo.m_lstCountGift[i].Enable = item.GetBool("gainable");
            newInfo.m_lstCountGift[i].ItemIDs = item.GetIntArray("itemIDs");
        }
        itemList = data.GetSFSArray("serialItemList");
        // Sized the same way from "serialItemList". Each element is built before its fields are
        // set.
        newInfo.m_lstComboGift = new ComboGift[itemList.Count];
        for (int i = 0; i < itemList.Count; i++)
        {
            item = itemList.GetSFSObject(i);
            newInfo.m_lstComboGift[i] = new ComboGift();
            newInfo.m_lstComboGift[i].SignNum = item.GetInt("signNum");
            newInfo.m_lstComboGift[i].Enable = item.GetBool("gainable");
            newInfo.m_lstComboGift[i].ItemIDs = item.GetIntArray("itemIDs");
        }
        return newInfo;
    }
}

internal class AckSignGiftInfoChange : PacketBase   //签到礼包反馈信息
{
    public AckSignGiftInfoChange()
    {
        // Marks this packet with the SIGN_GIFT_INFO_CHANGE command key.
        m_strPacketCmd = ((int)PACKET_ACK.SIGN_GIFT_INFO_CHANGE).ToString();
    }

    public int m_iSignTotalNum;//累计签到天数
    public int m_iSignComboNum;//连续签到天数
    public bool m_bSignAble;//是否可签到 true可签到
    /// <summary>
    /// Per-gift claim flags, one array for the total-count gifts and one for the combo gifts, with
    /// a single flag for the login gift.
    /// </summary>
    public bool[] m_lstCountGiftAble;
    public bool m_bLoginGiftAble;
    public bool[] m_lstComboGiftAble;
}

public class AckSignGiftInfoChangeFactory : PacketFactory
{
    public AckSignGiftInfoChangeFactory()
    {
    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.SIGN_GIFT_INFO_CHANGE).ToString();
    }
    /// <summary>
    /// Carries only the counters and the claim flags, not the gift contents. The count flags come
    /// from "gainable", the login flag from "loginGainable" and the combo flags from
    /// "serialGainable".
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckSignGiftInfoChange newInfo = new AckSignGiftInfoChange();
        newInfo.m_iSignComboNum = data.GetInt("signSerialNum");
        newInfo.m_iSignTotalNum = data.GetInt("signTotalNum");
        newInfo.m_bSignAble = data.GetBool("signable");
        newInfo.m_lstCountGiftAble = data.GetBoolArray("gainable");
        newInfo.m_bLoginGiftAble = data.GetBool("loginGainable");
        newInfo.m_lstComboGiftAble = data.GetBoolArray("serialGainable");

        return newInfo;
    }
}

/// <summary>
/// Level ranking reply: the player's own rank plus the top list.
/// </summary>
internal class AckLevelRankingInfo : PacketBase
{
    public int nRoleRank;
	public List<RoleLevelRankData> m_LevelList;
    public AckLevelRankingInfo()
    {
        // Marks this packet with the RANKING_NEW_LEVELRANK command key.
        m_strPacketCmd = ((int)PACKET_ACK.RANKING_NEW_LEVELRANK).ToString();
    }
}
public class AckLevelRankingInfoFactory : PacketFactory  // 角色等级排行
{
    public AckLevelRankingInfoFactory()
    {
    }

    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.RANKING_NEW_LEVELRANK).ToString();
    }
    /// <summary>
    /// Reads the player's rank, then turns each "topList" entry into RoleLevelRankData in server
    /// order.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckLevelRankingInfo newInfo = new AckLevelRankingInfo();
        newInfo.nRoleRank = data.GetInt("roleRank");
		newInfo.m_LevelList = new List<RoleLevelRankData>();
		
		ISFSArray levelData = data.GetSFSArray("topList");
		for (int i = 0; i < levelData.Count; ++i)
		{
			ISFSObject obj = levelData.GetSFSObject(i);
			RoleLevelRankData tempData = new RoleLevelRankData();
			tempData.nRoleID = obj.GetLong("nRoleID");
			tempData.nRankID = obj.GetInt("rank");
            // The country id is turned into a display name while parsing, through
            // CountryTableManager. The result's Name is read directly, so every countryID in the
            // list must resolve to a table.
            int countryID = obj.GetInt("countryID");
            CountryTable table = Singleton<CountryTableManager>.GetInstance().GetCountry(countryID);
            tempData.sCountry = table.Name;
            tempData.sName = obj.GetUtfString("name");
			// "buildingValue" is stored in nShengWang. The war ranking below reuses that field for
			// a different key.
			tempData.nShengWang = obj.GetInt("buildingValue");
			tempData.nLevel = obj.GetInt("level");
			newInfo.m_LevelList.Add(tempData);
		}


        return newInfo;
    }
}

/// <summary>
/// War ranking reply: the player's own rank plus the top list.
/// </summary>
internal class AckWarRankingInfo : PacketBase
{
    public int nRoleRank;
    public List<RoleWarRankData> m_WarList;
    public AckWarRankingInfo()
    {
        // Marks this packet with the RANKING_NEW_WARLEVEL command key.
        m_strPacketCmd = ((int)PACKET_ACK.RANKING_NEW_WARLEVEL).ToString();
    }
}
public class AckWarRankingInfoFactory : PacketFactory  // 角色战功排行
{
    public AckWarRankingInfoFactory()
    {
    }

    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.RANKING_NEW_WARLEVEL).ToString();
    }
    /// <summary>
    /// Same shape as the level ranking, but it reads the war value and derives a rank title instead
    /// of reading a level.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckWarRankingInfo newInfo = new AckWarRankingInfo();
        newInfo.nRoleRank = data.GetInt("roleRank");
        newInfo.m_WarList = new List<RoleWarRankData>();

        ISFSArray warData = data.GetSFSArray("topList");
        for (int i = 0; i < warData.Count; ++i)
        {
            ISFSObject obj = warData.GetSFSObject(i);
            RoleWarRankData tempData = new RoleWarRankData();
            tempData.nRoleID = obj.GetLong("nRoleID");
            tempData.nRankID = obj.GetInt("rank");
            int countryID = obj.GetInt("countryID");
            // Resolves the country name the same way as the level ranking, so the country table
            // must hold each id sent.
            CountryTable table = Singleton<CountryTableManager>.GetInstance().GetCountry(countryID);
            tempData.sCountry = table.Name;
            tempData.sName = obj.GetUtfString("name");
            // nShengWang must be assigned first, because the next line passes it to
            // GetCurHonourTable to get the Military text stored in sLevel.
            tempData.nShengWang = obj.GetInt("warValue");
            tempData.sLevel = Singleton<HonourTableManager>.GetInstance().GetCurHonourTable(tempData.nShengWang).Military;
            newInfo.m_WarList.Add(tempData);
        }


        return newInfo;
    }
}
/// <summary>
/// One row of the war ranking. sLevel is derived text, not a number from the server.
/// </summary>
public class RoleWarRankData
{
    public long nRoleID;
    public int nRankID;
    public string sName;
    public string sLevel;
    public int nShengWang;
    public string sCountry;

    public RoleWarRankData()
    {
    }
}
/// <summary>
/// Reply that only signals a ranking reward was granted.
/// </summary>
public class AckRankingRewardSuccess : PacketBase
{
    public AckRankingRewardSuccess()
    {
        m_strPacketCmd = ((int)PACKET_ACK.RANKING_REWARD_SUCCESS).ToString();
    }
}
public class AckRankingRewardSuccessFactory : PacketFactory
{
    public AckRankingRewardSuccessFactory()
    {
    }

    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.RANKING_REWARD_SUCCESS).ToString();
    }
    /// <summary>
    /// Reads nothing from the reply. The packet's type alone carries the meaning.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckRankingRewardSuccess newInfo = new AckRankingRewardSuccess();
        
        return newInfo;
    }
}
///------遣送武将系列包--------
internal class AckSneakArmyDeploy : PacketBase   //遣送武将出战返回
{
    /// <summary>
    /// Marks this packet with the SNEAK_ATTACK_ARMY_DEPLOY command key.
    /// </summary>
    public AckSneakArmyDeploy()
    {
        m_strPacketCmd = ((int)PACKET_ACK.SNEAK_ATTACK_ARMY_DEPLOY).ToString();
    }

    /// <summary>
    /// Deployed army ids, taken from "pvpArmyPos".
    /// </summary>
    public long[] m_lstArmyDeploy;
    public List<DeployPlayerArmyInfo> m_lstSneakArmyInfos;
}
public class AckSneakArmyDeployFactory : PacketFactory
{
    public AckSneakArmyDeployFactory() { }
    /// <summary>
    /// Returns its command key as a literal string, not from the PACKET_ACK member its packet
    /// constructor uses.
    /// </summary>
    public override string GetPacketCmd() { return "405"; }
    /// <summary>
    /// Reads the deployed ids and then the optional armyList. The army list follows the same
    /// null-versus-empty rule as the other deploy replies.
    /// </summary>
    public override PacketBase Create(SFSObject data)
    {
        AckSneakArmyDeploy newInfo = new AckSneakArmyDeploy();
        newInfo.m_lstArmyDeploy = data.GetLongArray("pvpArmyPos");
        ISFSArray armies = data.GetSFSArray("armyList");
        if (armies != null)
        {
            newInfo.m_lstSneakArmyInfos = new List<DeployPlayerArmyInfo>();
            for (int i = 0; i < armies.Count; i++)
            {
                ISFSObject armyObj = armies.GetSFSObject(i);
                DeployPlayerArmyInfo aArmy = new DeployPlayerArmyInfo();
                aArmy.armyID = armyObj.GetLong("armyID");
                aArmy.soldierType = armyObj.GetInt("soldierType");
                aArmy.soldierNum = armyObj.GetInt("soldierNum");
                aArmy.heroID = armyObj.GetLong("heroID");
                aArmy.armyState = armyObj.GetInt("state");
                newInfo.m_lstSneakArmyInfos.Add(aArmy);
            }
        }
        return newInfo;
    }
}
/// <summary>
/// This packet only sets its command key and holds no fields.
/// </summary>
public class AckSneakAttackArmyDeployChangeSuccess : PacketBase   //遣送武将出战返回
{
    public AckSneakAttackArmyDeployChangeSuccess()
    {
        m_strPacketCmd = ((int)PACKET_ACK.SNEAK_ATTACK_ARMY_DEPLOY_CHANGE_SUCCESS).ToString();
    }
}
