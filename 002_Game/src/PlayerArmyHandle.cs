/*
 * Builds the player army requests (create, dismiss, fall back, query, change, speed up and march)
 * and handles the server's march-time reply. Marching is confirmed in steps. MarchArmyTimePktReq
 * asks for the time, and the factory turns the MARCH_ARMY_TIME reply into a MarchArmyTimePktAck.
 * MarchArmyTimeHandle then shows a yes/no prompt with the city name and duration, and on yes
 * passes the army and city IDs to SendAgent.ReqMarchArmy. The handle, the ack and the factory all
 * use PACKET_ACK.MARCH_ARMY_TIME, so they stay matched.
 */
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;

#region 发送请求

public class AllArmysInfoPktReq : Game.Network.PacketBase
{
	public AllArmysInfoPktReq()
	{
		// The command comes from the literal 126 rather than a PACKET_REQ member, but it is still
		// sent as the decimal text "126".
		m_strPacketCmd = string.Empty + 126;
	}
	
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}}

class ArmyLookBattleReq : Game.Network.PacketBase
{
	public long m_larmyID;
	
	public ArmyLookBattleReq()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.ARMY_LOOK_BATTLE;
	}
	
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		// Sends only the army's 64-bit ID.
		sfso.PutLong("armyID", m_larmyID);
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}}

public class CreateArmyPktReq : Game.Network.PacketBase
{
	public long m_iFieldID;
	public long m_iHeroID;
	public int m_iSoldierType;
	public int m_iSoldierNum;
	
	public CreateArmyPktReq()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.CREATE_ARMY;
	}
	
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		// Both IDs are 64-bit and go out as fieldID and heroID. Soldier type and count are sent as
		// ints.
		sfso.PutLong("fieldID", m_iFieldID);
		sfso.PutLong("heroID", m_iHeroID);
		sfso.PutInt("soldierType", m_iSoldierType);
		sfso.PutInt("soldierNum", m_iSoldierNum);
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}}

public class DismissArmyPktReq : Game.Network.PacketBase
{
	public long m_iArmyID;
	
	public DismissArmyPktReq()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.DISMISS_ARMY;
	}
		
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		sfso.PutLong("armyID", m_iArmyID);
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}
}

public class FallBackArmyPktReq : Game.Network.PacketBase
{
	public long m_iArmyID;
	
	public FallBackArmyPktReq()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.FALL_BACK_ARMY;
	}
		
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		sfso.PutLong("armyID", m_iArmyID);
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}
}

public class GetAllArmysPktReq : Game.Network.PacketBase
{
	public long m_iFiefID;
	public int m_iBuildingID;
	
	public GetAllArmysPktReq()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.GET_ALL_ARMYS;
	}
	
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}
}

public class GetArmyPktReq : Game.Network.PacketBase
{
	public long m_iArmyID;
	
	public GetArmyPktReq()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.GET_ARMY;
	}
		
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		sfso.PutLong("armyID", m_iArmyID);
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}
}

public class MarchArmyAddSpeedReq : Game.Network.PacketBase
{
	public long m_iArmyId;
	
	public MarchArmyAddSpeedReq()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.MARCH_ARMY_ADDSPEED;
	}
		
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		// The speed-up request sends only the army ID.
		sfso.PutLong("armyID", m_iArmyId);

		return new ExtensionRequest(m_strPacketCmd, sfso);
	}
}

public class MarchArmyPktReq : Game.Network.PacketBase
{
	public long m_iArmyId;
	public int m_iCityID;
	
	public MarchArmyPktReq()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.MARCH_ARMY;
	}
		
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		sfso.PutLong("armyID", m_iArmyId);
		// The city goes out as targetCityID. MarchArmyTimePktReq sends the same two keys under a
		// different command.
		sfso.PutInt("targetCityID", m_iCityID);
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}
}
#endregion

#region 处理

public class MarchArmyTimeHandle : Game.Network.HandleBase
{
    /// <summary>
    /// Holds the latest ack between Excute and the prompt callback. A later ack overwrites it, and
    /// the callback reads whatever is stored when the player answers.
    /// </summary>
    MarchArmyTimePktAck ack;

    public MarchArmyTimeHandle()
    {
    }

    public override string GetCmd()
    {
        // Matches MarchArmyTimePktAckFactory.GetPacketCmd and the ack's own command.
        return string.Empty + (int)PACKET_ACK.MARCH_ARMY_TIME;
    }

    public override bool Excute(Game.Network.Dispatch dispatch, Game.Network.PacketBase packet)
    {
        // The cast assumes the dispatched packet is a MarchArmyTimePktAck; any other type throws
        // InvalidCastException.
        ack = (MarchArmyTimePktAck)packet;

        // The city is looked up only for its display name in the prompt.
        CityTable city = Game.Base.Singleton<CityTableManager>.GetInstance().GetCity(ack.m_nCityID);

        // The prompt asks whether to march to the named city, which will take the given time. The
        // duration is formatted with UNIXTimeToTimeString.
        Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYesNo("行军到[ " + city.Name + " ]需要消耗 "
            + Game.Utili.GameGUIUtility.UNIXTimeToTimeString(ack.m_nUseTime) + " 时间, 是否行军? ", OnPressMessage, null);

        // Returns true whether or not the player later agrees.
        return true;
    }

    void OnPressMessage(bool isYes, object[] arg)
    {
        if(isYes)
        {            
            // Sends the IDs from the stored ack, as the reply reported them, and not from the
            // earlier request.
            Game.Base.Singleton<SendAgent>.GetInstance().ReqMarchArmy(ack.m_nArmyID, ack.m_nCityID);
        }
        return;
    }
}

public class MarchArmyTimePktAck : Game.Network.PacketBase
{
    public int m_nCityID;
    public int m_nUseTime;
    public long m_nArmyID;

    public MarchArmyTimePktAck()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_ACK.MARCH_ARMY_TIME;
    }
}

public class MarchArmyTimePktAckFactory : Game.Network.PacketFactory
{
    public MarchArmyTimePktAckFactory()
    {
    }

    public override string GetPacketCmd()
    {
        return string.Empty + (int)PACKET_ACK.MARCH_ARMY_TIME;
    }

    public override Game.Network.PacketBase Create(SFSObject data)
    {
        MarchArmyTimePktAck ack = new MarchArmyTimePktAck();
        // cityID and useTime are read as ints and armyID as a long, matching the ack's field
        // types.
        ack.m_nCityID = data.GetInt("cityID");
        ack.m_nArmyID = data.GetLong("armyID");
        ack.m_nUseTime = data.GetInt("useTime");
        return ack;
    }
}


#endregion

#region 发送请求

public class MarchArmyTimePktReq : Game.Network.PacketBase
{
    public long m_iArmyId;
    public int m_iCityID;

    public MarchArmyTimePktReq()
    {
        m_strPacketCmd = string.Empty + (int)PACKET_REQ.MARCH_ARMY_TIME;
    }

    public override ExtensionRequest GetRequire()
    {
        SFSObject sfso = new SFSObject();
        sfso.PutLong("armyID", m_iArmyId);
        // Uses the same keys as MarchArmyPktReq; the different command makes the server reply with
        // a time instead of starting the march.
        sfso.PutInt("targetCityID", m_iCityID);
        return new ExtensionRequest(m_strPacketCmd, sfso);
    }
}

public class ReqPlayerArmyChange : Game.Network.PacketBase
{
	public long m_iID;
	public int m_iSoldierType;
	public int m_iSoldierNum;
	
	public ReqPlayerArmyChange()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.PLAYER_ARMY_CHANGE;
	}
	
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		// m_iID is sent as armyID, together with the new soldier type and count.
		sfso.PutLong("armyID", m_iID);
		sfso.PutInt("soldierType", m_iSoldierType);
		sfso.PutInt("soldierNum", m_iSoldierNum);
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}
}
#endregion
