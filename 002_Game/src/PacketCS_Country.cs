/*
 * Request builders for the country screens: each constructor turns a PACKET_REQ value into the
 * command string, and GetRequire wraps a new payload with that command. ReqLeaveCountry is the
 * only class here that puts data in the payload, the country ID. The other classes send an empty
 * payload, so the command alone says what is being asked.
 */
using Game;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using Game.Network;

//获取国家政务
public class GetCountryPolitics : PacketBase
{
    public GetCountryPolitics()
    {
        // Concatenating with string.Empty turns the number into the command string "402".
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.GET_COUNTRY_POLITICS;
        
    }

    public override ExtensionRequest GetRequire()
    {
        
        ISFSObject _data = new SFSObject();

        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, _data);

        return exRequire;
      
    }
}

///////////////////////////////////////////////////////////////////////////////////////////////////////


public class GetCountryPoliticsPktReq : PacketBase
{
    /// <summary>
    /// Uses the same command as GetCountryPolitics and builds the same empty payload, so the two
    /// classes produce identical requests.
    /// </summary>
    public GetCountryPoliticsPktReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.GET_COUNTRY_POLITICS;

    }

    public override ExtensionRequest GetRequire()
    {

        ISFSObject _data = new SFSObject();
        

        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, _data);

        return exRequire;

    }
}





///////////////////////////////////////////////////////////////////////////////////////////////////////

// 领取国家奖励
public class GetCountryRewardPktReq : PacketBase
{
    public GetCountryRewardPktReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.GET_COUNTRY_REWARD;
    }
    
    /// <summary>
    /// A new SFSObject is created on every call, so each request has its own payload and repeated
    /// calls share no state.
    /// </summary>
    public override ExtensionRequest GetRequire()
    {
        ISFSObject _data = new SFSObject();

        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, _data);

        return exRequire;
    }
}

///////////////////////////////////////////////////////////////////////////////////////////////////////

// 脱离国籍 请求
public class ReqLeaveCountry : PacketBase
{
    public int m_nCountryID;
    public ReqLeaveCountry()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.REQ_LEAVE_COUNTRY;
    }

    /// <summary>
    /// m_nCountryID is read when this method runs, so assign it first; if it is never assigned it
    /// goes out as 0 under "countryID".
    /// </summary>
    public override ExtensionRequest GetRequire()
    {
        ISFSObject data = new SFSObject();

        data.PutInt("countryID", m_nCountryID);

        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, data);

        return exRequire;
    }
}

// 选择脱离国籍 请求
public class ReqSelectLeaveCountry : PacketBase
{
    public int m_nCountryID;
    public ReqSelectLeaveCountry()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.REQ_CAN_SELECT_LEAVE_COUNTRY;
    }

    /// <summary>
    /// The payload stays empty, so the command value alone carries this request.
    /// </summary>
    public override ExtensionRequest GetRequire()
    {
        ISFSObject data = new SFSObject();

        ExtensionRequest exRequire = new ExtensionRequest(m_strPacketCmd, data);

        return exRequire;
    }
}


///////////////////////////////////////////////////////////////////////////////////////////////////////
