/*
 * Sets up the quit-auto-attack panel from the server's start-auto-battle reply. After hiding any
 * loading screen, Excute copies the monster and soldier counts and the auto-add flag onto
 * GUIQuitAutoAttack and then shows it.
 */
using Game.Network;
using Game.Base;
using Game.Utili;

    internal class AckAbyssMonsterStartAutoBattleHandle : HandleBase
    {
        public AckAbyssMonsterStartAutoBattleHandle()
            : base()
        {

        }

        public override string GetCmd()
        {
            return "" + (int)PACKET_ACK.ABYSS_MONSTER_START_AUTO_BATTLE;
        }

        public override bool Excute(Dispatch dispatch, PacketBase packet)
        {
            AckAbyssMonsterStartAutoBattle pktAck = packet as AckAbyssMonsterStartAutoBattle;
            var pkg = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
            if (pkg.IsShow())
                pkg.Hiden();
            
            GUIQuitAutoAttack quitUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIQuitAutoAttack();
            // The left and total monster counts both start at m_iMaxMonsterNum, so the panel
            // begins with the full count remaining.
            quitUI.IMonsterLeftNum = pktAck.m_iMaxMonsterNum;
            quitUI.BAutoAddSoldier = pktAck.m_bAuto;
            quitUI.IMonsterNum = pktAck.m_iMaxMonsterNum;
            quitUI.ISoldierMaxNum = pktAck.m_iMaxArmyNum;
            quitUI.ISoldierNum = pktAck.m_iLeftArmyNum;
            quitUI.ILastTime = GameGUIUtility.GameRunTime() - 3;
            quitUI.Show();
            return true;
        }
    }
