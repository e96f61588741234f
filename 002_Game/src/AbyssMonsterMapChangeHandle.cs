using Game.Network;
using Game.Base;

/// <summary>
/// A map item was used: removes it and sets its tile to type 0, but only while the map is shown
/// and the server reports no error.
/// </summary>
internal class AbyssMonsterMapChangeHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.ABYSS_MONSTER_MAP_CHANGE).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AbyssMonsterMapChange packetAck = (AbyssMonsterMapChange)packet;

        GUIAbyssMap cGUIAbyssMap = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssMap();
        if (cGUIAbyssMap.IsShow() && !packetAck.m_bError)
        {
            cGUIAbyssMap.RemoveItem(packetAck.m_iItemID);
            cGUIAbyssMap.SetMapTileType(packetAck.m_iMapPos, 0);
        }

        return true;
    }
}
