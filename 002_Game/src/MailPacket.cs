/*
 * Decodes the server's mail, mission, monster, notification, recharge and ranking replies into
 * typed ack objects, along with a monster battle entry ack. In each request-reply pair, the ack's
 * constructor stores its PACKET_ACK command as a decimal string in m_strPacketCmd, and the paired
 * factory returns the same string from GetPacketCmd and fills a new ack from the SFSObject payload
 * in Create. Single-value replies are built with object initializers, and list replies loop over
 * an ISFSArray and append one entry per element. The mail and mission lists start empty and are
 * never null, while the monster and ranking lists are created only when their array key is
 * present, so code reading them must handle null.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Game.Network;

/*邮箱列表返回*/
public class MailAck : PacketBase
{
    /// <summary>
    /// Never null. Create appends one MailSt per element of emailList, in server order, and leaves
    /// the list empty when that array is absent.
    /// </summary>
    public List<MailSt> m_listMails = new List<MailSt>();
    /// <summary>
    /// Value type: each entry is fully filled in a local before Add, because the list keeps a copy
    /// and later changes to the local would be lost.
    /// </summary>
    public struct MailSt
    {
        public long m_nMailID;
        public string m_strName;
        public string m_strTitle;
        public int m_nState;
		public int m_iType;
		/// <summary>
		/// Taken from the sendDate key as a raw long; no conversion or unit change is applied while
		/// decoding.
		/// </summary>
		public long m_lTime;
    }
    public MailAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.MAIL_GET).ToString();
    }
}

public class MailAckFactory : Game.Network.PacketFactory
	{
		public MailAckFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.MAIL_GET).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			MailAck pktAck = new MailAck ();
			ISFSArray emailList = data.GetSFSArray ("emailList");
			if (emailList != null) {
				// The count is read once before the loop; the array is not modified while it is
				// walked.
				int nCount = emailList.Count;
				for (int i = 0; i < nCount; ++i) {
					MailAck.MailSt mail = new MailAck.MailSt ();
					ISFSObject email = emailList.GetSFSObject (i);
					long nMailId = email.GetLong ("id");
					string strTitle = email.GetUtfString ("title");
					int nState = email.GetInt ("state");
					string strName = email.GetUtfString ("name");
					long lTime = email.GetLong ("sendDate");
					int iMailType = email.GetInt ("type");
					mail.m_strName = strName;
					mail.m_nMailID = nMailId;
					mail.m_strTitle = strTitle;
					mail.m_nState = nState;
					mail.m_iType = iMailType;
					mail.m_lTime = lTime;
					pktAck.m_listMails.Add (mail);
				}
			}
			return pktAck;
		}
	}
/*删除邮件返回*/
public class MailDeleteAck : PacketBase
	{
		/// <summary>
		/// The id of the mail named in the delete reply, taken from the top-level id key.
		/// </summary>
		public long m_nMailID;
		public MailDeleteAck ()
		{
			m_strPacketCmd = ((int)PACKET_ACK.MAIL_DELETE).ToString ();
		}
	}
public class MailDeleteAckFactory : Game.Network.PacketFactory
	{
		public MailDeleteAckFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.MAIL_DELETE).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			MailDeleteAck pktAck = new MailDeleteAck ();
			long lId = data.GetLong ("id");
			pktAck.m_nMailID = lId;
			return pktAck;
		}
	}

/*52*Command:281 50*Content:{"unreadCount":1}*/
public class MailNewAck:PacketBase
{
    /// <summary>
    /// The unread total taken from unreadCount.
    /// </summary>
    public int m_nUnReadCount;
    public MailNewAck ()
	{
		m_strPacketCmd = ((int)PACKET_ACK.MAIL_HAVE_NEW).ToString ();
	}
}

/// <summary>
/// Despite its name, this factory answers the new-mail command and builds a MailNewAck, so it is
/// the one to change for that reply.
/// </summary>
public class MailSendAckFactory : Game.Network.PacketFactory
	{
		public MailSendAckFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.MAIL_HAVE_NEW).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			// Only unreadCount is read. For a payload of {"unreadCount":3}, the ack reports 3.
			return new MailNewAck () { m_nUnReadCount = data.GetInt ("unreadCount") };
		}
	}
/*
110*Command:283 108*Content:{"sendRoleID":100006,"attachment":[{"armyID":54,"soldierType":1,"soldierNum":50}],"id":211,"message":"&nbsp; &nbsp;&nbsp;&nbsp;立即体验~~~","state":1}*/
class MailReadAck : PacketBase
	{
		public long m_nMailID;
		public string m_strMessage;
		public int m_nState;
		/// <summary>
		/// Stays 0 when the reply carries no sendRoleID.
		/// </summary>
		public long m_lSendRoleID;

		public MailReadAck ()
		{
			m_strPacketCmd = ((int)PACKET_ACK.MAIL_READ).ToString ();
		}
	}

public class MailReadAckFactory : Game.Network.PacketFactory
	{
		public MailReadAckFactory () :
			base ()
		{
		}
		
		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.MAIL_READ).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			MailReadAck pktAck = new MailReadAck ();
			long lId = data.GetLong ("id");
			string strMessage = data.GetUtfString ("message");
			int nState = data.GetInt ("state");
			// The default of 0 stands when sendRoleID is missing. The ContainsKey check means
			// GetLong is called only on a key that exists. For example, a payload with id 5,
			// message "hi" and state 1 but no sender gives m_lSendRoleID 0.
			long nSendRoleID = 0;
			if (data.ContainsKey ("sendRoleID")) {
				nSendRoleID = data.GetLong ("sendRoleID");
			}
			pktAck.m_nMailID = lId;
			pktAck.m_strMessage = strMessage;
			pktAck.m_nState = nState;
			pktAck.m_lSendRoleID = nSendRoleID;
			return pktAck;
		}
	}
/*
98*Command:284 96*Content:{"sendRoleID":100002,"attachment":[],"id":218,"message":"+1","state":1}*/
class SendMailSuccessPktAck : PacketBase
{
    /// <summary>
    /// Has no fields of its own, and Create reads nothing from the payload, so only the command
    /// reaches the caller.
    /// </summary>
    public SendMailSuccessPktAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.MAIL_SEND_SUCCESS).ToString();
    }
}

public class SendMailSuccessFactory : Game.Network.PacketFactory
	{
		public SendMailSuccessFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.MAIL_SEND_SUCCESS).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			SendMailSuccessPktAck pktAck = new SendMailSuccessPktAck ();
			return pktAck;
		}
	}

public class MissionListPktAck : PacketBase
	{
		/// <summary>
		/// Never null. Each entry pairs a mission id and a completion flag with the int array read
		/// from subCompletes.
		/// </summary>
		public List<MissionAcceptSt> m_lstMissionAccept = new List<MissionAcceptSt> ();
		public struct MissionAcceptSt
		{
			public int m_iID;
			public bool m_bComplete;
			public int[] m_lstSubComplete;
		}
		public MissionListPktAck()
		{
			m_strPacketCmd = ((int)PACKET_ACK.MISSION_LIST).ToString();
		}
	}

public class MissionPacketAckFactory : Game.Network.PacketFactory
	{
		public MissionPacketAckFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.MISSION_LIST).ToString ();
		}
		
		public override PacketBase Create(SFSObject data)
		{
			MissionListPktAck pktAck = new MissionListPktAck ();
			// When missionList is absent, the loop is skipped and the ack carries an empty list.
			ISFSArray array = data.GetSFSArray("missionList");
			if (array != null)
			{
				for (int i=0; i<array.Count; ++i)
				{
					ISFSObject sfso = array.GetSFSObject(i);
					MissionListPktAck.MissionAcceptSt st ;
					st = new MissionListPktAck.MissionAcceptSt();
					st.m_iID = sfso.GetInt("missionID");
					st.m_bComplete = sfso.GetBool("complete");
					st.m_lstSubComplete = sfso.GetIntArray("subCompletes");
					pktAck.m_lstMissionAccept.Add(st);
				}
			}
			return pktAck;
		}
		
	}
/// <summary>
/// Declares its own MissionAcceptSt with the same fields as the one in MissionListPktAck. They are
/// distinct types, so a value of one cannot be assigned to a variable of the other without copying
/// each field.
/// </summary>
public class MissionUpdateAck : PacketBase
	{
		public MissionAcceptSt m_cMission;
		public struct MissionAcceptSt
		{
			public int m_iID;
			public bool m_bComplete;
			public int[] m_lstSubComplete;
		};
		public MissionUpdateAck ()
		{
			m_strPacketCmd = ((int)PACKET_ACK.MISSION_UPDATE).ToString ();
		}
	}

public class MissionUpdateAckAckFactory : Game.Network.PacketFactory
	{
		public MissionUpdateAckAckFactory () :
			base ()
		{
		}
		
		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.MISSION_UPDATE).ToString ();
		}
		
		public override PacketBase Create (SFSObject data)
		{
			// Reads the same three keys as one missionList element, but from the top level of the
			// payload, since this reply describes a single mission.
			MissionUpdateAck pktAck = new MissionUpdateAck ();
			MissionUpdateAck.MissionAcceptSt st;
			st = new MissionUpdateAck.MissionAcceptSt ();
			st.m_iID = data.GetInt ("missionID");
			st.m_bComplete = data.GetBool ("complete");
			st.m_lstSubComplete = data.GetIntArray ("subCompletes");
			pktAck.m_cMission = st;
			return pktAck;
		}
	}

class MissionAddPktAck:PacketBase
	{
		public int m_iMissionID;

        public MissionAddPktAck()
		{
			m_strPacketCmd = ((int)PACKET_ACK.MISSION_ADD).ToString();
		}
	}

public class MissionAddPktAckFactory : Game.Network.PacketFactory
	{
		public MissionAddPktAckFactory() : base()
		{

		}
		public override string GetPacketCmd()
		{
			return ((int)PACKET_ACK.MISSION_ADD).ToString();
		}
		public override PacketBase Create(SFSObject data)
		{
		// The only field is missionID, read as an int.
		return new MissionAddPktAck(){
					m_iMissionID = data.GetInt("missionID")
				};
		}
	}
public class MissionFnishedAck : PacketBase
{
    public int m_nMissionID;
    public MissionFnishedAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.MISSION_FINISHED).ToString();
    }
}

public class MissionFnishedAckFactory:Game.Network.PacketFactory
	{
		public MissionFnishedAckFactory() : base()
		{

		}
		public override string GetPacketCmd()
		{
			return ((int)PACKET_ACK.MISSION_FINISHED).ToString();
		}
		public override PacketBase Create(SFSObject data)
		{
			MissionFnishedAck pktAck = new MissionFnishedAck ();
			// The id of the mission named in the finished reply, read from missionID.
			int id = data.GetInt("missionID");
			pktAck.m_nMissionID = id;
			return pktAck;
		}
	}
class MonsterArmyPktAck : PacketBase
{
    /// <summary>
    /// Null until Create finds armyList. If the key is present but the array is empty, the list is
    /// empty; if the key is absent, the list stays null.
    /// </summary>
    public List<DeployPlayerArmyInfo> m_lstArmy;
    public MonsterArmyPktAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.MONSTER_ARMY_ACK).ToString();
    }
}
public class MonsterArmyPktAckFactory : Game.Network.PacketFactory
{
    public MonsterArmyPktAckFactory() : base()
    {

    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.MONSTER_ARMY_ACK).ToString();
    }

    public override PacketBase Create(SFSObject data)
    {
        MonsterArmyPktAck pktAck = new MonsterArmyPktAck();
    ISFSArray array = data.GetSFSArray("armyList");
    if (array != null)
        {
            // Creating the list only inside the guard is what produces the null-versus-empty
            // distinction described on the field.
            pktAck.m_lstArmy = new List<DeployPlayerArmyInfo>();
        for (int i = 0; i < array.Count; ++i)
            {
                ISFSObject sfso = array.GetSFSObject(i);
                DeployPlayerArmyInfo dpai = new DeployPlayerArmyInfo();
                dpai.armyID=sfso.GetLong("armyID");
                dpai.soldierType=sfso.GetInt("soldierType");
                dpai.soldierNum=sfso.GetInt("soldierNum");
                // heroID and state are read for every army entry, and the state goes into
                // armyState.
                dpai.heroID = sfso.GetLong("heroID");
                dpai.armyState = sfso.GetInt("state");
                pktAck.m_lstArmy.Add(dpai);
            }
        }
        return pktAck;
    }

}
class MonsterArmyChangePktAck : PacketBase
{
    /// <summary>
    /// The raw int array read from armyNums.
    /// </summary>
    public int[] m_vecArmyNum;
    public MonsterArmyChangePktAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.MONSTER_ARMY_CHANGE_ACK).ToString();
    }
}

public class MonsterArmyChangePktAckFactory : Game.Network.PacketFactory
{
    public MonsterArmyChangePktAckFactory()
        : base()
    {

    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.MONSTER_ARMY_CHANGE_ACK).ToString();
    }

    public override PacketBase Create(SFSObject data)
    {
        return new MonsterArmyChangePktAck()
        {
            m_vecArmyNum = data.GetIntArray("armyNums")
        };
    }

}

class MonsterAddAllArmyPktAck : PacketBase
{
    /// <summary>
    /// Parallel arrays read from the armyIDs and armyNums keys respectively.
    /// </summary>
    public long[] m_vecArmyID;
    public int[] m_vecArmyNum;
	public MonsterAddAllArmyPktAck ()
	{
		m_strPacketCmd = ((int)PACKET_ACK.MONSTER_ADD_ALLARMY_ACK).ToString ();
	}
}

public class MonsterAddAllArmyPktAckFactory : Game.Network.PacketFactory
	{
		public MonsterAddAllArmyPktAckFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.MONSTER_ADD_ALLARMY_ACK).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			return new MonsterAddAllArmyPktAck () {
				m_vecArmyID = data.GetLongArray ("armyIDs"),
				m_vecArmyNum = data.GetIntArray ("armyNums")
			};
		}
	}
class MonsterEnterPktAck : PacketBase
{
    public long m_lID;
    public int m_iTableID;
    public int m_iMapTypeID;
    public int m_iLeftPoint;
    public long m_lPos;
    public int m_iresetTimes;
    public MonsterEnterPktAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.MONSTER_ENTER_ACK).ToString();
    }
}

public class MonsterEnterPktAckFactory : Game.Network.PacketFactory
    {
    public MonsterEnterPktAckFactory()
        : base()
    {

    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.MONSTER_ENTER_ACK).ToString();
    }

    public override PacketBase Create(SFSObject data)
    {

        // Key-to-field mapping is not one-to-one by name: configID goes into m_iMapTypeID, typeID
        // into m_iTableID, and currPositions into the long m_lPos.
        return new MonsterEnterPktAck()
        {
            m_lID = data.GetLong("ID"),
            m_iLeftPoint = data.GetInt("leftPoint"),
            m_iMapTypeID = data.GetInt("configID"),
            m_iTableID = data.GetInt("typeID"),
			m_lPos = data.GetLong("currPositions"),
			m_iresetTimes = data.GetInt("resetTimes")
        };
    }

}

class MonsterLastTimePktAck : PacketBase
{
    public int m_iLeftTime;
    public MonsterLastTimePktAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.MONSTER_LAST_TIME).ToString();
    }
}

public class MonsterLastTimePktAckFactory : Game.Network.PacketFactory
    {
    public MonsterLastTimePktAckFactory()
        : base()
    {

    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.MONSTER_LAST_TIME).ToString();
    }

    public override PacketBase Create(SFSObject data)
    {
        // m_iLeftTime is filled from the leftPoint key of this reply.
        return new MonsterLastTimePktAck()
        {
            m_iLeftTime = data.GetInt("leftPoint")
        };
    }

}

/// <summary>
/// 服务端提示推送  一条服务端的推送协议
/// </summary>
public class NotificationPktAck : PacketBase
{
	/// <summary>
	/// 通知的类型
	/// 1.邮件
	/// 2.训练所队列
    /// 3.防守结束
	/// 4.工坊队列
	/// </summary>
	public int m_nNotificationType = 0;

	/// <summary>
	/// 通知显示的数量,如果数量为0,代表客户端直接去为0
	/// </summary>
	public int m_nNotificationCount = 0;

    public NotificationPktAck()
    {
        m_strPacketCmd = ((int)PACKET_ACK.NOTIFICATION).ToString();
    }
}

public class NotificationPktAckFactory : Game.Network.PacketFactory
    {
        public NotificationPktAckFactory()
            : base()
        {

        }

        public override string GetPacketCmd()
        {
            return ((int)PACKET_ACK.NOTIFICATION).ToString();
        }

        public override PacketBase Create(SFSObject data)
        {
			// type and num are both read as ints and stored unchanged, including a count of 0.
			return new NotificationPktAck()
			{
				m_nNotificationType = data.GetInt("type"),
				m_nNotificationCount = data.GetInt("num")
			};
        }
    }

/*
ip	address	String	ip地址
mediaType		Integer	渠道运营商
order		String	支付流水号
payNum		Integer	状态.1下单成功,返回订单id:
0 下单失败*/
class AckRechargePayID : PacketBase
{
	/// <summary>
	/// The order string from the payload.
	/// </summary>
	public string m_clPayID;
	public string m_strIP;
	public int payNum;
	public string m_strSign;
	/// <summary>
	/// The mediaType value from the payload.
	/// </summary>
	public int m_iChannel;
	public AckRechargePayID ()
	{
		m_strPacketCmd = ((int)PACKET_ACK.RECHARGE_PAYID).ToString ();
	}
}

public class AckRechargePayIDFactory : PacketFactory
	{

		public AckRechargePayIDFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.RECHARGE_PAYID).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			// Keys map to differently named fields: order into m_clPayID, ip into m_strIP, sign
			// into m_strSign and mediaType into m_iChannel, while payNum keeps its key's name.
			return new AckRechargePayID () {
				m_clPayID = data.GetUtfString ("order"),
				m_strIP = data.GetUtfString ("ip"),
				payNum = data.GetInt ("payNum"),
				m_strSign = data.GetUtfString ("sign"),
				m_iChannel = data.GetInt ("mediaType")
			};
		}
	}
/*140*Command:3004 138*Content:{"ratio":9.999999776482582E-9}*/

public class AckRechargeRate : PacketBase
	{
		public float m_fRate;

		public AckRechargeRate ()
		{
			m_strPacketCmd = ((int)PACKET_ACK.RECHARGE_RATE).ToString ();
		}
	}

public class AckShopRechargeFactory : Game.Network.PacketFactory
	{
		public AckShopRechargeFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.RECHARGE_RATE).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			// ratio is read with GetFloat and stored unchanged in m_fRate.
			return new AckRechargeRate () { m_fRate = data.GetFloat ("ratio") };
		}
	}
/*151*Command:3006 149*Content:{"result":true}*/
public class AckRechargeResult : PacketBase
{
    public bool m_bResult;
	public AckRechargeResult ()
	{
		m_strPacketCmd = ((int)PACKET_ACK.RECHARGE_RESULT).ToString ();
	}
}

public class AckRechargeResultFactory : PacketFactory
	{
		public AckRechargeResultFactory () :
			base ()
		{
		}

		public override string GetPacketCmd ()
		{
			return ((int)PACKET_ACK.RECHARGE_RESULT).ToString ();
		}

		public override PacketBase Create (SFSObject data)
		{
			// Only the result flag is read.
			return new AckRechargeResult () { m_bResult = data.GetBool ("result") };
		}
	}

/// <summary>
/// 排名部队信息的服务器协议 434
/// </summary>
class AckRankingArmyInfo : PacketBase
{
	/// <summary>
	/// 我方部队信息
	/// </summary>
	public List<DeployPlayerArmyInfo> m_lstRankingArmyInfos;
	/// <summary>
	/// 敌方部队信息
	/// </summary>
	public List<DeployEnemyArmyInfo> m_lstRankingEnemyArmyInfos;
	/// <summary>
	/// 战斗力
	/// </summary>
	public int m_iFightPoint;
	public AckRankingArmyInfo()
	{
		m_strPacketCmd = ((int)PACKET_ACK.RANKING_ARMY_INFO).ToString();
	}
}

public class AckRankingArmyInfoFactory : Game.Network.PacketFactory
{
    public AckRankingArmyInfoFactory()
        : base()
    {

    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.RANKING_ARMY_INFO).ToString();
    }
    public override PacketBase Create(SFSObject data)
    {
        // Each list stays null when its array key is absent and is created empty otherwise, while
        // fightPoint is read in every case.
        AckRankingArmyInfo pktAck = new AckRankingArmyInfo();
        ISFSArray vecArmys = data.GetSFSArray("armyList");
        if (vecArmys != null)
        {
            pktAck.m_lstRankingArmyInfos = new List<DeployPlayerArmyInfo>();

            for (int i = 0; i < vecArmys.Count; i++)
            {
                ISFSObject army = vecArmys.GetSFSObject(i);
                DeployPlayerArmyInfo dpai = new DeployPlayerArmyInfo();
                dpai.armyID = army.GetLong("armyID");
                dpai.soldierType = army.GetInt("soldierType");
                dpai.soldierNum = army.GetInt("soldierNum");
                dpai.heroID = army.GetLong("heroID");
				dpai.armyState = army.GetInt("state");
                pktAck.m_lstRankingArmyInfos.Add(dpai);
            }
        }
        ISFSArray vecTargets = data.GetSFSArray("targetList");
        if (vecTargets != null)
        {
            pktAck.m_lstRankingEnemyArmyInfos = new List<DeployEnemyArmyInfo>();
            for (int i = 0; i < vecTargets.Count; i++)
            {
                ISFSObject army = vecTargets.GetSFSObject(i);
				// Enemy entries carry hero display data rather than army ids: iconType, sex,
				// heroType, name and reborned fill the hero fields beside the soldier counts.
				DeployEnemyArmyInfo dpai;
				dpai = new DeployEnemyArmyInfo();
                dpai.heroIcon = army.GetInt("iconType");
                dpai.heroSex = army.GetInt("sex");
                dpai.heroTableID = army.GetInt("heroType");
                dpai.soldierNum = army.GetInt("soldierNum");
                dpai.soldierType = army.GetInt("soldierType");
                dpai.heroName = army.GetUtfString("name");
                dpai.heroTraner = army.GetInt("reborned");
                pktAck.m_lstRankingEnemyArmyInfos.Add(dpai);
            }
        }
        pktAck.m_iFightPoint = data.GetInt("fightPoint");
        return pktAck;
    }
}

/// <summary>
/// 查看匹配数目对话框的服务器协议 436
/// </summary>
class AckRankingMatchInfo : PacketBase
    {
    public List<RankingRoleInfo> m_lstMathRoles;
    public int m_iRoleRanking;
    public int m_iMatchNum;
    public bool m_bIsCanReward;
    public AckRankingMatchInfo()
    {
        m_strPacketCmd = ((int)PACKET_ACK.RANKING_MATCH_INFO).ToString();
    }
}

public class AckRankingMatchInfoFactory : Game.Network.PacketFactory
    {
    public AckRankingMatchInfoFactory()
        : base()
    {

    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.RANKING_MATCH_INFO).ToString();
    }
    public override PacketBase Create(SFSObject data)
    {
        AckRankingMatchInfo pktAck = new AckRankingMatchInfo();
        // When listRanking is absent, m_lstMathRoles stays null. When it is present, one
        // RankingRoleInfo is added per element in server order.
        ISFSArray lstRank = data.GetSFSArray("listRanking");
        if (lstRank != null)
        {
            pktAck.m_lstMathRoles = new List<RankingRoleInfo>();
            for (int i = 0; i < lstRank.Count; i++)
            {
                ISFSObject rank = lstRank.GetSFSObject(i);
                long nRoleId = rank.GetLong("roleID");
                int nRank = rank.GetInt("ranking");
                string name = rank.GetUtfString("name");
                int level = rank.GetInt("level");
                int country = rank.GetInt("country");
                RankingRoleInfo rri = new RankingRoleInfo();
                rri.RoleID = nRoleId;
                rri.CountryID = country;
                rri.Name = name;
                rri.Level = level;
                rri.Ranking = nRank;
                pktAck.m_lstMathRoles.Add(rri);
            }
        }
        //玩家的排名
        pktAck.m_iRoleRanking = data.GetInt("rank");
        // rank, rankingNum and reward are read from the top level whether or not the list exists.
        pktAck.m_iMatchNum = data.GetInt("rankingNum");
        pktAck.m_bIsCanReward = data.GetBool("reward");
        return pktAck;
    }
}

/// <summary>
/// 查看总排名对话框的服务器协议 430
/// </summary>
public class AckRankingTotalInfo : PacketBase
    {
    public List<RankingRoleInfo> m_lstRanking;
    public int m_iRoleRanking;
    public bool m_bIsEnd;
    public AckRankingTotalInfo()
    {
        m_strPacketCmd = ((int)PACKET_ACK.RANKING_INFO).ToString();
    }
}

public class AckRankingTotalInfoFactory : Game.Network.PacketFactory
    {
    public AckRankingTotalInfoFactory()
        : base()
    {

    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.RANKING_INFO).ToString();
    }
    public override PacketBase Create(SFSObject data)
    {
        AckRankingTotalInfo pktAck = new AckRankingTotalInfo();
        // Decoded the same way as the match list: the list is null when the key is missing, and
        // each element supplies roleID, ranking, name, level and country.
        ISFSArray lstRank = data.GetSFSArray("listRanking");
        if (lstRank != null)
        {
            pktAck.m_lstRanking = new List<RankingRoleInfo>();
            for (int i = 0; i < lstRank.Count; i++)
            {
                ISFSObject rank = lstRank.GetSFSObject(i);
                long nRoleId = rank.GetLong("roleID");
                int nRank = rank.GetInt("ranking");
                string name = rank.GetUtfString("name");
                int level = rank.GetInt("level");
                int country = rank.GetInt("country");
                RankingRoleInfo rri = new RankingRoleInfo();
                rri.CountryID = country;
                rri.Name = name;
                rri.Level = level;
                rri.Ranking = nRank;
                rri.RoleID = nRoleId;
                pktAck.m_lstRanking.Add(rri);
            }
        }
        //玩家的排名
        pktAck.m_iRoleRanking = data.GetInt("rank");
        // Set from the end flag at the top level of the payload.
        pktAck.m_bIsEnd = data.GetBool("end");
        return pktAck;
    }
}

/*69*Command:432 67*Content:{"rewardFailID":25500,"status":1}*/
/// <summary>
/// 领取奖励服务器确认 432
/// </summary>
class AckRankingReward : PacketBase
{
    /// <summary>
    /// Carries no fields, and Create reads nothing from the payload, so only the command reaches
    /// the caller.
    /// </summary>
    public AckRankingReward()
    {
        m_strPacketCmd = ((int)PACKET_ACK.RANKING_REWARD).ToString();
    }
}

public class AckRankingRewardFactory : Game.Network.PacketFactory
    {
    public AckRankingRewardFactory()
        : base()
    {

    }
    public override string GetPacketCmd()
    {
        return ((int)PACKET_ACK.RANKING_REWARD).ToString();
    }
    public override PacketBase Create(SFSObject data)
    {
        AckRankingReward pktAck = new AckRankingReward();
        return pktAck;
    }
}

/*149*Command:702 147*Content:
 * {"totalLeftTime":30,"startReq":1,"armyList":[{"soldierType":1,"soldierNum":10}],
 * "fightEndTime":1448067008236,"monsters":[{"remainHP":0,"state":1,"type":2}],
 * "monstersLeftTime":30}*/
/// <summary>
/// 进入世界BOSS地图
/// </summary>
public class AckRobMonsterEnterBattle : PacketBase
{
    /// <summary>
    /// Apart from the command string, every field keeps its default of 0 or null until other code
    /// assigns it, since the constructor sets nothing else.
    /// </summary>
    public int m_iSceneID;
    public long m_lLeftTime;
    public long m_lMaxLeftTime;
    public long m_lEndTime;
    public DeployPlayerArmyInfo[] m_lstPlayerArmys;
    public List<RobMonster> m_lstMonster;
    public AckRobMonsterEnterBattle()
    {
        // The command must match the server's enter-battle command.
        m_strPacketCmd = ((int)PACKET_ACK.ROB_MONSTER_ENTER_BATTLE).ToString();
    }
}
