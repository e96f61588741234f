/*
 * Request builders for field actions and for role creation. Each constructor stores a PACKET_REQ
 * value as a decimal command string. GetRequire copies the public fields, as they are when it is
 * called, into a new SFSObject under fixed keys and returns an ExtensionRequest, so callers must
 * fill the fields first. CreateRolePktReq also reads the user, channel and device data from
 * GameGlobal statics.
 */
using Game;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using Game.Network;

public class CreateBuildPktReq : PacketBase
{
    public long m_iFieldID;
    public int m_iBuildingIndex;
    public int m_iItemID;
    public long[] m_lstHeros;
    public CreateBuildPktReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.CREATE_BULDING;
    }

    /// <summary>
    /// Only the key strings reach the payload, not the member names, so renaming a member is
    /// harmless while changing a key string changes what is sent.
    /// </summary>
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        _data.PutLong("fieldID", m_iFieldID);
        _data.PutInt("buildingIndex", m_iBuildingIndex);
        _data.PutInt("itemID", m_iItemID);
        
        // The hero IDs go out as one long array, taken from m_lstHeros as it is when this line
        // runs.
        _data.PutLongArray("heroIds", m_lstHeros);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

public class CreateRolePktReq : PacketBase
{
    public string m_str_name;
    public int m_iIcon;
    public int m_i_sex;
    public int m_i_country;
    public CreateRolePktReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.CREATE_ROLE;
    }

    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        // userID comes from GameGlobal.m_lUserGID, not from this object, so the global must
        // already hold the user ID when the request is built.
        _data.PutLong("userID",     GameGlobal.m_lUserGID);
        _data.PutUtfString("roleName", m_str_name);
        _data.PutInt("iconIndex", m_iIcon);
        _data.PutInt("sex", m_i_sex);
        _data.PutInt("roleCountry", m_i_country);
        // mediaFlag is added only when a publish channel is set; with a null channel the key is
        // left out of the payload instead of being sent empty.
        if (GameGlobal.PublishChannel != null)
        {
            _data.PutUtfString("mediaFlag", GameGlobal.PublishChannel);
        }

        // The three phone fields are added on every call, straight from the GameGlobal values.
        _data.PutUtfString("phoneID", GameGlobal.IMEI);
        _data.PutUtfString("phoneType", GameGlobal.PHONE);
        _data.PutUtfString("phoneVersion", GameGlobal.PHONEMODEL);
       
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}
/*领主分田的区域*/
class AppointFieldManagerInFieldListReq : PacketBase
{
    public long m_lHeroID;
    public long m_lFieldID;
    public AppointFieldManagerInFieldListReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.APPOINT_FIELD_MANAGER_IN_FIELD_LIST;
    }
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        _data.PutLong("fieldID", m_lFieldID);
        _data.PutLong("heroID", m_lHeroID);

        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}
/*获取路所有的领地列表*/
public class GetFieldListReq : PacketBase
{
    public GetFieldListReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.GET_FIELD_LIST;
    }
    /// <summary>
    /// No keys are added, so the request carries only the command and an empty object.
    /// </summary>
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, _data);

        return exRequire;
    }
}
/*移动领地请求*/
class MoveFieldReq : PacketBase
{
    public long m_lFieldID;
    public int m_iCityID;
    public MoveFieldReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.MOVE_FIELD;
    }
    /// <summary>
    /// MoveFieldReq and RebuildFieldReq build the same fieldID and cityID payload, so the command
    /// string is the only thing that tells the two requests apart.
    /// </summary>
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        _data.PutLong("fieldID", m_lFieldID);
        _data.PutInt("cityID", m_iCityID);

        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}
/*退出重新布局*/
class RebuildFieldReq : PacketBase
{
    public long m_lFieldID;
    public int m_iCityID;
    public RebuildFieldReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.REBUILD_FIELD;
    }
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        _data.PutLong("fieldID", m_lFieldID);
        _data.PutInt("cityID", m_iCityID);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}
/*移除领地管理员请求*/
class RemoveFieldManagerReq : PacketBase
{
    public long m_lFieldID;
    public RemoveFieldManagerReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.REMOVE_FIELD_MANAGER;
    }
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        _data.PutLong("fieldID", m_lFieldID);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}

/*建筑建造完成*/
public class ReqBuildingFinished : PacketBase
{
    public long m_iFieldID;
    public long m_iBuildingID;
    public ReqBuildingFinished()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.BUILDING_FINISHED;
    }

    /// <summary>
    /// Both IDs are longs despite the m_i prefix, and both are written with PutLong under "fieldID"
    /// and "buildingID".
    /// </summary>
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();
        _data.PutLong("fieldID", m_iFieldID);
        _data.PutLong("buildingID", m_iBuildingID);
        return new ExtensionRequest(m_strPacketCmd, _data);
    }
}
