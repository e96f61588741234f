/*
 * Processes each auto-battle attack result. It hides the loading screen, stamps the
 * quit-auto-attack panel with the current run time, and stores the remaining monsters, soldiers
 * and attacks from the reply. The gained experience is added to the panel's total. The panel is
 * refreshed if visible, and DoExit is called when the reported attack count is 1 and no monsters
 * remain.
 */
using Game.Network;
using Game.Base;
using Game.Utili;

internal class AckAbyssMonsterAutoBattleAttackHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.ABYSS_MONSTER_AUTO_BATTLE_ATTACK).ToString();
    }
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckAbyssMonsterAutoBattleAttack packetAck = (AckAbyssMonsterAutoBattleAttack)packet;
        GUILoading cGUILoading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (cGUILoading.IsShow())
        {
            cGUILoading.Hiden();
        }

        GUIQuitAutoAttack cGUIQuitAutoAttack = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIQuitAutoAttack();
        cGUIQuitAutoAttack.ILastTime = GameGUIUtility.GameRunTime();
        cGUIQuitAutoAttack.IMonsterLeftNum = packetAck.m_iLeftMonsterNum;
        cGUIQuitAutoAttack.ISoldierNum = packetAck.m_iLeftArmyNum;
        cGUIQuitAutoAttack.IAutoAttackNum = packetAck.m_iLeftNum;
        // Experience accumulates with +=, while the other fields are overwritten on every result.
        cGUIQuitAutoAttack.IExp += packetAck.m_iExp;

        if (cGUIQuitAutoAttack.IsShow())
        {
            cGUIQuitAutoAttack.Refresh();
        }

        // Both conditions must hold. With 1 attack and 0 monsters left the panel exits; with 2
        // attacks and 0 monsters, or 1 attack and 3 monsters, it does not.
        if (cGUIQuitAutoAttack.IAutoAttackNum == 1 && cGUIQuitAutoAttack.IMonsterLeftNum == 0)
        {
            cGUIQuitAutoAttack.DoExit();
        }

        return true;
    }
}
