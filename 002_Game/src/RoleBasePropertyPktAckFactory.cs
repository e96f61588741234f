/*
 * Maps the role base property reply into a RoleBasePropertyPktAck with one object initializer.
 * Each field reads a single key from the reply. GetPacketCmd returns the ROLE_BASE_PROPERTY value
 * as a decimal string.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class RoleBasePropertyPktAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.ROLE_BASE_PROPERTY;
    }

    public override PacketBase Create(SFSObject data)
    {
        // These keys differ from their fields: legionOffice feeds m_iLegionOffset, guideIndex
        // m_iGuideID, buildingTypeNums m_arr_BuildNum, footSoldierNum m_iInfantryNum,
        // bowSoldierNum m_iArcherNum, knightSoldierNum m_iKnightNum, equipSoldierNum m_iEquipNum,
        // buffList m_lstBuffIDs and buffTime m_lstBuffTimes. roleID and the five resource stocks
        // are read as longs. roleName is read as a string and changedCountry as a bool. The
        // remaining scalars are read as ints.
        return new RoleBasePropertyPktAck()
        {
            m_strRoleName = data.GetUtfString("roleName"),
            m_iRoleCountryID = data.GetInt("countryID"),
            m_iServiceValue = data.GetInt("serviceValue"),
            m_iIngotNum = data.GetInt("ingotNum"),
            m_iGiftCashNum = data.GetInt("giftCashNum"),
            m_iMoneyNum = data.GetLong("moneyNum"),
            m_iWoodNum = data.GetLong("woodNum"),
            m_iIronNum = data.GetLong("ironNum"),
            m_iStoneNum = data.GetLong("stoneNum"),
            m_iFoodNum = data.GetLong("foodNum"),
            m_iHireNum = data.GetInt("hireNum"),
            m_iRoleID = data.GetLong("roleID"),
            m_iGold = data.GetInt("gold"),
            m_iRoleSex = data.GetInt("sex"),
            m_iIconIndex = data.GetInt("iconIndex"),
            m_iLevel = data.GetInt("level"),
            m_iBuildValue = data.GetInt("buildingValue"),
            m_iOutputWood = data.GetInt("outputWood"),
            m_iOutputIron = data.GetInt("outputIron"),
            m_iOutputFood = data.GetInt("outputFood"),
            m_iOutputMoney = data.GetInt("outputMoney"),
            m_iFieldNum = data.GetInt("fieldNum"),
            m_lLegionID = data.GetLong("legionID"),
            m_iLegionOffset = data.GetInt("legionOffice"),
            m_iGuideID = data.GetInt("guideIndex"),
            m_arr_BuildNum = data.GetIntArray("buildingTypeNums"),
            m_changedCountry = data.GetBool("changedCountry"),
            m_iInfantryNum = data.GetInt("footSoldierNum"),
            m_iArcherNum = data.GetInt("bowSoldierNum"),
            m_iKnightNum = data.GetInt("knightSoldierNum"),
            m_iEquipNum = data.GetInt("equipSoldierNum"),
            m_lstBuffIDs = data.GetIntArray("buffList"),
            m_lstBuffTimes = data.GetLongArray("buffTime")
        };
    }
}
