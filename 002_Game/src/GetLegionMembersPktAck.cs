/*
 * Holds the legion's members as LegionMembers structs, each with role ID, name, level, position
 * and server value, under the command string "325".
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Game.Network;

 //返回所有联盟成员
public class GetLegionMembersPktAck : PacketBase
{
	public struct LegionMembers
	{
		public long m_nRoleID;
		public string m_strRoleName;
		public int	m_nLevel;
		public int	m_nPosOffice;
        public int m_iServerValue; 
	}
	public List<LegionMembers> m_listMembers
        = new List<LegionMembers>();
	public GetLegionMembersPktAck()
	{
		m_strPacketCmd = string.Empty + 325;
	}
}
