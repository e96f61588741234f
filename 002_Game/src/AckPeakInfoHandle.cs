/*
 * Fills the peak info window from the server's reply and opens it. After closing any loading
 * overlay, it copies the target slot's table and level IDs and the occupant's icon, name, level,
 * fight point, wait time and role count. It also copies the viewer's current level, table and
 * time, and the reward ID, count and time lists, before calling Show.
 */
using UnityEngine;
using Game.Network;
using Game.Base;

class AckPeakInfoHandle : HandleBase
{
    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.PEAK_GET_INFO;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckPeakInfo pkt = (AckPeakInfo)packet;

        GUILoading gloading = GameManager.GetInstance().GetGUIMgr().GetGUILoading();
        if (gloading.IsShow())
        {
            gloading.Hiden();
        }

        GUIPeakInfo gui = GameManager.GetInstance().GetGUIMgr().GetGUIPeakInfo();

        gui.ITableID = pkt.m_iTableID;
        gui.ILevel = pkt.m_iLevelID;
        gui.StrIcon = pkt.m_strIcon;
        gui.StrRoleName = pkt.m_strRoleName;
        gui.IRoleLevel = pkt.m_iRoleLevel;
        gui.LFightPoint = pkt.m_lFightPoint;
        gui.LWaitTime = pkt.m_lWaitTime;
        gui.IRoleNum = pkt.m_iRoleNum;

        gui.ICurLevel = pkt.m_iCurLevel;
        gui.ICurTableID = pkt.m_iCurTableID;
        gui.LCurTime = pkt.m_lCurTime;

        gui.LstRewardID = pkt.m_lstReward;
        gui.LstRewardNum = pkt.m_lstRewardNum;
        gui.LstRewardTime = pkt.m_lstRewardTime;

        gui.Show();
        
        return true;
    }
} // class AckPeakInfoHandle
