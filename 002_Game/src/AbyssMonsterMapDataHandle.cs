/*
 * Handles the abyss map data reply. It closes the abyss list if it is open, loads the new map into
 * the abyss map screen, shows that screen, and then hides the loading screen. NewMap runs after
 * the map ID is assigned, and before the remaining monster count is set and Show is called.
 */
using Game.Network;
using Game.Base;

internal class AbyssMonsterMapDataHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.ABYSS_MONSTER_MAP_DATA).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AbyssMonsterMapData packetAck = (AbyssMonsterMapData)packet;

        GUIAbyssList cGUIAbyssList = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssList();
        if (cGUIAbyssList.IsShow())
        {
            cGUIAbyssList.Hiden();
        }

        GUIAbyssMap cGUIAbyssMap = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssMap();
        cGUIAbyssMap.IMapID = packetAck.m_iMapID;
        cGUIAbyssMap.NewMap();
        cGUIAbyssMap.ILeftMonsterNum = packetAck.m_iMonsterLeft;
        cGUIAbyssMap.Show();

        GUILoading cGUILoading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (cGUILoading.IsShow())
        {
            cGUILoading.Hiden();
        }

        return true;
    }
}
