/*
 * Runs when the server reports that the deployed army counts changed. It updates the army counts
 * on the monster map and shows a message asking the player to confirm the deployment again.
 */
using Game.Base;

namespace Game
{
    class MonsterArmyChangeAckHandle : Game.Network.HandleBase
    {
        public override string GetCmd()
        {
            return ((int)PACKET_ACK.MONSTER_ARMY_CHANGE_ACK).ToString();
        }
        public override bool Excute(Game.Network.Dispatch dispatch, Game.Network.PacketBase packet)
        {
            MonsterArmyChangePktAck packetAck = (MonsterArmyChangePktAck)packet;
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMonsterMap().SetArmyListNum(packetAck.m_vecArmyNum);
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes("您部署的军队数量已改变，请再次确认");
            return true;
        }
    }
}
