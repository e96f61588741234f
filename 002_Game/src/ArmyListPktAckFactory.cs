/*
 * Parses the full army list reply into an ArmyListPktAck with two lists: one ArmyDat per entry of
 * "armyList" and one FieldSoldier per entry of "fieldList". Each array is optional; when one is
 * null, its loop is skipped and nothing is added to the matching list.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Game.Network;
public class ArmyListPktAckFactory : PacketFactory 
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.PLAYER_ARMY_ALL;
    }

    public override PacketBase Create(SFSObject data)
    {
        ArmyListPktAck packet = new ArmyListPktAck();
        ISFSArray lstData = data.GetSFSArray("armyList");
        if (lstData != null)
        {
            for (int i = 0; i < lstData.Count; ++i)
            {
                // ArmyDat is a struct declared without new, so every field must be assigned below
                // before it is added. A field added to ArmyDat but not set here stops the code
                // compiling.
                ArmyListPktAck.ArmyDat armyDat;
                ISFSObject armyData = lstData.GetSFSObject(i);

                armyDat.m_iRoleID = armyData.GetLong("roleID");
                armyDat.m_iArmyID = armyData.GetLong("armyID");
                armyDat.m_iHeroID = armyData.GetLong("heroID");
                armyDat.m_iSoldierType = armyData.GetInt("soldierType");
                armyDat.m_iSoldierNum = armyData.GetInt("soldierNum");
                armyDat.m_iHP = armyData.GetInt("hp");
                armyDat.m_iState = armyData.GetInt("state");
                armyDat.m_lStateTime = armyData.GetLong("leftTime");
                armyDat.m_iCampCity = armyData.GetInt("campCityID");
                armyDat.m_iTargetCity = armyData.GetInt("targetCityID");
                armyDat.m_nMobilizeID = armyData.GetLong("mobilizationID");

                packet.m_lstArmys.Add(armyDat);
            }
        }


        ISFSArray myFieldData = data.GetSFSArray("fieldList");
        if (myFieldData != null)
        {
            int myFieldLength = myFieldData.Size();
            for (int i = 0; i < myFieldLength; i++)
            {
                ISFSObject myFieldMap = myFieldData.GetSFSObject(i);

                // The same struct rule as ArmyDat applies: both fields are set before the value is
                // copied into the list.
                ArmyListPktAck.FieldSoldier fieldData;
                fieldData.m_iFieldID = myFieldMap.GetLong("fieldID");
                fieldData.m_iCityID = myFieldMap.GetInt("cityID");

                packet.m_lstFieldsSoldier.Add(fieldData);
            }
        }


        return packet;
    }
};
