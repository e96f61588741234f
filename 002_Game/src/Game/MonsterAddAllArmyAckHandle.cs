/*
 * Applies new army counts after all armies are added. Each step runs only when its screen is
 * shown: the monster army list updates its deployed army counts, and the monster map updates its
 * army list and counts. The loading screen is hidden last.
 */
using Game.Base;

namespace Game
{
    class MonsterAddAllArmyAckHandle : Game.Network.HandleBase
    {
        public override string GetCmd()
        {
            return ((int)PACKET_ACK.MONSTER_ADD_ALLARMY_ACK).ToString();
        }
        public override bool Excute(Game.Network.Dispatch dispatch, Game.Network.PacketBase packet)
        {
            MonsterAddAllArmyPktAck packetAck = (MonsterAddAllArmyPktAck)packet;

            GUIMonsterArmyList cGUIMonsterArmyList = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMonsterArmyList();
            if (cGUIMonsterArmyList.IsShow())
            {
                // Army IDs and counts arrive as two parallel vectors, matched by index.
                cGUIMonsterArmyList.UpdateDeArmyNum(packetAck.m_vecArmyID, packetAck.m_vecArmyNum);
            }

            // This block and the next both take the screen from GetGUIMonsterMap; UpdateArmyList
            // runs first, then SetArmyListNum.
            GUIMonsterMap cGUIMonsterMapList = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMonsterMap();
            if (cGUIMonsterMapList.IsShow())
            {
                cGUIMonsterMapList.UpdateArmyList();
            }

            GUIMonsterMap cGUIMonsterMap = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMonsterMap();
            if (cGUIMonsterMap.IsShow())
            {
                cGUIMonsterMap.SetArmyListNum(packetAck.m_vecArmyNum);
            }

            GUILoading cGUILoading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
            if (cGUILoading.IsShow())
            {
                cGUILoading.Hiden();
            }
            return true;
        }
    }
}
