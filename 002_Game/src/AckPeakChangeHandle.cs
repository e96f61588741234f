/*
 * Applies a peak-change update to the peak screen, and only while that screen is shown. It closes
 * the loading overlay, replaces the event list, then branches on whose record changed. If the
 * packet's player is the local role, that role's selection, record text and reward lists are taken
 * over. If another player now holds the slot the local role had selected, that selection and the
 * reward lists are cleared. Either way the player entry is written and the screen redrawn.
 */
using UnityEngine;
using Game.Network;
using Game.Base;
using Game.Utili;

class AckPeakChangeHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.PEAK_CHANGE;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckPeakChange pkt = (AckPeakChange)packet;

        GUILoading gloading = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
        if (gloading.IsShow())
        {
            gloading.Hiden();
        }

        GUIPeak gui = GameManager.GetInstance().GetGUIMgr().GetGUIPeak();
        if (gui.IsShow())
        {
            gui.LstEvents = pkt.m_lstEvents;

            // The local role is recognised by name, not by an ID.
            if (pkt.m_cPlayer.name.Equals(Role.ROLE.GetBaseProperty().RoleName))
            {
                gui.ICurPlayerLevel = pkt.m_cPlayer.level;
                gui.ICurPlayerLevelIndex = pkt.m_cPlayer.tableID;

                gui.StrRoleEvent = pkt.m_strRecord;

                gui.LstRewardID = pkt.m_lstReward;
                gui.LstRewardNum = pkt.m_lstRewardNum;
                gui.LstRewardTime = pkt.m_lstRewardTime;
                gui.LstRewardLeftTime = pkt.m_lstRewardLeftTime;

                if (gui.LstRewardLeftTime != null)
                {
                    // Every reward's countdown start gets the same current run time. A null
                    // left-time list leaves the earlier start array in place.
                    gui.LstRewardStartTime = new float[gui.LstRewardLeftTime.Length];
                    for (int i = 0; i < gui.LstRewardStartTime.Length; ++i)
                    {
                        gui.LstRewardStartTime[i] = GameGUIUtility.GameRunTime();
                    }
                }
            }

            else if (pkt.m_cPlayer.level == gui.ICurPlayerLevel && pkt.m_cPlayer.tableID == gui.ICurPlayerLevelIndex)
            {
                // -1 means no current selection, the same value the enter handler uses.
                gui.ICurPlayerLevel = -1;
                gui.ICurPlayerLevelIndex = -1;

                gui.LstRewardID = null;
                gui.LstRewardNum = null;
                gui.LstRewardTime = null;
                gui.LstRewardLeftTime = null;
            }

            gui.SetPeakPlayer(pkt.m_cPlayer);
            gui.Refresh();
        }

        return true;
    }
} // class AckPeakChangeHandle
