/*
 * Applies the sneak attack state to the sneak attack field screen, only while it is visible. It
 * sets the army count, fight point and protection time, with the current run time as start, then
 * the country states and sneak counts. If the reply has targets, it lists them, calls ShowTag(2)
 * and refreshes the sneak attack view.
 */
using Game.Network;
using Game.Base;
using Game.Utili;

internal class GetCountryStateHandle : Game.Network.HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.SNEAK_ATTACK_COUNTRY_STATE).ToString();
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        GetCountryState packetAck = (GetCountryState)packet;

        GUISneakAttackField gui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUISneakAttackField();
        if (gui.IsShow())
        {
            gui.ArmyDeployNum = packetAck.m_iDeployArmyNum;
            gui.IFightPoint = packetAck.m_iFightPoint;
            gui.LProtectTime = packetAck.m_lProtectTime;
            gui.FStartTime = GameGUIUtility.GameRunTime();

            gui.SetCountryState(packetAck.m_lstCountry, packetAck.m_lstCountryCityNum);
            // Country buttons are refreshed right after SetCountryState so they show the new
            // states.
            gui.m_cGUISneakAttack.RefreshAllCountryBtn();

            gui.ISneakNum = packetAck.m_iSneakNum;
            gui.IMaxSneakNum = packetAck.m_iMaxSneakNum;
            gui.RefreshTimeAndNum();
        }
        
        // With an empty target list, the previous targets stay on screen and the tab is not
        // changed.
        if (packetAck.m_lstAttackFields.Count > 0 && gui.IsShow())
        {
            gui.SetCountryRolsFields(packetAck.m_lstAttackFields);
            
            gui.ShowTag(2);

            gui.m_cGUISneakAttack.Refresh();
        }

        return true;
    }
}
