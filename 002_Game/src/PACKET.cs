/// <summary>
/// Fixes the numeric message codes, named as requests (REQ) and replies (ACK), for game, auth,
/// login and server-list traffic, plus error replies and session slots. Every packet code is
/// written out explicitly, so reordering or inserting members never changes a value, while
/// SESSION_DEFINE counts from 0. The same number recurs across enums, such as 100 in PACKET_ACK,
/// PACKET_REQ and both server enums, so a raw code only has meaning once it is read as one
/// particular enum.
/// </summary>
public enum PACKET_ERROR_ACK
{
	/// <summary>
	/// Both error codes sit below 13, the lowest PACKET_ACK value, so the two enums share no
	/// number.
	/// </summary>
	ERROR											= 10,
	ERRORMSG										= 12,
}

/// <summary>
/// Replies are grouped by feature in runs from 13 up to 3009, and the runs are not declared in
/// numeric order: the 640 quest codes follow the 720 VIP codes.
/// </summary>
public enum PACKET_ACK
{
    SYSTEM_CITY_DIE_NOTICE = 13, 
    NOTIFICATION								= 40,
    
	/// <summary>
	/// A reply and a request for one feature often carry different numbers: CITY_STATE_INFO is 117
	/// here but 120 in PACKET_REQ, and ARMY_ALL_INFO is 121 against 126.
	/// </summary>
	AREA_INFO									= 100,
	CITY_INFO									= 101,
	FIELD_INFO									= 102,
	ROLE_RESOURCE								= 103,
	BUILDING_INFO								= 104,
	FIELD_SOLDIER								= 105,
	CITY_LIST									= 106,
	ROLE_FIELD_LIST								= 107,
	BUILDING_REMOVE								= 108,
    TRAIN_SOLDIERS								= 109,
    CANCEL_LEVELUP                              = 111,
    REMOVE_FIELD								= 112,
	ROLE_OUTPUT_RESOURCES						= 116,
	CITY_STATE_INFO								= 117,
	APPOINT_FIELD_MANAGER_IN_BUILDING_INFO		= 118,
	REMOVE_FIELD_MANAGER_IN_BUILDING_INFO		= 119,
	ARMY_AUTO_SUPPLE							= 120,
	ARMY_ALL_INFO								= 121,

	CAN_SELECT_LEAVE_COUNTRY					= 122,


    /// <summary>
    /// The monster replies use 127 to 132, whereas their requests sit at 266 to 272;
    /// MONSTER_LAST_TIME is 132 here and 272 in PACKET_REQ.
    /// </summary>
    MONSTER_ENTER_ACK                           = 127,
    MONSTER_ARMY_ACK                            = 128,
    MONSTER_FIGHT_ACK                           = 129,
    MONSTER_ARMY_CHANGE_ACK                     = 130,
    MONSTER_ADD_ALLARMY_ACK                     = 131,
    MONSTER_LAST_TIME                           = 132,


    /// <summary>
    /// CHAT_INFO is 140 while the chat request is 180, a number that in this enum belongs to
    /// HERO_INFO.
    /// </summary>
    CHAT_INFO									= 140,

	/// <summary>
	/// Item replies and requests pair up at different numbers: ITEM_USE is 168 here and 165 in
	/// PACKET_REQ, and ITEM_UNEQUIP is 169 against 167.
	/// </summary>
	ITEM_ADD									= 160,
	ITEM_EQUIPMENT								= 161,
	ITEM_LIST_INFO								= 162,
	ITEM_EQUIP_ADD								= 164,
	ITEM_EQUIP_SWAP								= 165,
	ITEM_DEL									= 166,
	ITEM_UPDATE									= 167,
	ITEM_USE									= 168,
	ITEM_UNEQUIP								= 169,
    /// <summary>
    /// ITEM_COMPOSE_SUCCESS through ITEM_EXTEND_ACK take 170 to 172, the same values as the first
    /// three PACKET_AUTHSERVER_ACK codes.
    /// </summary>
    ITEM_COMPOSE_SUCCESS                        = 170,
	ITEM_LEVELUP_ACK							= 171,
	ITEM_EXTEND_ACK								= 172,

	/// <summary>
	/// Hero replies span 180 to 189, while hero requests live at 240 to 257, the range this enum
	/// uses for role replies.
	/// </summary>
	HERO_INFO									= 180,
	SEARCH_HERO									= 181,
	DISMISS_HERO								= 183,
	HERO_CHANGE									= 184,
	ROLE_HERO_PROPERTY							= 185,
    HERO_THREATEN_DEPLOY                        = 186,
    THREATEN_HERO_BATTLE_INFO                   = 187,
    TRAIN_HERO_INFO_ACK                         = 188,
    TRAIN_TUFEI_INFO_ACK                        = 189     ,
	

    /// <summary>
    /// ADD_BUDDY replies with 201 but is requested with 200; REMOVE_BUDDY is 203 in both, and
    /// SEARCH_BUDDY_RESULT at 207 follows the 206 search request.
    /// </summary>
    ADD_BUDDY									= 201,
	REMOVE_BUDDY								= 203,
	SEARCH_BUDDY_RESULT							= 207,
	ROLE_BUDDY_PROPERTY							= 208,

	/// <summary>
	/// Mission codes are shifted by one against the requests: MISSION_FINISHED is 222 here and 221
	/// there, where 222 is MISSION_SEND.
	/// </summary>
	MISSION_LIST								= 221,
	MISSION_FINISHED							= 222,
	MISSION_UPDATE								= 223,
	MISSION_ADD									= 224,

    /// <summary>
    /// No fixed offset links role replies to requests: ROLE_CREATE is 241 against CREATE_ROLE 141,
    /// but PLAYERINFO_READ is 242 against READ_PLAYERINFO 143.
    /// </summary>
    ROLE_BASE_PROPERTY							= 240,
	ROLE_CREATE									= 241,
	PLAYERINFO_READ								= 242,
    ROLE_SOLDIER								= 243,
	GUIDE_SAVE_SUCCESS							= 244,

    /// <summary>
    /// Army replies sit at 260 to 267 while army requests use 280 to 291; MARCH_ARMY_TIME is 267
    /// here and 290 there.
    /// </summary>
    ARMY_INFO                                   = 260,
    DISMISS_ARMY                                = 261,
    PLAYER_ARMY_ALL                             = 262,
    CITY_BATTLE_ARMY                            = 263, 
    CITY_BATTLE                                 = 264,
    ARMY_LOOK_BATTLE                            = 265,
    MARCH_ARMY_TIME                             = 267,

    BUY_POINT_INFO_ACK							= 273,

	/// <summary>
	/// Mail replies start at 280, the number PACKET_REQ gives CREATE_ARMY; the mail requests start
	/// at 300, which here is SHOP_GET_ALL_ITEM.
	/// </summary>
	MAIL_GET									= 280,
	MAIL_HAVE_NEW								= 281,
	MAIL_DELETE									= 282,
	MAIL_READ									= 283,
	MAIL_SEND_SUCCESS							= 284,
	MAIL_ADD_BUDDY								= 285,

	SHOP_GET_ALL_ITEM							= 300,
	ITEM_PRICE_INFO								= 301,

	/// <summary>
	/// Legion replies run 320 to 343 and legion requests 340 to 363, so 340 is LEGION_JOIN_MOBILIZE
	/// here and LEGION_CREATE in PACKET_REQ.
	/// </summary>
	LEGION_CREATE								= 320,
	LEGION_GET_LEGIOIN_JOIN_LIST				= 321,
	LEGION_REQUEST_JOIN							= 322,
	LEGION_GET_REQUEST_LIST						= 324,
	LEGION_GET_MEMBER							= 325,
    LEGION_MANAGER_ROLE_CHANGE					= 326,
	LEGION_DELETE_MEMBER						= 327,
	LEGION_CHANGE_LEADER						= 330,
	LEGION_MEMBER_POS_UP						= 331,
	LEGION_MEMBER_POS_DOWN						= 332,
	LEGION_QUIT									= 333,
	LEGION_DISSOLUTION							= 334,
	LEGION_GET_INFO								= 335,
	LEGION_NEED_CREATE							= 336,
	LEGION_NOTICE								= 337,
	LEGION_MOBILIZE_MEMBER						= 338,
	LEGION_MOBILIZE_LIST						= 339,
	LEGION_JOIN_MOBILIZE						= 340,
	LEGION_ARMY_MOBILIZE_CANCEL					= 341,
	LEGION_MOBILIZE_CANCEL						= 342,
	LEGION_GET_LEGION_RANKING_LIST				= 343,

    /// <summary>
    /// Country replies take 380 to 389; the country requests use 400 to 414, which overlaps the 401
    /// to 408 sneak replies below.
    /// </summary>
    COUNTRY_BASE = 380,  COUNTRY_ELECTION_TIME = 381,  COUNTRY_ELECTION = 382,  COUNTRY_POLITICS = 383,  COUNTRY_MILITARY = 384,  COUNTRY_REWARD = 385,  COUNTRY_CITY = 386,  COUNTRY_GOD_ITEMS = 387,  COUNTRY_EVENTS = 388,  COUNTRY_DIEOUT = 389,

    /// <summary>
    /// Sneak replies use 401 to 408, while sneak requests use 420 to 428.
    /// </summary>
    SNEAK_ATTACK_ALL_REVENGES = 401, SNEAK_ATTACK_COUNTRY = 402,SNEAK_ATTACK_SNEAK_BATTLE_INFO = 403,
    SNEAK_ATTACK_COUNTRY_STATE = 404,SNEAK_ATTACK_ARMY_DEPLOY = 405,SNEAK_ATTACK_ARMY_DEPLOY_CHANGE_SUCCESS = 406,
    SNEAK_ATTACK_REVENGE_BATTLE_INFO = 407, SNEAK_ATTACK_SNEAK_BATTLE_LOOK = 408,
    
    /// <summary>
    /// Ranking replies use 430 to 437 and ranking requests 450 to 454; 451 and 452 in this enum are
    /// version updates, not rankings.
    /// </summary>
    RANKING_INFO = 430, RANKING_FIGHT = 431, RANKING_REWARD = 432, RANKING_ARMY_INFO = 434, 
    RANKING_MATCH_INFO = 436, RANKING_REWARD_SUCCESS = 437,

    GAME_VERSION_UPDATE = 451,GAME_VERSION_UPDATE_INFO = 452,
    /// <summary>
    /// RANKING_NEW_LEVELRANK and RANKING_NEW_WARLEVEL keep 470 and 471 in both this enum and
    /// PACKET_REQ.
    /// </summary>
    RANKING_NEW_LEVELRANK = 470, RANKING_NEW_WARLEVEL = 471,

    SYSTEM_NOTICE								= 480,
	SYSTEM_DLG_NOTICE							= 481,
	SYSTEM_NOTICE_LIST							= 500,

    /// <summary>
    /// Country-war codes 600 to 609 reuse the request numbers, yet the names differ: 601 is
    /// COUNTRYWAR_MAP_OWN_CITIES here and COUNTRYWAR_PVE_CITIES in PACKET_REQ.
    /// </summary>
    COUNTRYWAR_MAP_INFO							= 600,
	COUNTRYWAR_MAP_OWN_CITIES					= 601,
    COUNTRYWAR_MAP_OTHER_CITIES                 = 602,
    COUNTRYWAR_CITY_OWN_POINTS                  = 603,
    COUNTRYWAR_CITY_OTHER_POINTS                = 604,

    COUNTRYWAR_MAP_ARMYS                        = 605,
    COUNTRYWAR_PVP_POINT_ENTER                  = 606,

    COUNTRYWAR_PVE_FIGHT_INFO                   = 607,
    COUNTRYWAR_PVP_FIGHT_INFO					= 608,
	COUNTRYWAR_PVP_CONFIRM						= 609,


    /// <summary>
    /// The invade replies at 610 to 612 sit one below their requests at 611 to 613, and 610 in
    /// PACKET_REQ is COUNTRYWAR_PVP_CANCEL.
    /// </summary>
    COUNTRYWAR_INVADELIST                       = 610,
    COUNTRYWAR_INVADE_MYARMYLIST                = 611,
    COUNTRYWAR_INVADE_FIGHT                     = 612,
    COUNTRYWAR_INVADE_LEAVE                     = 613,

    /// <summary>
    /// 681 here is SIGN_GIFT_INFO_CHANGE, but in PACKET_REQ it is SIGN_GIFT_GET_LOGIN_GIFT.
    /// </summary>
    SIGN_GIFT_INFO                              = 680,
    SIGN_GIFT_INFO_CHANGE                       = 681,

    /// <summary>
    /// Rob-monster codes 700 to 704 and 707 match the requests by number; 705 exists only as
    /// ROB_MONSTER_LEAVE_SCENE in PACKET_REQ.
    /// </summary>
    ROB_MONSTER_SCENE_LIST                      = 700,
    ROB_MONSTER_ENTER_SCENE                     = 701,
    ROB_MONSTER_ENTER_BATTLE                    = 702,
    ROB_MONSTER_BATTLE                          = 703,
    ROB_MONSTER_GET_STATE                       = 704,
    ROB_MONSTER_MONSTER_DIE                     = 706,
    ROB_MONSTER_REFRESH_MONSTER                 = 707,
    ROB_MONSTER_REFRESH_ARMY                    = 708,

    /// <summary>
    /// The VIP codes 720 and 721 have identical names and values in both enums.
    /// </summary>
    VIP_ROLE_CUR_INFO                           = 720,
    VIP_GET_GOLD_RETURN                         = 721,
    
	/// <summary>
	/// Declared after 721 but valued 640 and 641; the explicit values make declaration order
	/// irrelevant.
	/// </summary>
	ACK_ACTIVE_QUEST_LIST						= 640,
	ACK_ACTIVE_QUEST_UPDATE						= 641,

    SMS_SHARE_GET_INFO                          = 730,  //获取分享信息
    SMS_SHARE_SEND_SUCCESS                      = 731,  //发送分享

    /// <summary>
    /// Abyss codes share numbers with the requests at 750, 751, 756, 757, 759 to 762 and 770, but
    /// 752 is MAP_DATA here and DEPLOY_ARMY there, and 755 is MAP_CHANGE against USE_ITEM.
    /// </summary>
    ABYSS_MONSTER_SCENE_LIST                    = 750,
    ABYSS_MONSTER_ENTER_SCENE                   = 751,
    ABYSS_MONSTER_MAP_DATA                      = 752,
    ABYSS_MONSTER_BATTLE_DEPLOY                 = 753,
    ABYSS_MONSTER_BATTLE_DATA                   = 754,
    ABYSS_MONSTER_MAP_CHANGE                    = 755,
    ABYSS_MONSTER_ATT_BOSS                      = 756,
    ABYSS_MONSTER_DEPLOY_BOSS                   = 757,
    ABYSS_MONSTER_BOSS_BORN                     = 758,
    ABYSS_MONSTER_AUTO_BATTLE_ENTER             = 759,
    ABYSS_MONSTER_START_AUTO_BATTLE             = 760,
    ABYSS_MONSTER_AUTO_BATTLE_ATTACK            = 761,
    ABYSS_MONSTER_AUTO_BATTLE_CANCEL            = 762,
    ABYSS_MONSTER_USE_PASS_ITEM                 = 770,
 
    TIGER_ENTER                                 = 800, 
    TIGER_SELECT_ARMY                           = 801, 
    TIGER_START                                 = 803,

    PEAK_ENTER                                  = 820,
    PEAK_AUTO                                   = 822,
    PEAK_GET_INFO                               = 824,
    PEAK_JOIN_QUEUE                             = 825,
    PEAK_BATTLE_DEPLOY                          = 826,
    PEAK_CHANGE                                 = 829,
    
    /// <summary>
    /// RECHARGE_RESULT is 3006, the value PACKET_REQ gives both RECHARGE_VIP_PAYID and
    /// YEEPAY_RECHARGE, while YEEPAY_RECHARGE here is 3009.
    /// </summary>
    RECHARGE_RATE                               = 3004,
    RECHARGE_PAYID                              = 3005,
    RECHARGE_RESULT                             = 3006,
    YEEPAY_RECHARGE                             = 3009,
}
/// <summary>
/// The auth request and reply enums hold the same five names at 170 to 174, so casting a value from
/// one to the other keeps the name.
/// </summary>
public enum PACKET_AUTHSERVER_REQ
{
	SET_SAFEINFO_LOGIN										= 170,
	SET_ACCOUNT_SAFE_INFO									= 171,
	RESET_PASSWORD_STEP1									= 172,
	RESET_PASSWORD_STEP2									= 173,
	RESET_PASSWORD											= 174,
}
public enum PACKET_AUTHSERVER_ACK
{
	SET_SAFEINFO_LOGIN										= 170,
	SET_ACCOUNT_SAFE_INFO									= 171,
	RESET_PASSWORD_STEP1									= 172,
	RESET_PASSWORD_STEP2									= 173,
	RESET_PASSWORD											= 174,
}
/// <summary>
/// Requests follow the same feature groups as the replies, often at other numbers, and are not
/// declared strictly in numeric order: the 680 sign-gift codes come before 500 and 490.
/// </summary>
public enum PACKET_REQ
{
	GET_AREA_LIST											= 100,
	GET_CITY												= 102,
	CREATE_FIELD											= 103,
	REMOVE_FIELD											= 104,
	GET_FIELD_LIST											= 105,

	/// <summary>
	/// Building requests 106 to 111 differ from their replies: BUILDING_INFO is 104 and
	/// BUILDING_REMOVE 108 in PACKET_ACK, while 108 here is BUILDING_FINISHED.
	/// </summary>
	GET_BUILDING											= 106,
	CREATE_BULDING											= 107,
	BUILDING_FINISHED										= 108,
	LEVELUP_BUILDING										= 109,
	BUILDING_LEVELUP_CANCEL									= 110,
	REMOVE_BUILDING											= 111,

	TRAIN_SOLDIERS											= 112,
	
	GET_AREA_CITY											= 113,
	ENTER_FIEF												= 114,

	APPOINT_FIELD_MANAGER_IN_FIELD_LIST						= 116,
	REMOVE_FIELD_MANAGER									= 117,

	MOVE_FIELD												= 118,
	REBUILD_FIELD											= 119,
	CITY_STATE_INFO											= 120,

	/// <summary>
	/// APPOINT_ and REMOVE_FIELD_MANAGER_IN_BUILDING_INFO are 121 and 122 here, and 118 and 119 in
	/// PACKET_ACK.
	/// </summary>
	APPOINT_FIELD_MANAGER_IN_BUILDING_INFO					= 121,
	REMOVE_FIELD_MANAGER_IN_BUILDING_INFO					= 122,
	ARMY_AUTO_SUPPLE										= 123,
	BUILDING_UPGRADE_CHANGE_APPOINT							= 124,
	BUILDING_UPGRADE_SPEED_UP								= 125,
	ARMY_ALL_INFO											= 126,

	REQ_LEAVE_COUNTRY										= 127,
	REQ_CAN_SELECT_LEAVE_COUNTRY							= 128,

	GET_ROLE												= 140,
	CREATE_ROLE												= 141,
	SIGNATURE												= 142,
	READ_PLAYERINFO											= 143,
    GET_ROLE_SOLDIER										= 144,
	GUIDE_SAVE												= 145,
	
	ITEM_BUY												= 161,
	ITEM_SELL												= 163,
	ITEM_SORT												= 164,
	ITEM_USE												= 165,
	ITEM_EQUIP												= 166,
	ITEM_UNEQUIP											= 167,
	ITEM_COMPOSE											= 168,
	ITEM_LEVEL_UP_REQ										= 169,							
	ITEM_LEVEL_EXTEND_REQ									= 170,


	CHAT													= 180,

	ADD_BUDDY												= 200,
	ADD_BLACK												= 201,
	GET_BUDDY_PROPERTY										= 202,
	REMOVE_BUDDY											= 203,
	REMOVE_BLACK											= 204,
	REMOVE_PRIVATE_CHAT										= 205,
	SEARCH_BUDDY											= 206,

	GET_MISSIONS											= 220,
	MISSION_FINISHED										= 221,
	MISSION_SEND											= 222,

	/// <summary>
	/// Hero requests 240 to 257 sit where PACKET_ACK keeps role replies; SEARCH_HERO_HIRE at 241
	/// has the value of ROLE_CREATE there.
	/// </summary>
	SEARCH_HERO_RANDOM										= 240,
	SEARCH_HERO_HIRE										= 241,
	HERO_DISMISS											= 243,
	SEARCH_HERO_GET_LAST									= 245,
	SEARCH_HERO_GIVE_GOLD									= 246,
	SEARCH_HERO_GIVE_FIGHT									= 247,
	SEARCH_HERO_GET_ARMYS									= 248,
    TRAIN_HERO_INFO_REQ                                     = 249,
    TRAIN_BASE_HERO_REQ                                     = 250,
    TRAIN_PRO_HERO_REQ                                      = 251,
    TRAIN_STOP_HERO_REQ                                     = 252,
    TRAIN_TUFEI_HERO_REQ                                    = 253,
    TRAIN_SPEED_UP_TUFEI_REQ                                = 254,
    TRAIN_TUFEI_INFO_REQ                                    = 255,
    HERO_GROW_ITEM_USE                                      = 256,            
    HERO_TRANSFER                                           = 257,

    /// <summary>
    /// MONSTER_ADD_ALLARMY is 271 here, while its MONSTER_ADD_ALLARMY_ACK reply is 131.
    /// </summary>
    MONSTER_ENTER                                           = 266,
    MONSTER_RESET                                           = 267,
    MONSTER_ARMY_LIST                                       = 269,
    MONSTER_FIGHT_EX                                        = 270,
    MONSTER_ADD_ALLARMY                                     = 271,
    MONSTER_LAST_TIME                                       = 272,
	
	REQ_BUY_POINT			                                = 273,							
	BUY_POINT				                                = 274,

	/// <summary>
	/// Army requests 280 to 291 overlap the 280 to 285 mail replies in PACKET_ACK.
	/// </summary>
	CREATE_ARMY												= 280,
	DISMISS_ARMY											= 281,
	MARCH_ARMY												= 282,
	FALL_BACK_ARMY											= 283,
	GET_ALL_ARMYS											= 284,
	PLAYER_ARMY_CHANGE										= 285,
	GET_ARMY												= 286,
	GET_CITY_BATTLE_ARMY									= 287,
    GET_CITY_BATTLE											= 288,
    ARMY_LOOK_BATTLE										= 289,
    MARCH_ARMY_TIME                                         = 290,
    MARCH_ARMY_ADDSPEED                                     = 291,

	MAIL_GET												= 300,
	MAIL_SEND												= 301,
	MAIL_DELETE												= 302,
	MAIL_READ												= 303,
	/// <summary>
	/// Declared among the 300s mail codes but valued 207, next to the 206 of SEARCH_BUDDY; in
	/// PACKET_ACK, 207 is SEARCH_BUDDY_RESULT.
	/// </summary>
	MAIL_ADD_BUDDY											= 207,

	GET_ALL_SHOP_ITEM										= 320,
	SHOP_BUY												= 321,
	GET_SINGLE_ITEM											= 322,

    /// <summary>
    /// Legion requests begin at 340, twenty above the legion replies;
    /// LEGION_GET_RANKING_LEGION_LIST is 354 here and LEGION_GET_LEGION_RANKING_LIST is 343 there.
    /// </summary>
    LEGION_CREATE											= 340,
	LEGION_JOIN												= 341,
	LEGION_RENAME											= 342,
	LEGION_GET_PROPERTY										= 343,
	LEGION_JOIN_MEMBER_LIST									= 344,
	LEGION_GET_MEMBERS										= 345,
	LEGION_REMOVE_JOIN_MEMBER								= 346,
	LEGION_ADD_JOIN_MEMBER									= 347,
	LEGION_MEMBER_POSITION_OFFICE_UP						= 348,
	LEGION_MEMBER_POSITION_OFFICE_DOWN						= 349,
	LEGION_CHANGE_LEADER									= 350,
	LEGION_REMOVE_MEMBER									= 351,
	LEGION_CREATE_MOBILIZE									= 352,
	LEGION_GET_JOIN_LEGION_LIST								= 353,
	LEGION_GET_RANKING_LEGION_LIST							= 354,
	LEGION_JOIN_MOBILIZE									= 360,
	/// <summary>
	/// These legion values are declared after the 360 of LEGION_JOIN_MOBILIZE, although 355 to 359
	/// precede it numerically.
	/// </summary>
	CANCEL_REQUEST = 355, CANCEL_LEGION = 356, LEGION_DISSOLUTION = 357, LEGION_CHANGE_NOTICE = 358, LEGION_GET_MOBILIZE = 359, LEGION_CANCEL_JOIN_MOBILIZE = 361, LEGION_CANCEL_MOBILIZE = 362, 
	LEGION_TIME_OVERREQ = 363,

    GET_COUNTRY_BASE = 400, GET_COUNTRY_ELECTION = 401, GET_COUNTRY_POLITICS = 402, GET_COUNTRY_MILITARY = 403, GET_COUNTRY_REWARD = 404, GET_COUNTRY_EVENT_LOG = 405, COUNTRY_ELECTION_TICKET = 406, COUNTRY_ELECTION_JOIN = 407, COUNTRY_APPOINT = 408,
	COUNTRY_CITY_BATTLE_VALUE = 409, COUNTRY_CITY_FIELD = 410, COUNTRY_CITY_CALL = 411, COUNTRY_SALARY = 412, COUNTRY_GOD_ITEM = 413, COUNTRY_NOTICE = 414,

    SNEAK_ATTACK_COUNTRY = 420, SNEAK_ATTACK_ROLE_FIELD = 421,SNEAK_ATTACK_REVENGE_ATTACK = 422, SNEAK_ATTACK_REVENGE_ROLE_LOOK = 423,SNEAK_ATTACK_CAN_REVENGE_ROLES = 425,
    SNEAK_GET_COUNTRY_CITY_STATE = 426, SNEAK_GET_ARMY_DEPLOY = 427, SNEAK_SAVE_ARMY_DEPLOY_CHANGE = 428,
    
    /// <summary>
    /// RANKING_MATH_ROLES 451 and RANKING_MATCH 452 share values with GAME_VERSION_UPDATE and
    /// GAME_VERSION_UPDATE_INFO in PACKET_ACK.
    /// </summary>
    RANKING_TOTAL_INFO = 450, RANKING_MATH_ROLES = 451, RANKING_MATCH = 452, RANKING_REWARD = 453, RANKING_MATCH_ARMY_DEPLOY = 454, RANKING_NEW_LEVELRANK = 470, RANKING_NEW_WARLEVEL = 471,

    SIGN_GIFT_INFO                                          = 680,
    SIGN_GIFT_GET_LOGIN_GIFT                                = 681,
    SIGN_GIFT_GET_COUNT_GIFT                                = 682,
    SIGN_GIFT_SIGN                                          = 683,

	SYSTEM_NOTICE_LIST										= 500,

    SEND_BUG_REQ                                            = 490,
    GIFT_GET                                                = 491,

    COUNTRYWAR_MAP_INFO										= 600,
	COUNTRYWAR_PVE_CITIES									= 601,
	COUNTRYWAR_PVP_CITIES									= 602,
    COUNTRYWAR_PVE_POINTS                                   = 603,
    COUNTRYWAR_PVP_POINTS                                   = 604,
    COUNTRYWAR_MAP_ARMYS                                    = 605,
    COUNTRYWAR_PVP_CITY_POINT                               = 606,
    COUNTRYWAR_PVE_FIGHT                                    = 607,
	COUNTRYWAR_PVP_FIGHT									= 608,
	COUNTRYWAR_PVP_CONFIRM									= 609,
	COUNTRYWAR_PVP_CANCEL									= 610,

    COUNTRYWAR_PVP_INVADELIST                               = 611,
    COUNTRYWAR_INVADE_MYARMYLIST                            = 612,
    COUNTRYWAR_INVADE_FIGHT                                 = 613,

    ROB_MONSTER_GET_SCENE                                   = 700,
    ROB_MONSTER_ENTER_SCENE                                 = 701,
    ROB_MONSTER_DEPLOY_ARMY                                 = 702,
    ROB_MONSTER_ATTACK_MONSTER                              = 703,
    ROB_MONSTER_GET_STATE                                   = 704,
    ROB_MONSTER_LEAVE_SCENE                                 = 705,
    ROB_MONSTER_REFRESH_MONSTER                             = 707,

    VIP_ROLE_CUR_INFO											= 720,
    VIP_GET_GOLD_RETURN                                         = 721,
    
	REQ_ACTIVE_QUEST_LIST									= 640,
	REQ_ACTIVE_QUEST_REWARD									= 641,
    
    SMS_SHARE_GET_INFO                                      = 730,
    SMS_SHARE_SEND_SUCCESS                                  = 731,

    /// <summary>
    /// Abyss requests have no 753 or 758, which in PACKET_ACK are ABYSS_MONSTER_BATTLE_DEPLOY and
    /// ABYSS_MONSTER_BOSS_BORN.
    /// </summary>
    ABYSS_MONSTER_SCENE_LIST                                = 750,
    ABYSS_MONSTER_ENTER_SCENE                               = 751,
    ABYSS_MONSTER_DEPLOY_ARMY                               = 752,
    ABYSS_MONSTER_ATT_MONSTER                               = 754,
    ABYSS_MONSTER_USE_ITEM                                  = 755,
    ABYSS_MONSTER_ATT_BOSS                                  = 756,
    ABYSS_MONSTER_DEPLOY_BOSS                               = 757,
    ABYSS_MONSTER_AUTO_BATTLE_ENTER                         = 759,
    ABYSS_MONSTER_START_AUTO_BATTLE                         = 760,
    ABYSS_MONSTER_AUTO_BATTLE_ATTACK                        = 761,
    ABYSS_MONSTER_AUTO_BATTLE_CANCEL                        = 762,
    ABYSS_MONSTER_USE_PASS_ITEM                             = 770,

    
    TIGER_ENTER                                             = 800,
    TIGER_SELECT_ARMY                                       = 801,
    TIGER_START                                             = 803,
    
    /// <summary>
    /// PEAK_EXIT 821 and PEAK_ARMY_EXIT 823 have no reply of the same number in PACKET_ACK.
    /// </summary>
    PEAK_ENTER                                              = 820,
    PEAK_EXIT                                               = 821,
    PEAK_AUTO                                               = 822,
    PEAK_ARMY_EXIT                                          = 823,
    PEAK_GET_INFO                                           = 824,
    PEAK_JOIN_QUEUE                                         = 825,
    PEAK_BATTLE_DEPLOY                                      = 826,

    RECHARGE_RATE                                           = 3004,
    RECHAREG_PAYID                                          = 3005,
    /// <summary>
    /// RECHARGE_VIP_PAYID and YEEPAY_RECHARGE both equal 3006, so they compare equal and a switch
    /// on PACKET_REQ cannot give each its own case.
    /// </summary>
    RECHARGE_VIP_PAYID                                      = 3006,
    YEEPAY_RECHARGE                                         = 3006,

}

/// <summary>
/// Each login channel has a first-form code in 120 to 126 and an _EX code in 200 to 206.
/// REGISTER_MIROREL is 124 even though it is declared after 126.
/// </summary>
public enum PACKET_LOGIN_REQ
{
	LOGIN_91												= 120,
	LOGIN_UC												= 121,
	LOGIN_DOWNJOY											= 122,
	LOGIN_MIROREL											= 123,
	LOGIN_WDJ 												= 125,
	
	LOGIN_ONEKEY_REGISTERACC								= 126,
	REGISTER_MIROREL										= 124,

	
	/// <summary>
	/// By name, LOGIN_91 120 pairs with 201, UC 121 with 202, DOWNJOY 122 with 203, MIROREL 123
	/// with 200 and WDJ 125 with 204; LENOVO and YAYA exist only as _EX codes.
	/// </summary>
	LOGIN_91_EX												= 201,
	LOGIN_UC_EX												= 202,
	LOGIN_DOWNJOY_EX										= 203,
	LOGIN_MIROREL_EX										= 200,
	LOGIN_WDJ_EX											= 204,
	LOGIN_LENOVO_EX											= 205,
	LOGIN_YAYA_EX											= 206,


}
public enum PACKET_LOGIN_ACK
{
	LOGIN_SUCCESS											= 99,
	/// <summary>
	/// REGISTER_SUCCESS replies with 121, the value PACKET_LOGIN_REQ gives LOGIN_UC rather than the
	/// 124 of REGISTER_MIROREL.
	/// </summary>
	REGISTER_SUCCESS										= 121,
}

public enum PACKET_SERVER_REQ
{
	GET_SERVER_LIST											= 100,
}
/// <summary>
/// SERVERLIST_SESSION through AUTH_SESSION take 0 to 3 implicitly, and MAX_SESSION is 4, their
/// count; inserting a session before MAX_SESSION raises it and shifts the later values.
/// </summary>
public enum SESSION_DEFINE
{
	SERVERLIST_SESSION = 0,
	LOGIN_SESSION,
	GAME_SESSION,
	AUTH_SESSION,
	MAX_SESSION,
}
public enum PACKET_SERVER_ACK
{
    /// <summary>
    /// The server-list request and reply both use 100.
    /// </summary>
    GET_SERVER_LIST = 100,
}
