/// <summary>
/// 表格定义宏
/// </summary>
public class TABLE_DEFINE
{
	/// <summary>
	/// 区域表
	/// </summary>
	public const string	AREA_TABLE_PATH					= "AreaTable";//区域表
    /// <summary>
    /// These values are resource names passed to CFile.LoadUnityText, not file paths with
    /// extensions. A value must match the asset name exactly, or the load for that table fails.
    /// </summary>
    public const string ABYSS_MONSTER_SCENE_TABLE = "AbyssMonsterScene";//深渊怪物房间场景表
    public const string ABYSS_MONSTER_TYPE_TABLE = "AbyssMonsterType";//深渊怪物表
    public const string ABYSS_MONSTER_HELP_TABLE= "AbyssHelpTable";//深渊怪物帮助表

	/// <summary>
	/// 国家表
	/// </summary>
	public const string	COUNTRY_TABLE_PATH				= "CountryTable";
	
	/// <summary>
	/// 城市表
	/// </summary>
	public const string CITY_TABLE_PATH					= "CityTable";
	public const string CITY_ROUTE_TABLE_PATH			= "CityRouteTable";
	public const string CITY_TYPE_TABLE_PATH			= "CityTypeTable";
	
	/// <summary>
	/// 建筑表
	/// </summary>
	public const string	BUILD_TABLE_PATH				= "BuildTable";
	public const string BUILD_POSITION_PATH				= "BuildPositionTable";
	

	/// <summary>
	/// 道具表
	/// </summary>
	public const string ITEM_TABLE_PATH					= "ItemTable";
	public const string ITEM_EXTEND_TABLE_PATH			= "ItemExtendTable";
	/// <summary>
	/// The identifier spelling is used as is; code refers to this exact name.
	/// </summary>
	public const string SHOP_TALBE_PATH					= "ShopTable";
	
	
	/// <summary>
	/// 部队表
	/// </summary>
	public const string SOLDIER_TABLE_PATH					= "SoldierTable";
	public const string SOLDIER_POSITION_TABLE_PATH			= "SoldierPositionTable";
	public const string BATTLE_POSITION_TABLE_PATH					= "BattlePositionTable";
	public const string SOLDIER_TYPE_RATIO_PATH					= "SoldierTypeRatio";
	
	/// <summary>
	/// 人物等级表
	/// </summary>
	public const string ROLE_LEVEL_TABLE_PATH				= "RoleLevelTable";
	public const string ROLE_LEVEL_EX_TABLE_PATH			= "RoleLevelExTable";
	
	/// <summary>
	/// 任务表
	/// </summary>
    public const string QUEST_TABLE_PATH = "QuestTable";
	
	/// <summary>
	/// 英雄表
	/// </summary>
	public const string	HERO_TABLE_PATH						= "HeroTable";

	/// <summary>
	/// The identifier spelling is used as is; code refers to this exact name.
	/// </summary>
	public const string ROLE_HONOUR_TABEL_PATH				= "HonourTable";
	
	/// <summary>
	/// 动画表
	/// </summary>
	public const string ACTION_TABLE_PATH					= "ActionTable";
	public const string EVENT_ACTION_TABLE_PATH				= "EventActionTable";

	
	/// <summary>
	/// 刷怪表
	/// </summary>
    public const string MONSTER_GROUP_PATH = "MonsterGroupForClientTable";
    public const string MONSTER_REFRESH_PATH = "MonsterRefreshTable";
	public const string MONSTER_POSITION_PATH 	= "MonsterPosition";
	public const string MONSTER_MAP_TYPE_PATH 	= "MonsterMapType";
	public const string MONSTER_MAP_PATH 		= "MonsterMap";

	/// <summary>
	/// 掉落表
	/// </summary>
	public const string DROP_TABLE_PATH						= "DropTable";
	
	/// <summary>
	/// 错误提示表
	/// </summary>
	public const string ERROR_MESSAGE_TABLE_PATH			= "ErrorMessageTable";

	/// <summary>
	/// 城市系数
	/// </summary>
	public const string AREA_TO_AREA_TABLE_PATH				= "AreaToAreaTable";

	/// <summary>
	/// 军团表
	/// </summary>
	public const string LEGION_TABLE_PATH					= "LegionTable";
	public const string LEGION_SKILL_TABLE_PATH				= "LegionSkillTable";
	/// <summary>
	/// 配置表
	/// </summary>
	public const string CONFIG_TABLE_PATH					= "Config";

	/// <summary>
	/// 技能类型表
	/// </summary>
	public const string SKILL_TABLE_PATH					= "SkillTable";

	/// <summary>
	/// 引导类型表
	/// </summary>
	public const string GUIDE_TABLE_PATH					= "GuideTable";

	/// <summary>
	/// 物品合成表
	/// </summary>
	public const string ITEM_COMPOSE_PATH					= "ItemComposeTable";

	/// <summary>
	/// 物品精炼表
	/// </summary>
	public const string ITEM_LEVEL_UP_PATH					= "ItemLevelUpTable";

    public const string GUI_ROLE_BUFF = "BUFFTable";
    /// <summary>
    /// TigerTableManager reads TigerTable as repeated triples of index, x and y, and reads
    /// TigerTypeTable through TigerTypeTable.ReadText.
    /// </summary>
    public const string GUI_TIGER_TABLE = "TigerTable";
	public const string GUI_TIGER_TYPE_TABLE = "TigerTypeTable";

	/// <summary>
	/// 排行榜
	/// </summary>
	public const string RANKING_NAME_TABLE_PATH				= "RankingNameTable";
	public const string RANKING_REWARD_TABLE_PATH			= "RankingRewardTable";



	/// <summary>
	/// TaskTableManager reads this table after QuestTable, into a list that is matched by ID and
	/// level range.
	/// </summary>
	public const string MISSION_LEVEL_REWARD_PATH 		    = "MissionLevelReward";
	
	/// <summary>
	/// 字符串
	/// </summary>
	public const string STRING_TABLE_PATH			        = "StringTable";
	
	/// <summary>
	/// 屏敝字
	/// </summary>
	public const string FILTER_CHAT_TXT_TABLE_PATH	        = "ChatFilterTable";
	
	/// <summary>
	/// 侠士羁绊
	/// </summary>
	public const string HERO_THREATEN_TABLE					= "HeroThreatenTable";
	
	/// <summary>
	/// 据点表
	/// </summary>
	public const string GAMELEVELMAP_TABLE_PATH				= "GameLevelMapTable";
	
	/// <summary>
	/// 据点表
	/// </summary>
	public const string GAMELEVEL_TABLE_PATH				= "GameLevelTable";
	
	//pvp开启时间表
	public const string PVPOPENTIME_TABLE_PATH	= "PVPOpenTimeTable";
	
	//VIP表
	public const string VIP_TABLE_PATH	= "VipTable";
	
	//侠士培养资源表
	public const string HERO_TRAIN_RESOURCE_TABLE = "HeroTrainResource";
	
	//随机名字表
	public const string ROLE_RAND_SURNAME = "RoleRandSurname";
	public const string ROLE_RAND_NAME      = "RoleRandName";
	
	//帮助系统
	public const string GUI_HELP_GLOBAL = "HelpGlobalTable";
    public const string GUI_GEARSCORE_TABLE = "GearscoreTable";


	/// <summary>
	/// The constant name and its resource string differ in spelling; the string is what gets
	/// loaded.
	/// </summary>
	public const string PEEK_TABLE = "PeakTable";
}
