/*
 * Turns a rob-monster enter-battle reply into an AckRobMonsterEnterBattle. Scene and timer values
 * are read directly. Armies are matched by ID into a five-slot array, and monsters are copied in
 * list order. GetPacketCmd returns the ROB_MONSTER_ENTER_BATTLE value as a decimal string.
 */
using System.Collections.Generic;
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckRobMonsterEnterBattleFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.ROB_MONSTER_ENTER_BATTLE;
    }

    public override PacketBase Create(SFSObject data)
    {
        AckRobMonsterEnterBattle ack = new AckRobMonsterEnterBattle();

        ack.m_iSceneID = data.GetInt("sceneID");
        ack.m_lLeftTime = data.GetLong("leftRefreshTime");
        ack.m_lMaxLeftTime = data.GetLong("maxRefreshTime");
        ack.m_lEndTime = data.GetLong("endTime");
        // The array has five fixed slots. Slot i is filled from the armyList entry whose armyID
        // equals armyIDs[i], so slot order follows armyIDs, and a slot with no matching army stays
        // null.
        ack.m_lstPlayerArmys = new DeployPlayerArmyInfo[5];
        ack.m_lstMonster = new List<RobMonster>();

        ISFSArray pS = data.GetSFSArray("armyList");
        ISFSArray pS1 = data.GetSFSArray("monsterList");

        long[] longs = null;
        longs = data.GetLongArray("armyIDs");
        if (pS != null)
        {
            // Example: armyIDs [30, 10] with armyList holding army 10 and then army 30 puts army
            // 30 in slot 0 and army 10 in slot 1, leaving slots 2 to 4 null. If armyList repeats
            // an ID, the later entry overwrites the slot.
            for (int i = 0; i < longs.Length; i++)
            {
                for (int j = 0; j < pS.Count; j++)
                {
                    ISFSObject pData = pS.GetSFSObject(j);
                    long armyID = pData.GetLong("armyID");
                    if (longs[i] == armyID)
                    {
                        DeployPlayerArmyInfo playerArmyInfo;
                        playerArmyInfo = new DeployPlayerArmyInfo();
                        playerArmyInfo.armyID = pData.GetLong("armyID");
                        GameLog.Log("DeployPlayerArmyInfo = " + playerArmyInfo.armyID);
                        playerArmyInfo.soldierType = pData.GetInt("soldierType");
                        playerArmyInfo.soldierNum = pData.GetInt("soldierNum");
                        playerArmyInfo.heroID = pData.GetLong("heroID");
                        playerArmyInfo.armyState = pData.GetInt("state");
                        ack.m_lstPlayerArmys[i] = playerArmyInfo;
                    }
                }
            }
        }
        
        // Monsters keep the server's order, and a reply without monsterList leaves the list
        // created above empty rather than null.
        if (pS1 != null)
        {
            for (int i = 0; i < pS1.Count; i++)
            {
                ISFSObject pData = pS1.GetSFSObject(i);
                RobMonster scene;

                scene = new RobMonster();

                scene.ID = pData.GetInt("ID");
                scene.MonsterTypeID = pData.GetInt("typeID");

                ack.m_lstMonster.Add(scene);

            }
        }
        return ack;

    }
}
