/*
 * Handles command 702 by loading the battle-select panel with the countdown, end time, scene,
 * player armies and monsters from the packet, showing it, and closing the loading panel.
 */
using Game.Base;
using Game.Network;
using Game.Utili;

class AckRobMonsterEnterBattleHandle : HandleBase
{
    

    public  AckRobMonsterEnterBattleHandle()
    {
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckRobMonsterEnterBattle ack = (AckRobMonsterEnterBattle)packet;
        GUIRobMonsterBattleSelect gui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRobMonsterBattleSelect();
        // The current run time is stamped in the same step as the left times below.
        gui.FLeftTimeStartTime = GameGUIUtility.GameRunTime();
        gui.LLeftTime = ack.m_lLeftTime;
        gui.LMaxLeftTime = ack.m_lMaxLeftTime;
        gui.LEndtime = ack.m_lEndTime;
        gui.ISceneID = ack.m_iSceneID;
        gui.LstPlayerArmys = ack.m_lstPlayerArmys;
        gui.LstMonster = ack.m_lstMonster;
        // This runs after LstMonster is replaced and before Show.
        gui.ResetMonsterPos();
        gui.Show();
        GUILoading loading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (loading.IsShow())
        {
            loading.Hiden();
        }
        return true;
    }

    public override string GetCmd()
    {
        return "" + ((702));
    }
}
