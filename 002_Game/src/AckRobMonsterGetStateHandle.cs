/*
 * Handles command 704 by copying the monster raid's left time and state into the fief map,
 * stamping the current run time and refreshing the map.
 */
using Game.Base;
using Game.Network;
using Game.Utili;

class AckRobMonsterGetStateHandle : HandleBase
{
    

    public  AckRobMonsterGetStateHandle()
    {
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckRobMonsterGetState ack = (AckRobMonsterGetState)packet;
        GUIFiefMap gui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIFiefMap();
        // If the map is hidden, the packet is dropped, so none of this state is kept for later.
        if (gui.IsShow())
        {
            gui.LRobMonsterLeftTime = ack.m_lRobMonsterLeftTime;
            gui.IRobMonsterState = ack.m_iRobMonsterState;
            gui.LRobMonsterStartTime = GameGUIUtility.GameRunTime();
            gui.Refresh();
        }
        return true;
    }

    public override string GetCmd()
    {
        return "" + ((704));
    }
}
