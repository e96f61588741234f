/*
 * Handles command 707 by updating the battle-select panel's countdown, end time and monster list
 * and redrawing the monsters, but only while the panel is shown.
 */
using Game.Base;
using Game.Network;
using Game.Utili;

class AckRobMonsterRefreshMonsterHandle : HandleBase
{
    

    public  AckRobMonsterRefreshMonsterHandle()
    {
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckRobMonsterRefreshMonster ack = (AckRobMonsterRefreshMonster)packet;
        GUIRobMonsterBattleSelect gui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRobMonsterBattleSelect();
        if (gui.IsShow())
        {
            gui.FLeftTimeStartTime = GameGUIUtility.GameRunTime();
            // Unlike the enter-battle handler, this one leaves LMaxLeftTime unchanged.
            gui.LLeftTime = ack.m_lLeftTime;
            gui.LEndtime = ack.m_lEndTime;
            gui.LstMonster = ack.m_lstMonster;
            gui.RefreshMonster();
        }
        return true;
    }

    public override string GetCmd()
    {
        return "" + ((707));
    }
}
