/*
 * Builds an AckRobMonsterEnterScene from the reply. The scene ID is read directly, and every
 * armyList entry becomes a DeployPlayerArmyInfo, kept in list order.
 */
using System.Collections.Generic;
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckRobMonsterEnterSceneFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.ROB_MONSTER_ENTER_SCENE;
    }

    public override PacketBase Create(SFSObject data)
    {
        AckRobMonsterEnterScene ack = new AckRobMonsterEnterScene();

        ack.m_iSceneID = data.GetInt("sceneID");


        ISFSArray pS = data.GetSFSArray("armyList");
        // The list is created only inside this check, so a reply without armyList leaves m_lstArmy
        // null and callers must test for that.
        if (pS != null)
        {
            ack.m_lstArmy = new List<DeployPlayerArmyInfo>();
            for (int i = 0; i < pS.Count; i++)
            {
                ISFSObject pData = pS.GetSFSObject(i);

                DeployPlayerArmyInfo playerArmyInfo;
                playerArmyInfo = new DeployPlayerArmyInfo();

                playerArmyInfo.armyID = pData.GetLong("armyID");
                playerArmyInfo.soldierType = pData.GetInt("soldierType");
                playerArmyInfo.soldierNum = pData.GetInt("soldierNum");
                playerArmyInfo.heroID = pData.GetLong("heroID");
                // The wire key "state" feeds armyState; the other keys match their fields.
                playerArmyInfo.armyState = pData.GetInt("state");

                ack.m_lstArmy.Add(playerArmyInfo);
            }
        }

        return ack;

    }

}
