/*
 * Handles legion replies from the server. Each class maps a packet code from GetCmd to an Excute
 * that copies packet data into a legion panel, the Legion singleton or the role's armies, then
 * refreshes the affected view. Most refreshes wait for the panel's IsShow, while the join list is
 * always shown. Every Excute returns true.
 */
using Game.Network;
using Game.Base;

public class AckLegionGetLegionListHandle : HandleBase
{
    public AckLegionGetLegionListHandle() : base()
	{
	}

    public override string GetCmd()
	{
		return "" + (int)PACKET_ACK.LEGION_GET_LEGIOIN_JOIN_LIST;
	}

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckLegionGetLegionList pkt = packet as AckLegionGetLegionList;
        var pkg = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (pkg.IsShow())
            pkg.Hiden();

        // The join list is given the packet's list and then shown and refreshed, so it opens even
        // if it was closed.
        GUIJoinLegionLists listUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegionLists();
        listUI.LstLegionInfo = pkt.m_lstLegionInfos;
        listUI.Show();
        listUI.Refresh();
        return true;
    }
}
public class AckLegionGetRankingLegionListHandle : HandleBase
{
    public AckLegionGetRankingLegionListHandle() : base()
	{
	}

    public override string GetCmd()
	{
		return "" + (int)PACKET_ACK.LEGION_GET_LEGION_RANKING_LIST;
	}

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AckLegionGetRankingLegionList pkt = packet as AckLegionGetRankingLegionList;

        // The ranking list is reached through the legion panel's info tab. When the ranking view
        // is closed, the received list is dropped rather than stored.
        GUIRankingLegionList rankingLegionList = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegion().TagGUILegionInfo.GUIRankingLegionList;

        if (rankingLegionList.IsShow())
        {
            rankingLegionList.LstLegionInfo = pkt.m_lstLegionInfos;
            rankingLegionList.Refresh();
        }
        
        return true;
    }
}
public class CancelLegionHandle : HandleBase
{
    public CancelLegionHandle()
    {
       
    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.LEGION_QUIT;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        // Quitting only hides the legion panel, and no legion data is cleared here.
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegion().Hiden();
        return true;
    }
}

public class CancelLegionMobilizeHandle : HandleBase
{
    public CancelLegionMobilizeHandle()
    {
       
    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.LEGION_ARMY_MOBILIZE_CANCEL;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        CancelLegionMobilizePktAck pktAck = packet as CancelLegionMobilizePktAck;

        long id = pktAck.m_ArmyID;

        // GetArmy must find the packet's army in the role's battle property before its MobilizeID
        // can be reset.
        PlayerArmy army = Role.ROLE.GetBattleProperty().GetArmy(id);

        army.MobilizeID = 0;

        
        GUILegionMobilize mobilize = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegionMobilize();

        if (mobilize.IsShow())
            mobilize.Refresh();

        return true;
    }
}

public class CancelRequestMobilizeHandle : HandleBase
{
    public CancelRequestMobilizeHandle()
    {
        
    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.LEGION_MOBILIZE_CANCEL;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        CancelRequestMobilizePktAck pktAck = packet as CancelRequestMobilizePktAck;

        int cityId = pktAck.m_nCityID;
        long armyID = pktAck.m_nMobilizeID;

        return true;
    }
}
public class ChangeLegionNoticeHandle : HandleBase
{
    public ChangeLegionNoticeHandle()
    {
        
    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.LEGION_NOTICE;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        ChangeLegionNoticePktAck pktAck = packet as ChangeLegionNoticePktAck;

        string notice = pktAck.m_strLefionNotice;

        // The notice is stored even when the info tab is closed; only the redraw depends on
        // IsShow.
        Singleton<Legion>.GetInstance().Annoucment = notice;

        GUILegionInfo tagLegionInfo = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegion().TagGUILegionInfo;

        if (tagLegionInfo.IsShow())
            tagLegionInfo.Refresh();

        return true;
    }
}

public class ChangerLegionLeadPktAckHandle : HandleBase
{
    public ChangerLegionLeadPktAckHandle()
    {
       
    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_ACK.LEGION_CHANGE_LEADER;
    }

    //转让军团长后服务器广播该消息
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        ChangerLegionLeadPktAck pktAck = packet as ChangerLegionLeadPktAck;

        GUILegionMember memberUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILegion().TagGUILegionMember;

        // ChangeLegionLeader runs on the member tab whether or not it is showing; only Refresh
        // waits for IsShow.
        memberUI.ChangeLegionLeader(pktAck.m_nRoleID);

        if(memberUI.IsShow())
            memberUI.Refresh();
        return true;
    }
}
