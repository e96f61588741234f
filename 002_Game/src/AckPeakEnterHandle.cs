/*
 * Fills the peak screen from the server's enter reply and then switches to the peak scene. After
 * closing the loading overlay, it copies the attack timer, player and open lists, auto-supply
 * flag, events, the local role's record and rewards, and the level resources, whatever the
 * screen's visibility.
 */
using UnityEngine;
using Game.Network;
using Game.Base;
using Game.Utili;

class AckPeakEnterHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.PEAK_ENTER;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckPeakEnter pkt = (AckPeakEnter)packet;

        GUILoading gloading = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
        if (gloading.IsShow())
        {
            gloading.Hiden();
        }

        GUIPeak gui = GameManager.GetInstance().GetGUIMgr().GetGUIPeak();

        gui.LAttTime = pkt.m_lAttTime;
        // The attack time is stored together with the run time at which it arrived.
        gui.FAttTimeStart = GameGUIUtility.GameRunTime();

        gui.LstPlayers = pkt.m_lstPlayers;
        gui.LstOpen = pkt.m_lstOpen;

        gui.BAutoSupple = pkt.m_bAutoSupple;

        gui.LstEvents = pkt.m_lstEvents;

        //self的参数
        gui.StrRoleEvent = pkt.m_strRecord;
        gui.LstRewardID = pkt.m_lstReward;
        gui.LstRewardNum = pkt.m_lstRewardNum;
        gui.LstRewardTime = pkt.m_lstRewardTime;
        gui.LstRewardLeftTime = pkt.m_lstRewardLeftTime;

        gui.LstPeakLevelResources = pkt.m_lstPeakLevelResources;

        if (gui.LstRewardLeftTime != null)
        {
            gui.LstRewardStartTime = new float[gui.LstRewardLeftTime.Length];
            for (int i = 0; i < gui.LstRewardStartTime.Length; ++i)
            {
                gui.LstRewardStartTime[i] = GameGUIUtility.GameRunTime();
            }
        }

        if (pkt.m_iIndex < 0)
        {
            // 进来就设置当前选择默认为-1
            gui.ICurPlayerLevel = -1;
            gui.ICurPlayerLevelIndex = -1;
        }
        else
        {
            // A non-negative index must lie inside m_lstPlayers, and that player's level and table
            // ID become the selection.
            gui.ICurPlayerLevel = pkt.m_lstPlayers[pkt.m_iIndex].level;
            gui.ICurPlayerLevelIndex = pkt.m_lstPlayers[pkt.m_iIndex].tableID;
        }

        // The scene change comes last, after every screen field is filled.
        GameManager.GetInstance().GetSceneMgr().ChangePeakScene();

        return true;
    }
} // class AckPeakEnterHandle
