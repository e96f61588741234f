/*
 * Opens the monster army list with the player's armies from the reply and preselects the armies
 * already deployed on the monster map, using five slots. A slot keeps its ID only if that army is
 * still in the reply and its state is not 0, 2 or 4; otherwise the slot becomes 0. The list is
 * shown and cleared before any data is set, and the loading screen is hidden last.
 */
using Game.Utili;
using Game.Base;

namespace Game
{
    class MonsterArmyAckHandle : Game.Network.HandleBase
    {
        public override string GetCmd()
        {
            return ((int)PACKET_ACK.MONSTER_ARMY_ACK).ToString();
        }
        public override bool Excute(Game.Network.Dispatch dispatch, Game.Network.PacketBase packet)
        {
            MonsterArmyPktAck packetAck = (MonsterArmyPktAck)packet;

            GUIMonsterArmyList cGUIMonsterArmyList = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMonsterArmyList();
            GUIMonsterMap cGUIMonsterMap = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMonsterMap();

            cGUIMonsterArmyList.Show();
            cGUIMonsterArmyList.Clear();
            cGUIMonsterArmyList.SetPlayerArmyList(packetAck.m_lstArmy);
            // All five slots stay 0 when VecDeployInfo is null. VecDeployInfo must be no longer
            // than five entries, because the copy below indexes this array directly.
            long[] armyIDs = new long[5];

            if (cGUIMonsterMap.VecDeployInfo != null)
            {
                for (int i = 0; i < cGUIMonsterMap.VecDeployInfo.Length; ++i)
                {
                    if (cGUIMonsterMap.VecDeployInfo[i] != null)
                    {
                        armyIDs[i] = cGUIMonsterMap.VecDeployInfo[i].armyID;
                    }
                    else
                    {
                        armyIDs[i] = 0;
                    }
                }


                // Each slot is looked up in the reply list. A match clears the slot for states 0,
                // 2 and 4 and stops searching, and reaching the last entry without a match also
                // clears it. Example: slot ID 7 with entries 3 and 7 (state 1) keeps 7, but with
                // entries 3 and 5 it becomes 0. An empty reply list leaves every slot unchanged.
                for (int k = 0; k < armyIDs.Length; ++k)
                {
                    // 默认选中的军队，如果不处于驻守状态，最后恢复为 0
                    for (int j = 0; j < packetAck.m_lstArmy.Count; ++j)
                    {
                        // 进行匹配，查看该军队是否为驻守状态
                        if (packetAck.m_lstArmy[j].armyID == armyIDs[k])
                        {
                            if (packetAck.m_lstArmy[j].armyState == 0 ||
                                packetAck.m_lstArmy[j].armyState == 2 ||
                                packetAck.m_lstArmy[j].armyState == 4)
                            {
                                armyIDs[k] = 0;
                            }
                            break;
                        }
                        if (j == packetAck.m_lstArmy.Count - 1)
                        {
                            armyIDs[k] = 0;
                        }
                    }
                }
            }
            
            cGUIMonsterArmyList.SetDePlayerArmyList(armyIDs);

            GUILoading cGUILoading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
            if (cGUILoading.IsShow())
            {
                cGUILoading.Hiden();
            }
            return true;
        }
    }
}
