/*
 * Reads the game's key/value configuration and turns it into typed settings. The
 * ConfigTableManager constructor calls LoadText, which loads the "Config" text as a list of
 * strings and reads it two entries at a time into ConfigTable pairs. Those pairs go into a
 * dictionary where the first occurrence of each key wins. LoadText then looks up every required
 * key by its exact, case-sensitive name and parses the value into its own field, reading decimals
 * with the invariant culture. Callers read the results through properties, and a few properties
 * also have setters whose writes last until LoadText runs again.
 */
using System.Collections.Generic;


/// <summary>
/// One configuration entry: a key and its raw string value, with no parsing done here.
/// </summary>
internal class ConfigTable : BaseTable
{
    string m_strKey;
    string m_strVal;

    /// <summary>
    /// The public setters let code build an entry without ReadText; AddConfig then uses Key as the
    /// dictionary key.
    /// </summary>
    public string Key
    {
        set { m_strKey = value; }
        get { return m_strKey; }
    }

    public string Val
    {
        set { m_strVal = value; }
        get { return m_strVal; }
    }

    /// <summary>
    /// Consumes exactly two entries, key then value, and advances the shared index by two. An
    /// odd-length list makes the final value read run past the end and throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    public override void ReadText(List<string> lstInfo, ref int index)
	{
        m_strKey = lstInfo[index++];
        m_strVal = lstInfo[index++];
	}    
}


/// <summary>
/// Parsed configuration loaded at construction. The dictionary keeps the raw pairs, and the typed
/// fields hold values derived from them.
/// </summary>
internal class ConfigTableManager : Game.Base.Singleton<ConfigTableManager>
{
    /// <summary>
    /// Raw entries keyed by exact config name. Only AddConfig fills it and nothing clears it, so
    /// repeated LoadText calls keep the first value ever stored for each key.
    /// </summary>
    private Dictionary<string, ConfigTable> m_mapConfig = new Dictionary<string, ConfigTable>();

    // 建筑建造加速百分比
    private float m_fBuildSpeed;
    // 英雄建造功力
    private float m_fBuildHeroSpeed;
    // 英雄建造等级步长
    private int m_iHeroBuildingThreshold;
    // 战斗前X分钟准备
    private int m_iReadyWarTime;
    // 战斗X分钟剩余时间
    private int m_iRemainTime;
    // 战斗X分钟战斗时间
    private int m_iFightTime;
    // 战斗X分钟撤退时间
    private int m_iOutTime;
    // 战斗X分钟战斗时间(闯关)
    private int m_iFightMonsterTime;
    // 封地税收
    private int[] m_lstFieldMoney;
    // 战斗X秒一回合
    private int m_iWarRoundTime;
    // 国家动员X小时
    private int m_iCountryMobilizeTime;
    // 国家动员一周数量
    private int m_iCountryMobilizeCountPerWeek;
    // 国家动员最大同时数量
    private int m_iCountryMobilizeCountMax;
    // 国家每周最大事件数量
    private int m_iCountryEventNum;
    // 国家选举X小时
    private float m_fCountryElectionTime;
    // 国家选举间隔
    private float m_fCountryElectionInterval;
    // 玩家选举间隔
    private int m_iRoleElectionInterval;
    // 国家动员几率
    private int m_iCountryMobilizeRate;
    // 每次元宝搜索花费
    private int m_iGoldSearchCost;
    // 搜索英雄用时（作废）
    private int m_iHeroSearchTime;
    // 角色初始食物
    private int m_iRoleInitFoodNum;
    // 角色初始木头
    private int m_iRoleInitWoodNum;
    // 角色初始银币
    private int m_iRoleInitMoneyNum;
    // 角色初始铁
    private int m_iRoleInitIronNum;
    // 角色初始元宝
    private int m_iRoleInitGoldNum;
    // 角色初始食物产出
    private int m_iRoleIncFoodNum;
    // 角色初始木头产出
    private int m_iRoleIncWoodNum;
    // 角色初始银币产出
    private int m_iRoleIncMoneyNum;
    // 角色初始铁产出
    private int m_iRoleIncIronNum;
    // 角色初始服务值
    private int m_iRoleInitServiceValue;
    // 角色每日免费英雄
    private int m_iRoleHireHeroNumPerDay;
    // 角色资源上限
    private long m_lRoleResourceMaxNum;
    // 排行榜最大数量
    private int m_iMaxRankingNum;
    // 个人胜负，攻方损失兵力比例
    private float m_fPvpAttackLossRate;
    // 个人胜负，守方损失兵力比例
    private float m_fPvpDefenceLossRate;
    // 怪物战损失兵力比例
    private float m_fMonsterLossRate;
    // 数据库服务器
    private string m_strDbServer;
    // 封地初始兵力
    private int m_iFieldInitSoldierNum;
    // 个人战功排行榜最大数量
    private int m_iRankingMaxNum;
    // 玩家PVP保护等级
    private int m_iPvpProtectLevel;
    // 排行榜显示上名数量
    private int m_iRankingPrevNum;
    // 排行榜显示下名数量
    private int m_iRankingPostNum;
    // 排行榜奖励内容
    private string m_strRankingRewardInfo;
    // 角色前五次搜索英雄ID
    private int[] m_lstFirstSearchHeroID;
    // 刷新地图时间
    private int m_iRefreshAreaMapTime;
    // 军事状态信息
    private string[] m_lstArmyStateInfo;
    // PVP虚拟玩家ID
    private int m_iPvpVirtualPlayer;
    // PVP掠夺资源比例
    private float m_fPvpResourcesRatio;
    // PVP破坏建筑比例
    private float m_fPvpBuildingValueRatio;
    // 怪物重置时间
    private int m_iMonsterResetInterval;
    // 国家聊天所开放主公等级
    private int m_iChatCountryLevel;
    // 国家聊天间隔
    private int m_iChatCountryInterval;
    // 国家选举服务值
    private int m_iCountryElectionServiceValue;
    // 国家选票服务值
    private int m_iCountryVoteServiceValue;
    // 国家扩张最大数量
    private int m_iCountryExpandMaxNum;
    // 服务器时区
    private string m_strServerTimeZone;
    // 迁移封地所需银币
    private int m_iFieldMoveMoney;
    // 远程召唤军团的次数
    private int m_iLegionMobilizeCountWeek;
    // 征召军团的上限
    private int m_iLegionMobilizeCountMaxLeft;
    // 战斗力PVP系数A
    private float m_fFightPointRateA;
    // 战斗力PVP系数B
    private float m_fFightPointRateB;
    // 每个加速道具的秒数
    private int m_iSecondPerItem;

    // 排行损失比
    private float m_fRankingLostRate;
	// 进入游戏赠送的道具ID
	private int m_nEnterGameItemID;
	// 选择国家提示
	private string m_sSelCountry;
	// 进入游戏奖励说明
	private string m_sEnterGameJiangLiShuoMing;
	// 创建军团的等级
	private int m_nCreateLegionLv;
	// 创建军团需要的银币数量
	private int m_nCreateLegionMoney;
	// 排行榜更新时间
	private float m_ftopListUpdateCycle;
	// 渠道奖励道具id
	private int m_nchannelRewardItemID;
	// 为付费用户填写白名单
	private int m_nopenWhiteList;
	// pvp搜索等级范围差量
	private int m_npvpSearchLevelDiff;
	// log生成时间
	private int m_nlogGenerateInterval;
	// log文件大小
	private int m_nlogFileMaxSize;
	// 怪物兵力恢复率
	private float m_fMonsterRecoverNum;
	// 怪物初始兵力
	private int m_iMonsterInitNum;
	// 开放城市索引值
	private int m_iOpenCityLimit;
	// 是否开启付费验证
	private int m_iEnablePay;
	// 服务器开启时间
	private string m_strServerStartTime;
	// 玩家付费率
	private int m_iPayRatio;
	// 大区ID(1,2,3,4 ...)
	private int m_iServerIndex;
	// 游戏服务器IP
	private string m_strServerIP;
	// 充值服务器IP
	private string m_strPayServerIP;
	// 日志服务器ip
	private string m_strLogServerIP;
	// 搜索英雄敏感参数
	private int m_iSerchHeroParam;
	// 国家PVP掠夺系数
	private float m_iPvpCountryResourcesRatio;
    // 军队行军加速系数
    private float m_fArmyMarchSpeedUpRatio;

	// 怪物军队最大数量
	private int m_iMonsterMaxPointNum;
    // 训练值专精一次花费元宝
    private int m_iTrainProYuanBao;

	// 个人秘术BEST
	private int m_iBest_Param;
	// 个人秘术比率
	private float m_iRatio_Param;
	// 个人秘术HPRatio(二级属性的血量使用)
	private float m_fFP_Param_HP;

    /// <summary>
    /// Loading happens inside the constructor, so a missing key or an unparsable value throws out
    /// of construction itself.
    /// </summary>
    public ConfigTableManager()
    {
        LoadText();
    }

    /// <summary>
    /// Parsed from key "buildspeed" with the invariant culture, so text like "0.5" reads as one
    /// half regardless of the machine's locale.
    /// </summary>
    public float FBuildSpeed
    {
        get
        {
            return m_fBuildSpeed;
        }
    }

    public float FBuildHeroSpeed
    {
        get
        {
            return m_fBuildHeroSpeed;
        }
    }

    /// <summary>
    /// Integer from key "heroBuildingThreshold"; a decimal value in the config would make int.Parse
    /// throw.
    /// </summary>
    public int IHeroBuildingThreshold
    {
        get
        {
            return m_iHeroBuildingThreshold;
        }
    }

    public int IReadyWarTime
    {
        get
        {
            return m_iReadyWarTime;
        }
    }

    public int IRemainTime
    {
        get
        {
            return m_iRemainTime;
        }
    }

    public int IFightTime
    {
        get
        {
            return m_iFightTime;
        }
    }

    public int IOutTime
    {
        get
        {
            return m_iOutTime;
        }
    }

    public int IFightMonsterTime
    {
        get
        {
            return m_iFightMonsterTime;
        }
    }

    /// <summary>
    /// Returns the stored array itself, so writing to an element changes what every later caller
    /// sees. Index 0 holds key "fiefmoney1" and index 4 holds "fiefmoney5".
    /// </summary>
    public int[] LstFieldMoney
    {
        get
        {
            return m_lstFieldMoney;
        }
    }

    public int IWarRoundTime
    {
        get
        {
            return m_iWarRoundTime;
        }
    }

    public int ICountryMobilizeTime
    {
        get
        {
            return m_iCountryMobilizeTime;
        }
    }

    public int ICountryMobilizeCountPerWeek
    {
        get
        {
            return m_iCountryMobilizeCountPerWeek;
        }
    }

    /// <summary>
    /// Comes from key "countrymobcountconcurrent".
    /// </summary>
    public int ICountryMobilizeCountMax
    {
        get
        {
            return m_iCountryMobilizeCountMax;
        }
    }

    public int ICountryEventNum
    {
        get
        {
            return m_iCountryEventNum;
        }
    }

    /// <summary>
    /// Parsed as a float, unlike IRoleElectionInterval, so fractional values such as 1.5 are
    /// accepted.
    /// </summary>
    public float FCountryElectionTime
    {
        get
        {
            return m_fCountryElectionTime;
        }
    }

    public float FCountryElectionInterval
    {
        get
        {
            return m_fCountryElectionInterval;
        }
    }

    public int IRoleElectionInterval
    {
        get
        {
            return m_iRoleElectionInterval;
        }
    }

    /// <summary>
    /// Comes from key "countrymobbattleratio" and is parsed as an integer, so decimal text would
    /// throw.
    /// </summary>
    public int ICountryMobilizeRate
    {
        get
        {
            return m_iCountryMobilizeRate;
        }
    }

    public int IGoldSearchCost
    {
        get
        {
            return m_iGoldSearchCost;
        }
    }

    /// <summary>
    /// Comes from key "heroreadytime".
    /// </summary>
    public int IHeroSearchTime
    {
        get
        {
            return m_iHeroSearchTime;
        }
    }

    public int IRoleInitFoodNum
    {
        get
        {
            return m_iRoleInitFoodNum;
        }
    }

    public int IRoleInitWoodNum
    {
        get
        {
            return m_iRoleInitWoodNum;
        }
    }

    public int IRoleInitMoneyNum
    {
        get
        {
            return m_iRoleInitMoneyNum;
        }
    }

    public int IRoleInitIronNum
    {
        get
        {
            return m_iRoleInitIronNum;
        }
    }

    public int IRoleInitGoldNum
    {
        get
        {
            return m_iRoleInitGoldNum;
        }
    }

    public int IRoleIncFoodNum
    {
        get
        {
            return m_iRoleIncFoodNum;
        }
    }

    public int IRoleIncWoodNum
    {
        get
        {
            return m_iRoleIncWoodNum;
        }
    }

    public int IRoleIncMoneyNum
    {
        get
        {
            return m_iRoleIncMoneyNum;
        }
    }

    public int IRoleIncIronNum
    {
        get
        {
            return m_iRoleIncIronNum;
        }
    }

    public int IRoleInitServiceValue
    {
        get
        {
            return m_iRoleInitServiceValue;
        }
    }

    /// <summary>
    /// Comes from key "heroDayHireNum".
    /// </summary>
    public int IRoleHireHeroNumPerDay
    {
        get
        {
            return m_iRoleHireHeroNumPerDay;
        }
    }

    /// <summary>
    /// Parsed as a long, unlike the other counts, so values above int.MaxValue (2147483647) are
    /// accepted.
    /// </summary>
    public long LRoleResourceMaxNum
    {
        get
        {
            return m_lRoleResourceMaxNum;
        }
    }

    public int IMaxRankingNum
    {
        get
        {
            return m_iMaxRankingNum;
        }
    }

    public float FPvpAttackLossRate
    {
        get
        {
            return m_fPvpAttackLossRate;
        }
    }

    public float FPvpDefenceLossRate
    {
        get
        {
            return m_fPvpDefenceLossRate;
        }
    }

    public float FMonsterLossRate
    {
        get
        {
            return m_fMonsterLossRate;
        }
    }

    /// <summary>
    /// Raw string from key "DBServer". Keys are case-sensitive, so an entry named "dbserver" would
    /// not match.
    /// </summary>
    public string StrDbServer
    {
        get
        {
            return m_strDbServer;
        }
    }

    public int IFieldInitSoldierNum
    {
        get
        {
            return m_iFieldInitSoldierNum;
        }
    }

    public int IRankingMaxNum
    {
        get
        {
            return m_iRankingMaxNum;
        }
    }

    public int IPvpProtectLevel
    {
        get
        {
            return m_iPvpProtectLevel;
        }
    }

    public int IRankingPrevNum
    {
        get
        {
            return m_iRankingPrevNum;
        }
    }

    public int IRankingPostNum
    {
        get
        {
            return m_iRankingPostNum;
        }
    }

    /// <summary>
    /// Raw text from key "rankingRewardInfo", returned unparsed.
    /// </summary>
    public string StrRankingRewardInfo
    {
        get
        {
            return m_strRankingRewardInfo;
        }
    }

    /// <summary>
    /// Follows the same shared-array rule as LstFieldMoney. Index j holds key "firstSearchHeroID" +
    /// (j + 1), so index 0 maps to "firstSearchHeroID1".
    /// </summary>
    public int[] LstFirstSearchHeroID
    {
        get
        {
            return m_lstFirstSearchHeroID;
        }
    }

    public int IRefreshAreaMapTime
    {
        get
        {
            return m_iRefreshAreaMapTime;
        }
    }

    /// <summary>
    /// Eight strings whose keys are zero-based, unlike the other arrays: index 0 reads
    /// "armyStateInfo0" and index 7 reads "armyStateInfo7".
    /// </summary>
    public string[] LstArmyStateInfo
    {
        get
        {
            return m_lstArmyStateInfo;
        }
    }

    public int IPvpVirtualPlayer
    {
        get
        {
            return m_iPvpVirtualPlayer;
        }
    }


    public float FPvpResourcesRatio
    {
        get
        {
            return m_fPvpResourcesRatio;
        }
    }

    public float FPvpBuildingValueRatio
    {
        get
        {
            return m_fPvpBuildingValueRatio;
        }
    }

    public int IMonsterResetInterval
    {
        get
        {
            return m_iMonsterResetInterval;
        }
    }

    public int IChatCountryLevel
    {
        get
        {
            return m_iChatCountryLevel;
        }
    }

    public int IChatCountryInterval
    {
        get
        {
            return m_iChatCountryInterval;
        }
    }

    public int ICountryElectionServiceValue
    {
        get
        {
            return m_iCountryElectionServiceValue;
        }
    }

    public int ICountryVoteServiceValue
    {
        get
        {
            return m_iCountryVoteServiceValue;
        }
    }

    public int ICountryExpandMaxNum
    {
        get
        {
            return m_iCountryExpandMaxNum;
        }
    }

    /// <summary>
    /// Kept as the raw configured string; nothing here converts it into a time zone object.
    /// </summary>
    public string StrServerTimeZone
    {
        get
        {
            return m_strServerTimeZone;
        }
    }


    public int IFieldMoveMoney
    {
        get
        {
            return m_iFieldMoveMoney;
        }
    }

    /// <summary>
    /// Loaded from key "legionMobCount". The setter changes the value in memory only, and a later
    /// LoadText overwrites it from the config again.
    /// </summary>
    public int ILegionMobilizeCountWeek
    {
        get
        {
            return m_iLegionMobilizeCountWeek;
        }
        set
        {
            m_iLegionMobilizeCountWeek = value;
        }
    }

    public int ILegionMobilizeCountMaxLeft
    {
        get
        {
            return m_iLegionMobilizeCountMaxLeft;
        }
        set
        {
            m_iLegionMobilizeCountMaxLeft = value;
        }
    }

    /// <summary>
    /// Loaded from "fightPointRateA"; like the other settable properties, a write lasts only until
    /// the next LoadText.
    /// </summary>
    public float FFightPointRateA
    {
        get
        {
            return m_fFightPointRateA;
        }
        set
        {
            m_fFightPointRateA = value;
        }
    }

    public float FFightPointRateB
    {
        get
        {
            return m_fFightPointRateB;
        }
        set
        {
            m_fFightPointRateB = value;
        }
    }

    /// <summary>
    /// Loaded from key "secondPerSpeedUpProp".
    /// </summary>
    public int ISecondPerItem
    {
        get
        {
            return m_iSecondPerItem;
        }
        set
        {
            m_iSecondPerItem = value;
        }
    }

    /// <summary>
    /// Loaded from key "rankLossRate".
    /// </summary>
    public float FRankingLostRate 
    {
        get
        {
            return m_fRankingLostRate;
        }

        set
        {
            m_fRankingLostRate = value;
        }
    }
	
	public int EnterGameItemID
	{
		get
		{
			return m_nEnterGameItemID;
		}

	}

	public string SelCountry
	{
		get
		{
			return m_sSelCountry;
		}
	}
	
	/// <summary>
	/// Loaded from key "enterGameJingLiShuoMing".
	/// </summary>
	public string EnterGameJiangliShuoMing
	{
		get
		{
			return m_sEnterGameJiangLiShuoMing;
		}
	}
	
	public int CreateLegionLv
	{
		get
		{
			return m_nCreateLegionLv;
		}
	}
	
	public int CreateLegionMoney
	{
		get
		{
			return m_nCreateLegionMoney;
		}
	}
	
	/// <summary>
	/// A float loaded from key "topListUpdateCycle".
	/// </summary>
	public float GetTopListUpdateCycle
	{
		get
		{
			return m_ftopListUpdateCycle;
		}
	}
	
	public int ChannelRewardItemID
	{
		get
		{
			return m_nchannelRewardItemID;
		}
	}
	
	public int OpenWhiteList
	{
		get
		{
			return m_nopenWhiteList;
		}
	}
	
	/// <summary>
	/// Loaded from key "pvpSearchLevelDiff".
	/// </summary>
	public int PvpSearchLevelIDiff
	{
		get
		{
			return m_npvpSearchLevelDiff;
		}
	}
	
	public int LogGenerateInterval
	{
		get
		{
			return m_nlogGenerateInterval;
		}
	}
	
	public int LogFileMaxSize
	{
		get
		{
			return m_nlogFileMaxSize;
		}
	}
	
	public float FMonsterRecoverNum
	{
		get
		{
			return m_fMonsterRecoverNum;
		}
	}
	
	/// <summary>
	/// Loaded from "monsterInitNum"; it is settable like the properties above.
	/// </summary>
	public int IMonsterInitNum
	{
		get
		{
			return m_iMonsterInitNum;
		}
		set
		{
			m_iMonsterInitNum = value;
		}
	}
	
	public int OpenCityLimit
	{
		get
		{
			return m_iOpenCityLimit;
		}
	}
	
	public int EnablePay
	{
		get
		{
			return m_iEnablePay;
		}
	}
	
	/// <summary>
	/// Raw string from key "serverStartTime"; no date parsing happens here.
	/// </summary>
	public string ServerStartTime
	{
		get
		{
			return m_strServerStartTime;
		}
	}
	
	public int PayRatio
	{
		get
		{
			return m_iPayRatio;
		}
	}
	
	/// <summary>
	/// Loaded from key "ServerIndex", which must match with its capital letters.
	/// </summary>
	public int ServerIndex
	{
		get
		{
			return m_iServerIndex;
		}
	}

	public string ServerIP
	{
		get
		{
			return m_strServerIP;
		}
	}
	
	public string PayServerIP
	{
		get
		{
			return m_strPayServerIP;
		}

	}

	/// <summary>
	/// Loaded from key "LogDBServerIP".
	/// </summary>
	public string LogServerIP
	{
		get
		{
			return m_strLogServerIP;
		}
	}
	
	/// <summary>
	/// Loaded from key "HeroSearchParam".
	/// </summary>
	public int SerchHeroParam
	{
		get
		{
			return m_iSerchHeroParam;
		}
	}

    /// <summary>
    /// A float parsed from key "pvpCountryResourcesRatio" with the invariant culture.
    /// </summary>
    public float PvpCountryResourcesRatio
	{
		get
		{
            return m_iPvpCountryResourcesRatio;
		}
	}

    /// <summary>
    /// Loaded from key "armySpeedUpRatio".
    /// </summary>
    public float FArmyMarchSpeedUpRatio
    {
        get
        {
            return m_fArmyMarchSpeedUpRatio;
        }
    }
	
	public int IMonsterMaxPointNum
	{
		get
		{
			return m_iMonsterMaxPointNum;
		}
	}
	
	/// <summary>
	/// Loaded as an integer from key "heroExpertTrainCostCold".
	/// </summary>
	public int TRAIN_PRO_YUANBAO
	{
		get
		{
			return m_iTrainProYuanBao;
		}
	}
	
	/// <summary>
	/// Loaded as an integer from key "fpParamBase".
	/// </summary>
	public int IBest_Param
	{
		get
		{
			return m_iBest_Param;
		}
	}
	
	/// <summary>
	/// A float loaded from key "fpParamRatio".
	/// </summary>
	public float IRatio_Param
	{
		get
		{
			return m_iRatio_Param;
		}
	}
	
	/// <summary>
	/// Loaded from "fpParamHPRatio"; it is settable, and a write lasts until the next LoadText.
	/// </summary>
	public float FFP_Param_HP
	{
		get
		{
			return m_fFP_Param_HP;
		}

		set
		{
			m_fFP_Param_HP = value;
		}
	}

    /// <summary>
    /// Stores an entry only if its key is new, so duplicates are dropped silently. If "fighttime"
    /// appears with 10 and later with 20, IFightTime becomes 10.
    /// </summary>
    private void AddConfig(ConfigTable table)
    {
        if (!m_mapConfig.ContainsKey(table.Key))
        {
            m_mapConfig.Add(table.Key, table);
        }
    }

    /// <summary>
    /// Public, so it can run again after construction. It re-reads every typed field, but because
    /// the dictionary is never cleared, old entries still win over reloaded ones with the same key.
    /// </summary>
    public void LoadText()
    {
        // The returned list is read as alternating key and value strings.
        List<string> list = Game.Utili.CFile.LoadUnityText("Config");

        int i = 0;
        // Each pass consumes two entries through ReadText, which advances i. An empty list skips
        // the loop, and the first lookup below then throws KeyNotFoundException.
        while (i < list.Count)
        {
            ConfigTable table = new ConfigTable();
            table.ReadText(list, ref i);
            AddConfig(table);
        }

        // Every lookup uses the indexer, so a missing key throws KeyNotFoundException and stops
        // loading midway. Fields assigned before that point keep their new values; later ones keep
        // their previous values. Decimals use the invariant culture, while integers use the
        // default int.Parse.
        m_fBuildSpeed = float.Parse(m_mapConfig["buildspeed"].Val, System.Globalization.CultureInfo.InvariantCulture);
        m_fBuildHeroSpeed = float.Parse(m_mapConfig["buildherospeed"].Val, System.Globalization.CultureInfo.InvariantCulture);
        m_iHeroBuildingThreshold = int.Parse(m_mapConfig["heroBuildingThreshold"].Val);
        m_iReadyWarTime = int.Parse(m_mapConfig["readywartime"].Val);
        m_iRemainTime = int.Parse(m_mapConfig["remaintime"].Val);
        m_iFightTime = int.Parse(m_mapConfig["fighttime"].Val);
        m_iOutTime = int.Parse(m_mapConfig["outtime"].Val);
        m_iFightMonsterTime = int.Parse(m_mapConfig["fightmonstertime"].Val);
        // Five values from keys "fiefmoney1" to "fiefmoney5": j = 0 builds "fiefmoney" + 1.
        m_lstFieldMoney = new int[5];
        for (int j = 0; j < m_lstFieldMoney.Length; ++j)
        {
            m_lstFieldMoney[j] = int.Parse(m_mapConfig["fiefmoney" + (j + 1)].Val);
        }

        m_iWarRoundTime = int.Parse(m_mapConfig["warroundtime"].Val);
        m_iCountryMobilizeTime = int.Parse(m_mapConfig["countrymobilizetime"].Val);
        m_iCountryMobilizeCountPerWeek = int.Parse(m_mapConfig["countrymobcountperweek"].Val);
        m_iCountryMobilizeCountMax = int.Parse(m_mapConfig["countrymobcountconcurrent"].Val);
        m_iCountryEventNum = int.Parse(m_mapConfig["countryeventnum"].Val);
        m_fCountryElectionTime = float.Parse(m_mapConfig["countryelecttime"].Val, System.Globalization.CultureInfo.InvariantCulture);
        m_fCountryElectionInterval = float.Parse(m_mapConfig["countryelectinterval"].Val, System.Globalization.CultureInfo.InvariantCulture);
        m_iRoleElectionInterval = int.Parse(m_mapConfig["roleelectinterval"].Val);
        m_iCountryMobilizeRate = int.Parse(m_mapConfig["countrymobbattleratio"].Val);
        m_iGoldSearchCost = int.Parse(m_mapConfig["goldSearchCost"].Val);
        m_iHeroSearchTime = int.Parse(m_mapConfig["heroreadytime"].Val);
        m_iRoleInitFoodNum = int.Parse(m_mapConfig["initFoodNum"].Val);
        m_iRoleInitWoodNum = int.Parse(m_mapConfig["initWoodNum"].Val);
        m_iRoleInitMoneyNum = int.Parse(m_mapConfig["initMoneyNum"].Val);
        m_iRoleInitIronNum = int.Parse(m_mapConfig["initIronNum"].Val);
        m_iRoleInitGoldNum = int.Parse(m_mapConfig["initGoldNum"].Val);
        m_iRoleIncFoodNum = int.Parse(m_mapConfig["initIncFoodNum"].Val);
        m_iRoleIncWoodNum = int.Parse(m_mapConfig["initIncWoodNum"].Val);
        m_iRoleIncMoneyNum = int.Parse(m_mapConfig["initIncMoneyNum"].Val);
        m_iRoleIncIronNum = int.Parse(m_mapConfig["initIncIronNum"].Val);
        m_iRoleInitServiceValue = int.Parse(m_mapConfig["initServiceValue"].Val);
        m_iRoleHireHeroNumPerDay = int.Parse(m_mapConfig["heroDayHireNum"].Val);
        // Parsed with long.Parse, the only 64-bit setting.
        m_lRoleResourceMaxNum = long.Parse(m_mapConfig["resourceMaxNum"].Val);
        m_iMaxRankingNum = int.Parse(m_mapConfig["rankingNum"].Val);
        m_fPvpAttackLossRate = float.Parse(m_mapConfig["pvpAttackLossRate"].Val, System.Globalization.CultureInfo.InvariantCulture);
        m_fPvpDefenceLossRate = float.Parse(m_mapConfig["pvpDefenceLossRate"].Val, System.Globalization.CultureInfo.InvariantCulture);
        m_fMonsterLossRate = float.Parse(m_mapConfig["monsterLossRate"].Val, System.Globalization.CultureInfo.InvariantCulture);
        // String settings are stored as-is, with no trimming or checks.
        m_strDbServer = m_mapConfig["DBServer"].Val;
        m_iFieldInitSoldierNum = int.Parse(m_mapConfig["fieldInitSoldierNum"].Val);
        m_iRankingMaxNum = int.Parse(m_mapConfig["rankingMaxNum"].Val);
        m_iPvpProtectLevel = int.Parse(m_mapConfig["pvpProtectLevel"].Val);
        m_iRankingPrevNum = int.Parse(m_mapConfig["rankingPrevNum"].Val);
        m_iRankingPostNum = int.Parse(m_mapConfig["rankingPostNum"].Val);
        m_strRankingRewardInfo = m_mapConfig["rankingRewardInfo"].Val;
        // Keys add j + 1, so the five entries are "firstSearchHeroID1" to "firstSearchHeroID5".
        m_lstFirstSearchHeroID = new int[5];
        for (int j = 0; j < m_lstFirstSearchHeroID.Length; ++j)
        {
            m_lstFirstSearchHeroID[j] = int.Parse(m_mapConfig["firstSearchHeroID" + (j + 1)].Val);
        }
        m_iRefreshAreaMapTime = int.Parse(m_mapConfig["refreshAreaMapTime"].Val);
        // Keys here append j itself rather than j + 1, so they run from "armyStateInfo0" to
        // "armyStateInfo7".
        m_lstArmyStateInfo = new string[8];
        for (int j = 0; j < m_lstArmyStateInfo.Length; ++j)
        {
            m_lstArmyStateInfo[j] = m_mapConfig["armyStateInfo" + j].Val;
        }
        m_iPvpVirtualPlayer = int.Parse(m_mapConfig["pvpVirtualPlayer"].Val);
        m_fPvpResourcesRatio = float.Parse(m_mapConfig["pvpResourcesRatio"].Val, System.Globalization.CultureInfo.InvariantCulture);
        m_fPvpBuildingValueRatio = float.Parse(m_mapConfig["pvpBuildingValueRatio"].Val, System.Globalization.CultureInfo.InvariantCulture);
        m_iMonsterResetInterval = int.Parse(m_mapConfig["monsterResetInterval"].Val);
        m_iChatCountryLevel = int.Parse(m_mapConfig["chatCountryLevel"].Val);
        m_iChatCountryInterval = int.Parse(m_mapConfig["chatCountryInterval"].Val);
        m_iCountryElectionServiceValue = int.Parse(m_mapConfig["countryElectServiceValue"].Val);
        m_iCountryVoteServiceValue = int.Parse(m_mapConfig["countryVoteServiceValue"].Val);
        m_iCountryExpandMaxNum = int.Parse(m_mapConfig["countryExpandMaxNum"].Val);
        m_strServerTimeZone = m_mapConfig["serverTimeZone"].Val;
        m_iFieldMoveMoney = int.Parse(m_mapConfig["fieldMoveMoney"].Val);
        // These values also have public setters, and reloading replaces any value written through
        // them.
        m_iLegionMobilizeCountWeek = int.Parse(m_mapConfig["legionMobCount"].Val);
        m_iLegionMobilizeCountMaxLeft = int.Parse(m_mapConfig["legionMobCountMaxLeft"].Val);
        m_fFightPointRateA = float.Parse(m_mapConfig["fightPointRateA"].Val, System.Globalization.CultureInfo.InvariantCulture);
        m_fFightPointRateB = float.Parse(m_mapConfig["fightPointRateB"].Val, System.Globalization.CultureInfo.InvariantCulture);
        m_iSecondPerItem = int.Parse(m_mapConfig["secondPerSpeedUpProp"].Val);
        m_fRankingLostRate = float.Parse(m_mapConfig["rankLossRate"].Val, System.Globalization.CultureInfo.InvariantCulture);
        
		m_nEnterGameItemID = int.Parse(m_mapConfig["enterGameItemID"].Val);
		m_sSelCountry = m_mapConfig["selectCountry"].Val;
		m_sEnterGameJiangLiShuoMing = m_mapConfig["enterGameJingLiShuoMing"].Val;
		// Key names do not always match property names; for example, "levelToCreateLegion" feeds
		// CreateLegionLv.
		m_nCreateLegionLv = int.Parse(m_mapConfig["levelToCreateLegion"].Val);
		m_nCreateLegionMoney = int.Parse(m_mapConfig["moneyToCreateLegion"].Val);
		m_ftopListUpdateCycle = float.Parse(m_mapConfig["topListUpdateCycle"].Val, System.Globalization.CultureInfo.InvariantCulture);
		m_nchannelRewardItemID = int.Parse(m_mapConfig["channelRewardItemID"].Val);
		m_nopenWhiteList = int.Parse(m_mapConfig["openWhiteList"].Val);
		m_npvpSearchLevelDiff = int.Parse(m_mapConfig["pvpSearchLevelDiff"].Val);
		m_nlogGenerateInterval = int.Parse(m_mapConfig["logGenerateInterval"].Val);
		m_nlogFileMaxSize = int.Parse(m_mapConfig["logFileMaxSize"].Val);
		m_fMonsterRecoverNum = float.Parse(m_mapConfig["monsterRecoverNum"].Val, System.Globalization.CultureInfo.InvariantCulture);
		m_iMonsterInitNum = int.Parse(m_mapConfig["monsterInitNum"].Val);
		m_iOpenCityLimit = int.Parse(m_mapConfig["openCityLimit"].Val);
		m_iEnablePay = int.Parse(m_mapConfig["enablePay"].Val);
		m_strServerStartTime = m_mapConfig["serverStartTime"].Val;
		m_iPayRatio = int.Parse(m_mapConfig["payRatio"].Val);
		// The keys in this block start with a capital letter and must match exactly.
		m_iServerIndex = int.Parse(m_mapConfig["ServerIndex"].Val);
		m_strServerIP = m_mapConfig["ServerIP"].Val;
		m_strPayServerIP = m_mapConfig["PayServerIP"].Val;
		m_strLogServerIP = m_mapConfig["LogDBServerIP"].Val;
		m_iSerchHeroParam = int.Parse(m_mapConfig["HeroSearchParam"].Val);
        m_iPvpCountryResourcesRatio = float.Parse(m_mapConfig["pvpCountryResourcesRatio"].Val, System.Globalization.CultureInfo.InvariantCulture);
        m_fArmyMarchSpeedUpRatio = float.Parse(m_mapConfig["armySpeedUpRatio"].Val, System.Globalization.CultureInfo.InvariantCulture);
		m_iMonsterMaxPointNum = int.Parse(m_mapConfig["monsterMaxPointNum"].Val);
        m_iTrainProYuanBao = int.Parse(m_mapConfig["heroExpertTrainCostCold"].Val);

		m_iBest_Param = int.Parse(m_mapConfig["fpParamBase"].Val);
		m_iRatio_Param = float.Parse(m_mapConfig["fpParamRatio"].Val, System.Globalization.CultureInfo.InvariantCulture);
		m_fFP_Param_HP = float.Parse(m_mapConfig["fpParamHPRatio"].Val, System.Globalization.CultureInfo.InvariantCulture);
	}
}
