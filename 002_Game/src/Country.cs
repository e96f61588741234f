/*
 * Holds the client's single copy of country data: notice and event text, four manager slots with
 * the king in slot 0, election rules and candidates, politics cities with per-city field,
 * expansion and battle values, three call-for-attack slots, and treasury and worship state. Most
 * members are plain accessors that are filled from outside. Update is the only part with behaviour
 * of its own: it counts the election timers and call timers down by 1000 per elapsed time unit,
 * measured with GameGUIUtility.GameRunTime. It depends on SyncLastTime having stored a start time.
 */
using System.Collections.Generic;
using Game.Base;
using CodeTitans.JSon;
using Game.Utili;

/// <summary>
/// Plain value record for one election candidate; the country keeps nine of them in a fixed array.
/// </summary>
public struct CountryElectionRoleDat
{
	private long m_iID;
	private string m_strName;
	private int m_iBattleValue;

	public long ID {
		set { m_iID = value; }
		get { return m_iID; }
	}
	
	public string Name {
		set { m_strName = value; }
		get { return m_strName; }
	}
	
	public int BattleValue {
		set { m_iBattleValue = value; }
		get { return m_iBattleValue; }
	}
}

public class Country : Singleton<Country>
{
	public const int MAX_COUNTRY_CALL 							= 3;					//国家召唤数量
	public const int COUNTRY_CALL_CITY_NONE						= -1;					//国家召唤数据说明未占用
	
	public const int MAX_ELECTION_ROLE 							= 9;					//角逐王位玩家数量
	public const int MAX_GOD_ITEM_NUM 							= 5;					//膜拜物品数量
	
	public const int MANAGER_KING 								= 0;					//国王ID
	public const int MANAGER_TYPE_0 							= 1;					//第一种类型
	public const int MANAGER_TYPE_1 							= 2;					//第二种类型
	public const int MANAGER_TYPE_2 							= 3;					//第三种类型
	public const int MANAGER_MAX								= 4;					//城市管理员最大数量
	
	//------------------------------------国家信息--------------------------
	private string m_strNotice;											//国家公告
	private string m_strLastEvent;										//国家最近变动
	private string[] m_lstEventLog;										//事件 LIST
	private string[] m_lstManagerRoleName = new string[MANAGER_MAX];		//城市管理员姓名
	private long[] m_lstManagersRoleID = new long[MANAGER_MAX];			//城市管理员ROLE_ID
	private bool m_bElectionRuleTop50 = false;						//前50名最继任者,高于玩家
	private bool m_bElectionRuleLastKing = false;						//是否是上一届的大王
	private CountryElectionRoleDat[] m_lstElectionRoleDats = new CountryElectionRoleDat[MAX_ELECTION_ROLE];			//角逐王位玩家信息
	private bool m_bIsTicketed = false;
	private ulong m_lNextElectionTime = 0;								//玩家竞选战倒计时
	private ulong m_lLeftElectionTime = 0;
	
	private int[] m_lstPoliticsCitys;									//政令城市
	private Dictionary<int, int> m_mapPoliticsCitysFields 
		= new Dictionary<int, int>();					//城市野将数量
	private Dictionary<int, int> m_mapPoliticsCitysExpendFields
		= new Dictionary<int, int>();				//可扩张数量
	private Dictionary<int, int> m_mapPoliticsCitysBattleValue
		= new Dictionary<int, int>();				//城市战斗值
    
	private int m_iCallForAttackCount = 0;				//剩余打召唤城市数量
	/// <summary>
	/// Run time at which Update last ticked. SyncLastTime sets it, and until then it is 0, so the
	/// first Update measures from time zero.
	/// </summary>
	private float m_fLastTime;  							//计时
	
	//------------------------------------国家召唤--------------------------
	private int[] m_lstCallForCityIDs = new int[MAX_COUNTRY_CALL];			//国家召唤城市
	/// <summary>
	/// Parallel to m_lstCallForCityIDs: slot i holds the countdown for the city in the same slot.
	/// </summary>
	private long[] m_lstCallForCityTimes = new long[MAX_COUNTRY_CALL];			//国家召唤剩余时间
	
	//--------------------------------------国库-----------------------------
	private bool m_bIsCanSalary = false;						//是否可以领取工资
	private bool m_bIsCanGod = false;						//是否膜拜
	private long m_lCountryMoney = 0;									//国库钱
	private int[] m_lstGodItems;										//膜拜的物品 IDS
	private int[] m_lstGodItemTypes;									//膜拜的物品 种类
	private int[] m_lstGodItemNums;									//膜拜的物品 数量
	private int m_iSelectItem;											//选择的物品
	
	public Country()
	{
		
	}

	public int []GodItemNums
	{
		get{return m_lstGodItemNums;}
		set{m_lstGodItemNums = value;}
	}
	
	public int []GodItemTypes
	{
		get{return m_lstGodItemTypes;}
		set{m_lstGodItemTypes = value;}
	}
	
	public int []GodItems
	{
		get{return m_lstGodItems;}
		set{m_lstGodItems = value;}
	}

	public int GodSelectItem
	{
		get{return m_iSelectItem;}
		set{m_iSelectItem = value;}
	}

	public int CallCityCount
	{
		get{return m_iCallForAttackCount;}
		set{m_iCallForAttackCount = value;}
	}
	
	public long Money
	{
		get{return m_lCountryMoney;}
		set{m_lCountryMoney = value;}
	}

	public bool CanSalary
	{
		get{return m_bIsCanSalary;}
		set{m_bIsCanSalary = value;}
	}
	
	public bool CanGod
	{
		get{return m_bIsCanGod;}
		set{m_bIsCanGod = value;}
	}
	
	/// <summary>
	/// Compares against slot MANAGER_KING only; unfilled slots hold 0, so roleID 0 matches while no
	/// king is set.
	/// </summary>
	public bool RoleIsKing(long roleID)
	{
		if (roleID == m_lstManagersRoleID[MANAGER_KING])
		{
			return true;
		}else{
			return false;
		}
	}
	
	/// <summary>
	/// Scans every slot, the king's included, and does not stop at the first match; the result is
	/// the same either way.
	/// </summary>
	public bool RoleIsManager(long roleID)
	{
		bool bReturn = false;
		for (int i = 0; i < m_lstManagersRoleID.Length; i++)
		{
			if (roleID == m_lstManagersRoleID[i])
			{
				bReturn = true;
			}
		}
		return bReturn;
	}
	
	public ulong LeftElectionTime
	{
		get{return m_lLeftElectionTime;}
		set{m_lLeftElectionTime = value;}
	}
	
	public CountryElectionRoleDat[] ElectionRoleDats
	{
		get{return m_lstElectionRoleDats;}
		set{m_lstElectionRoleDats = value;}
	}
	
	/// <summary>
	/// An index of MAX_COUNTRY_CALL or higher returns 0 instead of throwing; a negative index is
	/// not caught and throws from the array.
	/// </summary>
	public int GetCountryCall(int index)
	{
		if (index < m_lstCallForCityIDs.Length)
		{
			return m_lstCallForCityIDs[index];
		}
		return 0;
	}
	
	public void SetCountryCall(int index, int cityID)
	{
		if (index < m_lstCallForCityIDs.Length)
		{
			m_lstCallForCityIDs[index] = cityID;
		}else{
        }
	}
	
	public long GetCountryCallTime(int index)
	{
		if (index < m_lstCallForCityTimes.Length)
		{
			return m_lstCallForCityTimes[index];
		}
		return 0;
	}
	
	/// <summary>
	/// As in SetCountryCall, an index at or past the top end is dropped with no effect.
	/// </summary>
	public void SetCountryCallTime(int index, long time)
	{
		if (index < m_lstCallForCityTimes.Length)
		{
			m_lstCallForCityTimes[index] = time;
		}else{
		}
	}

	public bool ElectionRuleTop50
	{
		get{return m_bElectionRuleTop50;}
		set{m_bElectionRuleTop50 = value;}
	}
	
	public bool ElectionRuleLastKing
	{
		get{return m_bElectionRuleLastKing;}
		set{m_bElectionRuleLastKing = value;}
	}
	
	public int[] PoliticsCity
	{
		get{return m_lstPoliticsCitys;}
		set{m_lstPoliticsCitys = value;}
	}
	
	public int GetPoliticsCityFieldNum(int cityID)
	{
		if (m_mapPoliticsCitysFields.ContainsKey(cityID))
		{
			return m_mapPoliticsCitysFields[cityID];
		}
		return 0;
	}
	
	public int GetPoliticsCityExpendFieldNum(int cityID)
	{
		if (m_mapPoliticsCitysExpendFields.ContainsKey(cityID))
		{
			return m_mapPoliticsCitysExpendFields[cityID];
		}
		return 0;
	}
	
	public int GetPoliticsCityBattleValue(int cityID)
	{
		if (m_mapPoliticsCitysBattleValue.ContainsKey(cityID))
		{
			return m_mapPoliticsCitysBattleValue[cityID];
		}
		return 0;
	}
	
	/// <summary>
	/// Works as insert-or-replace: removing and re-adding an existing key leaves one entry with the
	/// new count.
	/// </summary>
	public void SetPoliticsCityFieldNum(int cityID, int fieldNum)
	{
		if (!m_mapPoliticsCitysFields.ContainsKey(cityID))
		{
			m_mapPoliticsCitysFields.Add(cityID, fieldNum);
		}
		else
		{
			m_mapPoliticsCitysFields.Remove(cityID);
			m_mapPoliticsCitysFields.Add(cityID, fieldNum);
		}
	}
	
	public void SetPoliticsCityExpendFieldNum(int cityID, int fieldNum)
	{
		if (!m_mapPoliticsCitysExpendFields.ContainsKey(cityID))
		{
			m_mapPoliticsCitysExpendFields.Add(cityID, fieldNum);
		}else{
			m_mapPoliticsCitysExpendFields.Remove(cityID);
			m_mapPoliticsCitysExpendFields.Add(cityID, fieldNum);
		}
	}
	
	public void SetPoliticsCityBattleValue(int cityID, int buildValue)
	{
		if (!m_mapPoliticsCitysBattleValue.ContainsKey(cityID))
		{
			m_mapPoliticsCitysBattleValue.Add(cityID, buildValue);
		}else{
			m_mapPoliticsCitysBattleValue.Remove(cityID);
			m_mapPoliticsCitysBattleValue.Add(cityID, buildValue);
		}
	}

	public bool IsTicketed
	{
		get{return m_bIsTicketed;}
		set{m_bIsTicketed = value;}
	}
	
	public string Notice
	{
		get{return m_strNotice;}
		set{m_strNotice = value;}
	}
	
	public string LastEvent
	{
		get{return m_strLastEvent;}
		set{m_strLastEvent = value;}
	}
	
	public string[] ManagerNames
	{
		get{return m_lstManagerRoleName;}
		set{m_lstManagerRoleName = value;}
	}
	
	/// <summary>
	/// The getters hand out the live arrays, so a caller's edits reach RoleIsKing and RoleIsManager
	/// directly.
	/// </summary>
	public long[] ManagerIDs
	{
		get{return m_lstManagersRoleID;}
		set{m_lstManagersRoleID = value;}
	}

	public ulong NextElectionTime
	{
		set{m_lNextElectionTime = value;}
		get{return m_lNextElectionTime;}
	}
	
	public void SyncLastTime()
	{
		m_fLastTime = GameGUIUtility.GameRunTime();
	}
	
	/// <summary>
	/// Ticks at most once per call, and only once more than one time unit has passed since
	/// m_fLastTime; it always returns true.
	/// </summary>
	public bool Update()
	{
		float subTime = GameGUIUtility.GameRunTime() - m_fLastTime;
		if (subTime > 1)
		{
			// The election timers are unsigned, so a value under 1000 is set to 0 instead of being
			// subtracted, which would wrap it to a huge number.
			if (m_lNextElectionTime < 1000)
			{
				m_lNextElectionTime = 0;
			}
			else
			{
				m_lNextElectionTime -= 1000;
			}
			if (m_lLeftElectionTime < 1000)
			{
				m_lLeftElectionTime = 0;
			}
			else
			{
				m_lLeftElectionTime -= 1000;
			}
			for (int i = 0; i < MAX_COUNTRY_CALL; i++)
			{
				long callTime = m_lstCallForCityTimes[i];
				// The call timers are signed and only tested for being positive, so a slot at 500
				// goes to -500 and is then left alone.
				if (callTime > 0)
				{
					callTime -= 1000;
					m_lstCallForCityTimes[i] = callTime;
				}
			}
			// Moves the reference time back by the overshoot so ticks do not drift. With subTime
			// 1.3 the next tick comes 0.7 units later. With subTime 3.5 the reference lands 2.5
			// units back, so the following calls tick again until they catch up.
			m_fLastTime = GameGUIUtility.GameRunTime() - (subTime-1);
		}
		return true;
	}
}
