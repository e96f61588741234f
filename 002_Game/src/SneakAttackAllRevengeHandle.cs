/*
 * Applies the full revenge list from the server. It closes the loading overlay, sets the sneak
 * notification count to the number of revenge roles and refreshes the main menu badges. It then
 * updates the sneak field screen's attempt count, timer and revenge roles, and the revenge
 * sub-screen when one exists.
 */
using UnityEngine;
using Game.Network;
using Game.Base;
using System;

class SneakAttackAllRevengeHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.SNEAK_ATTACK_ALL_REVENGES;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        GameManager.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        Notification.GetInstance().SetNotification(NotiFictionType.NOTIFICATION_TYPE_SNEAK, ((SneakAttackAllRevengePktAck)packet).m_lstRevengeRoles.Count);   //偷袭复仇

        GameManager.GetInstance().GetGUIMgr().GetGUIMainMenu().RefreshNotification();

        SneakAttackAllRevengePktAck pkt = (SneakAttackAllRevengePktAck)packet;
        GUISneakAttackField gui = GameManager.GetInstance().GetGUIMgr().GetGUISneakAttackField();

        if (gui != null)
        {
            gui.ISneakNum = pkt.m_iSneakNum;
            gui.RefreshTimeAndNum();
            pkt.m_lstRevengeRoles.Sort(PvpEnmyCompare);
            gui.RevengeRoles = pkt.m_lstRevengeRoles;

            if(gui.m_cGUIRevenge != null)
            {
                gui.m_cGUIRevenge.ISneakNum = pkt.m_iSneakNum;
                gui.m_cGUIRevenge.RefreshRole();
            }
        }

        return true;
    }

    /// <summary>
    /// Sorts newer entries first: a Time of 200 comes before 100 because b minus a is positive, and
    /// the difference is cast to int.
    /// </summary>
    private int PvpEnmyCompare(RevengeRoleDat a, RevengeRoleDat b)
    {
		return (int)(b.Time - a.Time);
    }
} // class SneakAttackAllRevengeHandle
