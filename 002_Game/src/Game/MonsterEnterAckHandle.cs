/*
 * Enters a monster map. It hides the monster list and copies the remaining points, map ID,
 * position, map table ID, monster type ID and reset count from the reply onto the monster map
 * screen. It records the current run time as the screen's start time and shows it. Finally it
 * hides the army list and loading screens.
 */
using Game.Utili;
using Game.Base;

namespace Game
{
    class MonsterEnterAckHandle : Game.Network.HandleBase
    {
        public override string GetCmd()
        {
            return ((int)PACKET_ACK.MONSTER_ENTER_ACK).ToString();
        }
        public override bool Excute(Game.Network.Dispatch dispatch, Game.Network.PacketBase packet)
        {
            MonsterEnterPktAck packetAck = (MonsterEnterPktAck)packet;

            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMonsterList().Hiden();

            GUIMonsterMap cGUIMonsterMap = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMonsterMap();
            cGUIMonsterMap.m_iLeftPoint = packetAck.m_iLeftPoint;
            cGUIMonsterMap.m_lMapID = packetAck.m_lID;
            cGUIMonsterMap.m_lPos = packetAck.m_lPos;
            cGUIMonsterMap.m_iMapTableID = packetAck.m_iMapTypeID;
            cGUIMonsterMap.m_iMonsterTypeID = packetAck.m_iTableID;
            // The reply's reset count is stored in m_iRate.
            cGUIMonsterMap.m_iRate = packetAck.m_iresetTimes;
            // The start time is the game run time at the moment this reply is handled.
            cGUIMonsterMap.m_fStartTime = GameGUIUtility.GameRunTime();
            cGUIMonsterMap.Show();

            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMonsterArmyList().Hiden();

            GUILoading cGUILoading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
            if (cGUILoading.IsShow())
            {
                cGUILoading.Hiden();
            }
            return true;
        }
    }
}
