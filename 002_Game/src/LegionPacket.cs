/*
 * Converts the server's legion replies into typed ack objects. Each ack class holds the decoded
 * fields. Its paired factory returns the reply's command string from GetPacketCmd and, in Create,
 * fills a new ack by reading fixed keys from the SFSObject payload. Most ack constructors also
 * store that command string in m_strPacketCmd, so the string in a factory and the string in its
 * ack must be changed together. List replies are decoded element by element in server order, and a
 * reply without its list key yields an empty list rather than null.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Game.Network;

/*获取军团成员*/
public class GetLegionMembersPktAck : PacketBase
{
    /// <summary>
    /// Initialised at declaration, so it is never null. Create only appends to it, so a reply with
    /// no memberList array leaves it empty.
    /// </summary>
    public List<LegionMembers> m_listMembers = new List<LegionMembers>();
    /// <summary>
    /// Value type: Create sets every field on a local copy before calling Add, because the list
    /// stores its own copy and later edits to the local would not reach it.
    /// </summary>
    public struct LegionMembers
    {
        public long m_nRoleID;
        public string m_strRoleName;
		public int m_iServerValue;
        public int m_nLevel;
        public int m_nPosOffice;

    }

	/// <summary>
	/// Returns only the fixed tag and no member data, so logging this ack shows neither the count
	/// nor the names of members.
	/// </summary>
	public override string ToString ()
	{
		return string.Format ("[GetLegionMembersPktAck]");
	}
}

public class GetLegionMembersPktAckFactory : Game.Network.PacketFactory
	{
		public GetLegionMembersPktAckFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			// Casts the enum member to its integer value and formats it in decimal; a member with
			// value 7 would give "7". The same pattern produces every command string in this file.
			return ((int)PACKET_ACK.LEGION_GET_MEMBER).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			GetLegionMembersPktAck pktAck = new GetLegionMembersPktAck ();
			// When this returns null, the guard skips the loop and the ack goes back with an empty
			// member list instead of failing.
			ISFSArray members = data.GetSFSArray ("memberList");
			if (members != null) {
				// Entries are appended in array order, so index i of m_listMembers matches element
				// i of memberList.
				for (int i = 0; i < members.Count; ++i) {
					ISFSObject memberData = members.GetSFSObject (i);
					GetLegionMembersPktAck.LegionMembers member = new GetLegionMembersPktAck.LegionMembers ();
					long nRoleID = memberData.GetLong ("roleID");
					int nLevel = memberData.GetInt ("roleLevel");
					string strRoleName = memberData.GetUtfString ("roleName");
					int nPosOffice = memberData.GetInt ("positionOffice");
					member.m_nLevel = nLevel;
					member.m_nPosOffice = nPosOffice;
					member.m_nRoleID = nRoleID;
					member.m_strRoleName = strRoleName;
					// This key is serviceValue, while the applicant decoder below reads
					// roleServiceValue, so the key names must be checked per reply when editing.
					member.m_iServerValue = memberData.GetInt ("serviceValue");
					pktAck.m_listMembers.Add (member);
				}
			}
			return pktAck;
		}
	}
/*请求或者取消加入军团的返回*/
public class RequestJionLegionPktAck : PacketBase
	{
		public long m_nLegionID = 0;
		public bool m_bIsJoin = false;
		public RequestJionLegionPktAck ()
		{
			m_strPacketCmd = ((int)PACKET_ACK.LEGION_REQUEST_JOIN).ToString ();
		}
	}
public class RequestJionLegionPktAckFactory : Game.Network.PacketFactory
	{
		public RequestJionLegionPktAckFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.LEGION_REQUEST_JOIN).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			// Both fields come straight from top-level keys of the payload. m_bIsJoin takes the
			// isJoined flag, and m_nLegionID names the legion it refers to.
			RequestJionLegionPktAck pktAck = new RequestJionLegionPktAck ();
            pktAck.m_nLegionID = data.GetLong("legionID");
			pktAck.m_bIsJoin = data.GetBool("isJoined");
			return pktAck;
		}
	}
/*获取申请人列表返回*/
public class GetRequestListPktAck : PacketBase
{
    /// <summary>
    /// Never null. Create adds one new LegionRole per element of applicantList, in server order.
    /// </summary>
    public List<LegionRole> m_listRequests = new List<LegionRole>();
    public GetRequestListPktAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.LEGION_GET_REQUEST_LIST).ToString();
    }
}

public class GetRequestListPktAckFactory : Game.Network.PacketFactory
	{
		public GetRequestListPktAckFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.LEGION_GET_REQUEST_LIST).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			GetRequestListPktAck pktAck = new GetRequestListPktAck ();
			ISFSArray applyArray = data.GetSFSArray ("applicantList");
			if (applyArray != null) {
				for (int i = 0; i < applyArray.Count; ++i) {
					ISFSObject apply = applyArray.GetSFSObject (i);
					// A new object per element, so no two entries share state even though
					// LegionRole is filled field by field.
					LegionRole role = new LegionRole ();
					role.m_lID = apply.GetLong ("roleID");
					role.m_iLevel = apply.GetInt ("roleLevel");
					role.m_iServerValue = apply.GetInt ("roleServiceValue");
					role.m_strName = apply.GetUtfString ("roleName");
					pktAck.m_listRequests.Add (role);
				}
			}
			return pktAck;
		}
	}

/*删除军团成员返回*/
public class RemoveLegionMemberPktAck : PacketBase
{
    public long m_nRoleID = 0;
    public RemoveLegionMemberPktAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.LEGION_DELETE_MEMBER).ToString();
    }
}

public class RemoveLegionMemberPktAckFactory : Game.Network.PacketFactory
	{
		public RemoveLegionMemberPktAckFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.LEGION_DELETE_MEMBER).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			RemoveLegionMemberPktAck pktAck = new RemoveLegionMemberPktAck ();
			// The only payload value read is roleID, which names the member the reply refers to.
			pktAck.m_nRoleID = data.GetLong ("roleID");
			return pktAck;
		}
	}

public class UpLegionMemberPosPktAck : PacketBase
	{
		public long m_nRoleID = 0;
		public int m_nPositionOffice = 0;
		public UpLegionMemberPosPktAck ()
		{
			m_strPacketCmd = ((int)PACKET_ACK.LEGION_MEMBER_POS_UP).ToString ();
		}
	}

public class UpLegionMemberPosPktAckFactory : Game.Network.PacketFactory
	{
		public UpLegionMemberPosPktAckFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.LEGION_MEMBER_POS_UP).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			// Object initializer: roleID and positionOffice are read and assigned before the ack
			// is returned.
			return new UpLegionMemberPosPktAck () { m_nRoleID = data.GetLong ("roleID"),
				m_nPositionOffice = data.GetInt ("positionOffice") };
		}
	}

/*自动创建军团返回*/
public class LegionNeedCreatePktAck : PacketBase
{
    public LegionNeedCreatePktAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.LEGION_NEED_CREATE).ToString();
    }
}

public class LegionNeedCreatePktAckFactory : Game.Network.PacketFactory
	{
		public LegionNeedCreatePktAckFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.LEGION_NEED_CREATE).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			// The payload is not read; the reply's command alone carries its meaning.
			LegionNeedCreatePktAck pktAck = new LegionNeedCreatePktAck ();
			return pktAck;
		}
	}

/*打开界面返回的动员信息*/
public class GetLegionMobilizePktAck : PacketBase
	{
		/// <summary>
		/// Never null. It is left empty when mobilizeList is absent and holds one Mobilize per
		/// element otherwise.
		/// </summary>
		public List<Mobilize> m_listMobilize = new List<Mobilize> ();

		public struct Mobilize
		{
			public int m_nCityID;
			public int m_nLeftTime;
			public int m_nJionArmyCount;
			public long m_nMobilizeID;
		}

		public GetLegionMobilizePktAck ()
		{
			m_strPacketCmd = ((int)PACKET_ACK.LEGION_MOBILIZE_LIST).ToString ();
		}
	}

public class GetLegionMobilizePktFactory : Game.Network.PacketFactory
	{
		public GetLegionMobilizePktFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.LEGION_MOBILIZE_LIST).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			GetLegionMobilizePktAck pktAck = new GetLegionMobilizePktAck ();
			ISFSArray mobilizeList = data.GetSFSArray ("mobilizeList");
			if (mobilizeList != null) {
				for (int i = 0; i < mobilizeList.Count; ++i) {
					// Values go into locals first and are then copied into the struct, which is
					// added only after all four fields are set, since the list keeps its own copy.
					ISFSObject entry = mobilizeList.GetSFSObject (i);
					GetLegionMobilizePktAck.Mobilize mobilize = new GetLegionMobilizePktAck.Mobilize ();
					int cityID = entry.GetInt ("cityID");
					int leftTime = entry.GetInt ("leftTime");
					int joinedNum = entry.GetInt ("joinedNum");
					long mobilizationID = entry.GetLong ("mobilizationID");
					mobilize.m_nCityID = cityID;
					mobilize.m_nLeftTime = leftTime;
					mobilize.m_nJionArmyCount = joinedNum;
					mobilize.m_nMobilizeID = mobilizationID;
					pktAck.m_listMobilize.Add (mobilize);
				}
			}
			return pktAck;
		}
	}

public class JionLegionMobilizePktAck : PacketBase
{

    public long	mobilizeID = 0;
    public long m_nAtmyID = 0;
    public JionLegionMobilizePktAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.LEGION_JOIN_MOBILIZE).ToString();
    }
}

public class JionLegionMobilizePktAckFactory : Game.Network.PacketFactory
	{
		public JionLegionMobilizePktAckFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.LEGION_JOIN_MOBILIZE).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			JionLegionMobilizePktAck pktAck = new JionLegionMobilizePktAck ();
			// mobilizationID is stored in mobilizeID and armyID in m_nAtmyID, so the field names
			// differ from the keys.
			long nMobilize = data.GetLong ("mobilizationID");
			long nArmy = data.GetLong ("armyID");
			pktAck.mobilizeID = nMobilize;
			pktAck.m_nAtmyID = nArmy;
			return pktAck;
		}
	}

/*调动其他成员的兵力返回*/
public class MobilizeLegionMemberPktAck : PacketBase
	{
		public MobilizeLegionMemberPktAck ()
		{
			m_strPacketCmd = ((int)PACKET_ACK.LEGION_MOBILIZE_MEMBER).ToString ();
		}
	}
public class MobilizeLegionMemberPktAckFactory : Game.Network.PacketFactory
	{
		public MobilizeLegionMemberPktAckFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.LEGION_MOBILIZE_MEMBER).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			// No payload field is read, so the ack carries only its command.
			MobilizeLegionMemberPktAck pktAck = new MobilizeLegionMemberPktAck ();
			return pktAck;
		}
	}
