/*
 * Rebuilds the five army slots from a refresh reply with the same ID matching as the enter-battle
 * factory, but reads no scene, timer or monster data.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckRobMonsterRefreshArmyFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.ROB_MONSTER_REFRESH_ARMY;
    }

    public override PacketBase Create(SFSObject data)
    {
        AckRobMonsterRefreshArmy ack = new AckRobMonsterRefreshArmy();

        ISFSArray pS = data.GetSFSArray("armyList");
        // The array is created even when armyList is absent, so consumers get five null slots
        // rather than a null array.
        ack.m_lstPlayerArmys = new DeployPlayerArmyInfo[5];
        long[] longs = null;
        longs = data.GetLongArray("armyIDs");
        if (pS != null)
        {
            // The outer loop walks armyIDs, so slot i is tied to the i-th ID, and the inner loop
            // scans all of armyList for it. Example: armyIDs [5, 8, 2] with armyList holding only
            // 2 and 5 fills slot 0 with army 5, leaves slot 1 null and fills slot 2 with army 2.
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

        return ack;
    }
}
