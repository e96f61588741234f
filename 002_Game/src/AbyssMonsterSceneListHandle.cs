/*
 * Handles the abyss scene list reply. It stores the scene entries on the abyss list screen and the
 * current and maximum counts in GameGlobal. It then switches to the abyss list scene and hides the
 * loading screen if it is visible.
 */
using Game.Network;
using Game.Base;

internal class AbyssMonsterSceneListHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.ABYSS_MONSTER_SCENE_LIST).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AbyssMonsterSceneList packetAck = (AbyssMonsterSceneList)packet;
        GUIAbyssList cGUIAbyssList = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssList();
        // The list data and counts are stored before the scene change, so they are already in
        // place when ChangeAbyssMonsterListScene runs.
        cGUIAbyssList.LstSceneDat = packetAck.m_stDats;

        GameGlobal.ABYSS_CUR_COUNT = packetAck.m_iCount;
        GameGlobal.ABYSS_MAX_COUNT = packetAck.m_iMaxCount;

        Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeAbyssMonsterListScene();

        GUILoading cGUILoading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (cGUILoading.IsShow())
        {
            cGUILoading.Hiden();
        }


        return true;
    }
}
