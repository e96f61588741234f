/*
 * Request builders for legion membership, officer positions, naming, notices, rankings and
 * mobilization. Each constructor turns a PACKET_REQ value into the command string. GetRequire
 * reads the public fields as they are at that moment into a new SFSObject and wraps it in an
 * ExtensionRequest. Several classes send no data at all, and some pairs share a command. Both
 * CancelRequest classes use CANCEL_REQUEST but encode legionID with different types.
 * ChangeLegionNamePktReq and RenameLegionPktReq both use LEGION_RENAME with the same payload.
 */
using Game;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using Game.Network;


/*加入军团邀请请求*/
public class AddLegionAskMemberPktReq : PacketBase
{
    public long m_iRoleID;
    public AddLegionAskMemberPktReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.LEGION_ADD_JOIN_MEMBER;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        // The role goes under "roleID", the same key used by the other role-based requests in this
        // file, so only the command tells them apart.
        _data.PutLong("roleID", m_iRoleID);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

public class CancelLegionMobilizePktReq : PacketBase
{
    public long m_nArmyID;
    public CancelLegionMobilizePktReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.LEGION_CANCEL_JOIN_MOBILIZE;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();

        // The army ID is sent as a long under "armyID", the same key and type that
        // JoinMobilizePktReq uses.
        _data.PutLong("armyID", m_nArmyID);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

/*取消创建军团申请*/
public class CancelLegionPktReq : PacketBase
{
    public CancelLegionPktReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.CANCEL_LEGION;
    }

    public override ExtensionRequest GetRequire()
    {
        // The payload is empty, so the command alone identifies this request.
        ISFSObject _data = new SFSObject();

        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}
/*取消加入军团请求*/
public class CancelRequestLegion : PacketBase
{
    public int m_nLegionID;
    public CancelRequestLegion()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.CANCEL_REQUEST;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();

        // legionID is written as an int here, while CancelRequestLegionPktReq sends the same key
        // under the same command as a long, so the two classes put different value types on the
        // wire for one command.
        _data.PutInt("legionID", m_nLegionID);

        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, _data);

        return exRequire;
    }
}

public class CancelRequestLegionPktReq : PacketBase
{
    public long m_nLegionID;
    public CancelRequestLegionPktReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.CANCEL_REQUEST;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
  
        // This is the long version of the cancel request: an ID such as 3000000000 fits here but
        // is outside the int range of CancelRequestLegion.
        _data.PutLong("legionID", m_nLegionID);
        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, _data);

        return exRequire;
    }
}

/*修改军团名称*/
public class ChangeLegionNamePktReq:PacketBase
{
    public string m_strName;
    public ChangeLegionNamePktReq()
    {
        // Sets the same LEGION_RENAME command as RenameLegionPktReq, and the payload below matches
        // it too, so the two classes build identical requests.
        m_strPacketCmd =string.Empty+ (int)PACKET_REQ.LEGION_RENAME;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        
        _data.PutUtfString("name", m_strName);

        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, _data);

        return exRequire;
    }
}

/*修改军团公告*/
public class ChangeNoticePktReq:PacketBase
{
    public string m_strNotice;
    public ChangeNoticePktReq()
    {
        m_strPacketCmd =string.Empty+ (int)PACKET_REQ.LEGION_CHANGE_NOTICE;
    }
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();

        _data.PutUtfString("notice", m_strNotice);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

/*取消出征请求*/
public class CnacelRequestMobilizePktReq:PacketBase
{
    public int m_nCityID;
    public CnacelRequestMobilizePktReq()
    {
        m_strPacketCmd =string.Empty+ (int)PACKET_REQ.LEGION_CANCEL_MOBILIZE;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        // Only the city ID is sent, as an int, unlike the long army and role IDs elsewhere in this
        // file.
        _data.PutInt("cityID", m_nCityID);
        return new ExtensionRequest(m_strPacketCmd, _data);

       
    }
}

/*创建军团请求*/
public class CreateLegionPktReq : PacketBase
{
    public string m_strLegionName ;
    public CreateLegionPktReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.LEGION_CREATE;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();

        // The name uses the same "name" key as the rename requests, but it is sent under the
        // create command.
        _data.PutUtfString("name", m_strLegionName);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

/*解散军团请求*/
public class DissolutionLegionPktReq : PacketBase
{
    public long m_nLegionID;
    public DissolutionLegionPktReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.LEGION_DISSOLUTION;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        
        // legionID is a long here, unlike the int in CancelRequestLegion.
        _data.PutLong("legionID", m_nLegionID);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

/*军团席位降级*/
public class DownLegionMemberPositionPktReq:PacketBase
{
    public long m_iRoleID;
    public DownLegionMemberPositionPktReq()
    {
        // Only the role ID is sent, with no position value, so the command alone decides whether
        // the position moves down or up.
        m_strPacketCmd =string.Empty+ (int)PACKET_REQ.LEGION_MEMBER_POSITION_OFFICE_DOWN;
    }
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        
        _data.PutLong("roleID", m_iRoleID);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

/*已经申请加入军团列表*/
public class GetJoinLegionListPktReq:PacketBase
{
    public GetJoinLegionListPktReq()
    {
        m_strPacketCmd =string.Empty+ (int)PACKET_REQ.LEGION_GET_JOIN_LEGION_LIST;
    }

    public override ExtensionRequest GetRequire()
    {
        // The list requests that follow carry no payload; only their commands differ.
        ISFSObject _data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

/*军团邀请列表*/
public class GetLegionAskMemberPktReq:PacketBase
{
    public GetLegionAskMemberPktReq()
    {
        m_strPacketCmd =string.Empty+ (int)PACKET_REQ.LEGION_JOIN_MEMBER_LIST;
    }
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, _data);
       
        return exRequire;
    }
}

/*军团成员列表*/
public class GetLegionMemberPktReq:PacketBase
{
    public GetLegionMemberPktReq()
    {
        m_strPacketCmd =string.Empty+ (int)PACKET_REQ.LEGION_GET_MEMBERS;
    }
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

/*军团出征军队请求*/
public class GetLegionMobilizePktReq:PacketBase
{
    public GetLegionMobilizePktReq()
    {
        m_strPacketCmd =string.Empty+ (int)PACKET_REQ.LEGION_GET_MOBILIZE;
    }
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

/*军团属性请求*/
public class GetLegionPropertyPktReq:PacketBase
{
    public GetLegionPropertyPktReq()
    {
        m_strPacketCmd =string.Empty+ (int)PACKET_REQ.LEGION_GET_PROPERTY;
    }
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

public class JoinLegionPktReq : PacketBase
{
    public long m_iLegionID;
    public JoinLegionPktReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.LEGION_JOIN;

    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        // legionID is a long here, the same as in DissolutionLegionPktReq and
        // CancelRequestLegionPktReq but not as in CancelRequestLegion.
        _data.PutLong("legionID", m_iLegionID);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}
/*加入军团出征军队请求*/
public class JoinMobilizePktReq:PacketBase
{
    /// <summary>
    /// Despite its name, this int fills the "cityID" key, the key where CnacelRequestMobilizePktReq
    /// and MobilizeLegionMemberPktReq put their city IDs.
    /// </summary>
    public int m_iMobilizeIndex;
    public long m_nArmyID;
    public JoinMobilizePktReq()
    {
        m_strPacketCmd =string.Empty+ (int)PACKET_REQ.LEGION_JOIN_MOBILIZE;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();

        // The index field has no key of its own: whatever is stored in m_iMobilizeIndex is sent as
        // "cityID".
        _data.PutInt("cityID", m_iMobilizeIndex);

        _data.PutLong("armyID",m_nArmyID);
        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, _data);

        return exRequire;
    }
}

//请求获取军团排行
public class LegionGetRankingListReq : PacketBase
{
    public LegionGetRankingListReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.LEGION_GET_RANKING_LEGION_LIST;
    }
    public override ExtensionRequest GetRequire()
    {
       
        ISFSObject _data = new SFSObject();
       
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

/*军团战剩余时间*/
public class LegionTimeOverPktReq:PacketBase
{
    public LegionTimeOverPktReq()
    {
        m_strPacketCmd =string.Empty+ (int)PACKET_REQ.LEGION_TIME_OVERREQ;
    }
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}
/*军团成员请求出征*/
public class MobilizeLegionMemberPktReq:PacketBase
{
    /// <summary>
    /// Both fields are ints; if they are never assigned, they go out as 0.
    /// </summary>
    public int m_iCityID;
    public int m_iTime;
    public MobilizeLegionMemberPktReq()
    {
        m_strPacketCmd =string.Empty+ (int)PACKET_REQ.LEGION_CREATE_MOBILIZE;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        // m_iTime is sent unchanged under "warTime", with no unit conversion in this class.
        _data.PutInt("cityID", m_iCityID);
        _data.PutInt("warTime", m_iTime);

        return new ExtensionRequest(m_strPacketCmd, _data);
    }

}
/*删除邀请玩家请求*/
public class RemoveLegionAskMemberPktReq:PacketBase
{
    public long m_iRoleID;
    public RemoveLegionAskMemberPktReq()
    {
        m_strPacketCmd =string.Empty+ (int)PACKET_REQ.LEGION_REMOVE_JOIN_MEMBER;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();

        _data.PutLong("roleID", m_iRoleID);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

public class RemoveLegionMemberPktReq:PacketBase
{
    public long m_iRoleID;
    public RemoveLegionMemberPktReq()
    {
        m_strPacketCmd =string.Empty+ (int)PACKET_REQ.LEGION_REMOVE_MEMBER;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();

        // The payload is the same roleID one the other role-based requests use; the
        // LEGION_REMOVE_MEMBER command is what sets this request apart.
        _data.PutLong("roleID", m_iRoleID);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}
public class RenameLegionPktReq:PacketBase
{
    public string m_strName;
    public RenameLegionPktReq()
    {
        m_strPacketCmd =string.Empty+ (int)PACKET_REQ.LEGION_RENAME;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        // Builds exactly what ChangeLegionNamePktReq builds: the LEGION_RENAME command with the
        // name under "name".
        _data.PutUtfString("name", m_strName);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

/*军团席位更迭*/
public class ShiftLegionLeaderPktReq:PacketBase
{
    public long m_iRoleID;
    public ShiftLegionLeaderPktReq()
    {
        m_strPacketCmd =string.Empty+ (int)PACKET_REQ.LEGION_CHANGE_LEADER;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        
        // Only the target role ID is sent; the payload does not name the current holder.
        _data.PutLong("roleID", m_iRoleID);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

/*军团席位升级*/
public class UpLegionMemberPositionPktReq:PacketBase
{
    public long m_iRoleID;

    public UpLegionMemberPositionPktReq()
    {
        m_strPacketCmd =string.Empty+ (int)PACKET_REQ.LEGION_MEMBER_POSITION_OFFICE_UP;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        
        // Mirror of DownLegionMemberPositionPktReq: the same "roleID" payload under the opposite
        // command.
        _data.PutLong("roleID", m_iRoleID);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}
