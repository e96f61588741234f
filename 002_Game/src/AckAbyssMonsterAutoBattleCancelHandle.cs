/*
 * Handles the reply to cancelling auto attack. It hides the loading screen and, for a nonzero
 * error code, shows the matching text from the string table. It then hides the quit-auto-attack
 * panel whether or not there was an error.
 */
using Game.Network;
using Game.Base;

/// <summary>
/// 取消自动进攻返回
/// </summary>
internal class AckAbyssMonsterAutoBattleCancelHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.ABYSS_MONSTER_AUTO_BATTLE_CANCEL).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckAbyssMonsterAutoBattleCancel packetAck = (AckAbyssMonsterAutoBattleCancel)packet;
        GUILoading cGUILoading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (cGUILoading.IsShow())
        {
            cGUILoading.Hiden();
        }

        // Zero means success; any other code is used directly as the string table key.
        if (packetAck.m_errCode != 0)
        {
            string str = Singleton<StringTableManager>.GetInstance().GetString(packetAck.m_errCode);
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes(str);
        }

        // The panel is closed even after an error, so a failed cancel still leaves it hidden.
        GUIQuitAutoAttack cGUIQuitAutoAttack = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIQuitAutoAttack();
        if (cGUIQuitAutoAttack.IsShow())
        {
            cGUIQuitAutoAttack.Hiden();
        }

        return true;
    }
}
