/*
 * Opens the abyss battle-scene deploy screen when the server confirms entry to a scene. Excute
 * hides any loading screen and passes the packet's scene ID and army list. It takes the deploy
 * slots from GameGlobal.Abyss_Deploy_Armys rather than from the packet, then shows and refreshes
 * the screen and runs the guide check.
 */
using System;
using Game.Network;
using Game.Base;

    internal class AckAbyssMonsterEnterSceneHandle : HandleBase
    {
        public AckAbyssMonsterEnterSceneHandle()
            : base()
        {

        }

        public override string GetCmd()
        {
            return "" + (int)PACKET_ACK.ABYSS_MONSTER_ENTER_SCENE;
        }

        public override bool Excute(Dispatch dispatch, PacketBase packet)
        {
            AckAbyssMonsterEnterScene pktAck = packet as AckAbyssMonsterEnterScene;

            var pkg = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
            if (pkg.IsShow())
                pkg.Hiden();

            GUIAbyssBattleSceneDeploy deploy = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssBattleSceneDeploy();
            
            deploy.ISceneID = pktAck.m_iSceneID;
             
            deploy.SetPlayerArmysInfo(pktAck.m_lstArmy);
            
            // CopyTo throws if the global array holds more than five entries; fewer entries leave
            // the trailing slots at 0.
            long[] armys = new long[5];
            GameGlobal.Abyss_Deploy_Armys.CopyTo(armys, 0);
            deploy.SetPlayerArmyDeploy(armys);

            deploy.Show();
            deploy.Refresh();
            deploy.CheckGuide();
            return true;
        }
    }
