/*
 * Handles command 708 by replacing the battle-select panel's army list. The list is stored even
 * while the panel is hidden, but RefreshArmy redraws it only when the panel is shown.
 */
using Game.Base;
using Game.Network;

class AckRobMonsterRefreshArmyHandle : HandleBase
{
    

    public  AckRobMonsterRefreshArmyHandle()
    {
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckRobMonsterRefreshArmy ack = (AckRobMonsterRefreshArmy)packet;
        GUIRobMonsterBattleSelect gui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRobMonsterBattleSelect();
        gui.LstPlayerArmys = ack.m_lstPlayerArmys;
        if (gui.IsShow())
        {
            gui.RefreshArmy();
        }
        return true;
    }

    public override string GetCmd()
    {
        return "" + ((708));
    }
}
