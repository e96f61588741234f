/*
 * Hides the loading screen and shows the monster list. It gives the list the remaining time from
 * the reply and the current run time as its start time.
 */
using Game.Utili;
using Game.Base;

namespace Game
{
    class MonsterLastTimeHandler : Game.Network.HandleBase
    {
        public override string GetCmd()
        {
            return ((int)PACKET_ACK.MONSTER_LAST_TIME).ToString();
        }
        public override bool Excute(Game.Network.Dispatch dispatch, Game.Network.PacketBase packet)
        {
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

            MonsterLastTimePktAck packetAck = (MonsterLastTimePktAck)packet;
            GUIMonsterList cGUIMonsterList = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMonsterList();
            cGUIMonsterList.Show();
            // The reply's left time is stored in ILeftPoint, and the run time is captured right
            // after it.
            cGUIMonsterList.ILeftPoint = packetAck.m_iLeftTime;
            cGUIMonsterList.m_nStartTime = GameGUIUtility.GameRunTime();
            
            return true;
        }
    }
}
