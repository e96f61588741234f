/*
 * While the sneak attack field is shown, fills it with a country's attackable fields. It sets the
 * reply's sneak count and fields, switches to tab 2, and redraws the sneak attack panel and the
 * time and count display. The loading overlay closes either way.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

class SneakAttackCountryHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.SNEAK_ATTACK_COUNTRY;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        SneakAttackCountryPktAck pkt = (SneakAttackCountryPktAck)packet;
        GUISneakAttackField gui = GameManager.GetInstance().GetGUIMgr().GetGUISneakAttackField();

        if (gui.IsShow())
        {
            gui.ISneakNum = pkt.m_iSneakNum;

            gui.SetCountryRolsFields(pkt.m_lstAttackFields);
            gui.ShowTag(2);

            gui.m_cGUISneakAttack.Refresh();

            gui.m_cGUISneakAttack.ISneakNum = pkt.m_iSneakNum;

            gui.RefreshTimeAndNum();
        }

        GUILoading gui2 = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
        if (gui2.IsShow())
        {
            gui2.Hiden();
        }

        return true;
    }
}
