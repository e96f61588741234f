/*
 * Contains the legion reply handlers. Each handler casts the packet to its ack type and copies the
 * data into the shared Legion singleton, the role's base property or one of the legion panels.
 * Most handlers then refresh a panel only if it is already shown, so hidden panels keep the new
 * data until they are next drawn. The legion info and create replies are the ones that open the
 * main legion window.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Base;
using Game.Network;
public class GetLegionInfoHandle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.LEGION_GET_INFO).ToString();
    }
    /// <summary>
    /// Overwrites the legion fields and the role's legion ID and office position from the reply.
    /// The legion window is shown and refreshed only when it is not already open, so a reply that
    /// arrives while the window is open updates the data without redrawing.
    /// </summary>
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        GetLegionInfoPktAck pktAck = (GetLegionInfoPktAck)packet;
        Legion legion = Singleton<Legion>.GetInstance();
        legion.Name = pktAck.m_strLegionName;
        legion.LeaderName = pktAck.m_strLeaderName;
        legion.ID = pktAck.m_nLegionID;
        legion.Level = pktAck.m_nLevel;
        legion.Annoucment = pktAck.m_strAnncounment;
        legion.CurrentMemberNum = pktAck.m_nCurrentMemberCount;
        legion.LstLegionMobilizes = pktAck.m_lstMobilize;
        legion.BattleValue = pktAck.m_iServerValue;
        Role.ROLE.GetBaseProperty().LegionID = pktAck.m_nLegionID;
        Role.ROLE.GetBaseProperty().LegionOfficePosition = pktAck.m_nPositionOffice; 
        GUILoading gui_loading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (gui_loading.IsShow())
        {
            gui_loading.Hiden();
        }
        GUILegion gui_legion = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegion();
        if (!gui_legion.IsShow())
        {              
            gui_legion.Show();
            gui_legion.Refresh();
        }
        return true;
    }
}
public class GetLegionMemberHandle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.LEGION_GET_MEMBER).ToString();
    }
    /// <summary>
    /// Builds a fresh LegionRole list from the member entries and replaces the member panel's list.
    /// The refresh depends on the main legion window being shown, not on the member panel itself.
    /// </summary>
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        GetLegionMembersPktAck pktAck = (GetLegionMembersPktAck)packet;

        List<LegionRole> lstLegionRole = new List<LegionRole>();

        for (int i = 0; i < pktAck.m_listMembers.Count; ++i)
        {
            LegionRole legionRole = new LegionRole();
            legionRole.m_lID = pktAck.m_listMembers[i].m_nRoleID;
            legionRole.m_iLevel = pktAck.m_listMembers[i].m_nLevel;
            legionRole.m_strName = pktAck.m_listMembers[i].m_strRoleName;
            legionRole.m_iPositionOffice = pktAck.m_listMembers[i].m_nPosOffice;
            legionRole.m_iServerValue = pktAck.m_listMembers[i].m_iServerValue;
            lstLegionRole.Add(legionRole);
        }
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegion().TagGUILegionMember.LstLegionRole = lstLegionRole;

        GUILegion gui_legion = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegion();
        if (gui_legion.IsShow())
        {
            gui_legion.Refresh();
        }
        return true;
    }
}
public class RequestJionLegionHandle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.LEGION_REQUEST_JOIN).ToString();
    }
    /// <summary>
    /// Records the join state for the given legion ID in the list window even when that window is
    /// hidden, so the state is there when it is next drawn.
    /// </summary>
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        RequestJionLegionPktAck pktAck = (RequestJionLegionPktAck)packet;

        GUIJoinLegionLists gui_legionlists = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegionLists();
        gui_legionlists.SetLegionJoinState(pktAck.m_nLegionID, pktAck.m_bIsJoin);

        if (gui_legionlists.IsShow())
        {
            gui_legionlists.Refresh();
        }
        return true;
    }
}
public class LegionNeedCreateHandle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.LEGION_NEED_CREATE).ToString();
    }
    /// <summary>
    /// Only opens the create-legion dialog; no legion or role data changes.
    /// </summary>
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        GUILoading gui_loading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (gui_loading.IsShow())
        {
            gui_loading.Hiden();
        }

        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUICreateLegion().Show();

        return true;
    }
}
public class CreateLegionHandle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.LEGION_CREATE).ToString();
    }
    /// <summary>
    /// Fills the Legion locally instead of from a full info reply. The leader is the role's own
    /// name, the announcement is a placeholder prompt and the member count is 1. The creator's
    /// office position is set to 2, the field that GetLegionInfoHandle fills from
    /// m_nPositionOffice.
    /// </summary>
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        CreateLegionPktAck pktAck = (CreateLegionPktAck)packet;
        Legion legion = Singleton<Legion>.GetInstance();
        legion.Name = pktAck.m_strLegionName;
        legion.Level = pktAck.m_nLevel;
        legion.LeaderName = Role.ROLE.GetBaseProperty().RoleName;
        legion.ID = pktAck.m_nLegionID;
        legion.Annoucment = "请输入公告!";
        legion.CurrentMemberNum = 1;
        Role.ROLE.GetBaseProperty().LegionID = pktAck.m_nLegionID;
        Role.ROLE.GetBaseProperty().LegionOfficePosition = 2;

        // The create dialog and loading overlay are hidden before the legion window is shown and
        // refreshed.
        GUICreateLegion gui_createlegion = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUICreateLegion();
        if (gui_createlegion.IsShow())
        {
            gui_createlegion.Hiden();
        }
        
        GUILoading gui_loading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (gui_loading.IsShow())
        {
            gui_loading.Hiden();
        }
        GUILegion gui_legion = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegion();
        gui_legion.Show();
        gui_legion.Refresh();
        return true;
    }
}
public class DissolutionLegionHandle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.LEGION_DISSOLUTION).ToString();
    }
    /// <summary>
    /// Hides the legion window and empties the mobilize list. The legion's other fields and the
    /// role's LegionID are left as they were.
    /// </summary>
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        GUILegion gui_legion = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegion();
        gui_legion.Hiden();
        Singleton<Legion>.GetInstance().LstLegionMobilizes.Clear();
        return true;
    }
}
public class GetRequestListHandle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.LEGION_GET_REQUEST_LIST).ToString();
    }
    /// <summary>
    /// The loading overlay is hidden whenever it is shown, before the request list reaches the
    /// manager panel. The panel is refreshed only if it is visible.
    /// </summary>
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        GetRequestListPktAck pktAck = (GetRequestListPktAck)packet;
        GUILoading gui_loading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (gui_loading.IsShow())
        {
            gui_loading.Hiden();
        }
        GUILegionManager gui_manager = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegion().TagGUILegionManager;
        gui_manager.LstLegionRoles = pktAck.m_listRequests;

        if (gui_manager.IsShow())
        {
            gui_manager.Refresh();
        }     
        return true;
    }
}
public class RemoveLegionMemberHandle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.LEGION_DELETE_MEMBER).ToString();
    }
    /// <summary>
    /// Removes the member with the given role ID from the member panel's list, then redraws the
    /// panel only if it is shown.
    /// </summary>
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
  
        RemoveLegionMemberPktAck pktAck = (RemoveLegionMemberPktAck)packet;
        long role_id = pktAck.m_nRoleID;
        
        GUILegionMember gui_leighonmember = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegion().TagGUILegionMember;
        gui_leighonmember.RemoveLegionRole(role_id);
        if (gui_leighonmember.IsShow())
        {
            gui_leighonmember.Refresh();
        }
        return true;
    }
}
public class DeleteLegionRequestHandle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.LEGION_MANAGER_ROLE_CHANGE).ToString();
    }
    /// <summary>
    /// Registered for LEGION_MANAGER_ROLE_CHANGE; it removes the role from the manager panel's
    /// request list and always refreshes, even when the panel is hidden.
    /// </summary>
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {

        DeleteLeionRequestPktAck pktAck = (DeleteLeionRequestPktAck)packet;
        long role_id = pktAck.m_nRoleID;

        GUILegionManager gui_manager = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegion().TagGUILegionManager;
        gui_manager.RemoveLegionRole(role_id);
        gui_manager.Refresh();
        return true;
    }
}
public class UpLegionMemberPosHandle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.LEGION_MEMBER_POS_UP).ToString();
    }
    /// <summary>
    /// Promotion and demotion, in the next handler, share the same body and store the position
    /// value sent by the server instead of adding or subtracting a step.
    /// </summary>
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {

        UpLegionMemberPosPktAck pktAck = (UpLegionMemberPosPktAck)packet;
        long role_id = pktAck.m_nRoleID;
        int position = pktAck.m_nPositionOffice;  

        GUILegionMember gui_legionmember = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegion().TagGUILegionMember;
        gui_legionmember.SetLegionRoleOfficePosition(role_id, position);

        if (gui_legionmember.IsShow())
        {
            gui_legionmember.Refresh();
        }
        return true;
    }
}
public class DownLegionMemberPosHancle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.LEGION_MEMBER_POS_DOWN).ToString();
    }
    /// <summary>
    /// Same steps as UpLegionMemberPosHandle, but registered for LEGION_MEMBER_POS_DOWN.
    /// </summary>
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        DownLegionMemberPosPktAck pktAck = (DownLegionMemberPosPktAck)packet;
        long role_id = pktAck.m_nRoleID;
        int position = pktAck.m_nPositionOffice;

        GUILegionMember gui_legionmember = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegion().TagGUILegionMember;
        gui_legionmember.SetLegionRoleOfficePosition(role_id, position);

        if (gui_legionmember.IsShow())
        {
            gui_legionmember.Refresh();
        }
        return true;
    }
}
public class GetLegionMobilizeHandle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.LEGION_MOBILIZE_LIST).ToString();
    }
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        GetLegionMobilizePktAck pktAck = (GetLegionMobilizePktAck)packet;
        // The mobilize list is cleared and rebuilt from the reply, so entries missing from the
        // reply disappear.
        Singleton<Legion>.GetInstance().LstLegionMobilizes.Clear();

        int ncount = pktAck.m_listMobilize.Count;
        for (int i = 0; i < ncount; ++i)
        {
            int cityID = pktAck.m_listMobilize[i].m_nCityID;
            int lefttimes = pktAck.m_listMobilize[i].m_nLeftTime;
            long mobilizeID = pktAck.m_listMobilize[i].m_nMobilizeID;
            int jionArmyCounts = pktAck.m_listMobilize[i].m_nJionArmyCount;
            LegionMobilize legionMobilize = new LegionMobilize();
            legionMobilize.m_nCityID = cityID;
            legionMobilize.m_nLefTime = lefttimes;
            legionMobilize.m_nMobilizeID = mobilizeID;
            legionMobilize.m_nJionArmyCount = jionArmyCounts;
            Singleton<Legion>.GetInstance().LstLegionMobilizes.Add(legionMobilize);
        }


        GUILegionMobilize gui_legionmobilize = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegionMobilize();
        if (gui_legionmobilize.IsShow())
        {
            gui_legionmobilize.Refresh();
        }

        // An empty reply also removes the legion-mobilize notification, but only while the
        // notification bar is shown.
        if (ncount == 0)
        {
            GUINotification notification = Singleton<GameManager>.GetInstance().GetGUIMgr().GetNotification();
            if (notification.IsShow())
            {
                notification.RemoveNotification(NotiFictionType.NOTIFICATION_TYPE_LEGION_MOBILIZE);
                notification.Refresh();
            }
        }
        return true;
    }
}
public class JionLegionMobilizeHandle : HandleBase
{
    public override string GetCmd()
    {
        return ((int)PACKET_ACK.LEGION_JOIN_MOBILIZE).ToString();
    }
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        JionLegionMobilizePktAck pktAck = (JionLegionMobilizePktAck)packet;

        long legionMobilizeID = pktAck.mobilizeID;
        long armyID = pktAck.m_nAtmyID;
        
        // Tags the army with the given ID with the mobilize ID it joined; the army is looked up on
        // the role's battle property.
        Role.ROLE.GetBattleProperty().GetArmy(armyID).MobilizeID = legionMobilizeID;

        GUILegionMobilize gui_legionmobilize = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegionMobilize();
        if (gui_legionmobilize.IsShow())
        {
            gui_legionmobilize.Refresh();
        }
        return true;
    }

}
