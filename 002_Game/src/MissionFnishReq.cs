/*
 * Reports a finished mission by sending its ID as the int missionID under the MISSION_FINISHED
 * command.
 */
using Sfs2X.Entities.Data;
using Sfs2X.Requests;


#region 发送请求

public class MissionFnishReq : Game.Network.PacketBase
{
	public int m_nMissionID;
	
	public MissionFnishReq()
	{
		m_strPacketCmd = string.Empty + (int)PACKET_REQ.MISSION_FINISHED;
	}
	
	public override ExtensionRequest GetRequire()
	{
		SFSObject sfso = new SFSObject();
		sfso.PutInt("missionID", m_nMissionID);
		return new ExtensionRequest(m_strPacketCmd, sfso);
	}
}
#endregion
