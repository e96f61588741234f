/*
 * Handles the server reply to entering abyss auto battle: GetCmd keys the handler by the numeric
 * packet code, and Excute hides the loading screen, stores the packet's remaining count in
 * GameGlobal.ABYSS_CUR_COUNT, then opens the auto-attack panel.
 */
using Game.Network;
using Game.Base;

    internal class AckAbyssMonsterAutoBattleEnterHandle : HandleBase
    {
        public AckAbyssMonsterAutoBattleEnterHandle()
            : base()
        {

        }

        public override string GetCmd()
        {
            return "" + (int)PACKET_ACK.ABYSS_MONSTER_AUTO_BATTLE_ENTER;
        }

        public override bool Excute(Dispatch dispatch, PacketBase packet)
        {
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
            AckAbyssMonsterAutoBattleEnter pkt = packet as AckAbyssMonsterAutoBattleEnter;
            GameGlobal.ABYSS_CUR_COUNT = pkt.m_iLeftNum;
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAutoAttack().Show();
            return true;
        }
    }
