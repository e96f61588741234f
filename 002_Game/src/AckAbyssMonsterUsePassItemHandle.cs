/*
 * Handles the pass-item reply for an abyss map. Excute hides the map, shows the loading screen,
 * advances the abyss list's map index, asks the server for a fresh scene list, and shows a message
 * with the experience from m_lExp. The loading screen shown here is not hidden in this handler.
 */
using Game.Network;
using Game.Base;

    internal class AckAbyssMonsterUsePassItemHandle : HandleBase
    {
        public AckAbyssMonsterUsePassItemHandle()
            : base()
        {

        }

        public override string GetCmd()
        {
            return "" + (int)PACKET_ACK.ABYSS_MONSTER_USE_PASS_ITEM;
        }

        public override bool Excute(Dispatch dispatch, PacketBase packet)
        {
            AckAbyssMonsterUsePassItem pktack = packet as AckAbyssMonsterUsePassItem;
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssMap().Hiden();
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssList().AddMapIndex();
            Singleton<SendAgent>.GetInstance().ReqAbyssMonsterSceneList();
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes(string.Format("恭喜你完美通关，获得经验{0}以及各种道具", pktack.m_lExp));
            return true;
        }
    }
