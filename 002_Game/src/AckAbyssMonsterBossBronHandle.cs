/*
 * Reacts to the abyss boss-born packet by setting the BBossBron flag on the abyss map panel; the
 * packet's own fields are not read, and nothing is shown or refreshed here.
 */
using Game.Network;
using Game.Base;

    internal class AckAbyssMonsterBossBronHandle : HandleBase
    {
        public AckAbyssMonsterBossBronHandle()
            : base()
        {

        }

        public override string GetCmd()
        {
            return "" + (int)PACKET_ACK.ABYSS_MONSTER_BOSS_BORN;
        }

        public override bool Excute(Dispatch dispatch, PacketBase packet)
        {
            AckAbyssMonsterBossBron pktAck = packet as AckAbyssMonsterBossBron;
            GUIAbyssMap map = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssMap();
            map.BBossBron = true;
            return true;
        }
    }
