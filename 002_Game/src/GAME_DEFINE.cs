/*
 * Collects shared client constants: integer codes for items, mail, chat, armies, cities, skills,
 * platforms and recharge channels, UI sprite names, colour tags and Color32 values, and level and
 * count limits. Most are const and fixed at compile time; the Color32 fields, GUIDE_ENABLE, the
 * MAX_ limits and the two name arrays are static fields that can be reassigned at runtime.
 */
using UnityEngine;

class GAME_DEFINE
{
    /// <summary>
    /// As const bools these flags are inlined into the code that reads them at compile time, so
    /// changing them needs a rebuild of that code.
    /// </summary>
    public const bool DEBUG = true;
    public const bool DEBUG_ON_SCREEN = false;

    public const int SEX_MALE = 0;
    public const int SEX_FEMALE = 1;

    public const int ITEM_ID_SNEAKATTACK_ORDER = 50156;

    /// <summary>
    /// Platform codes are not contiguous: 5 and 6 have no name here.
    /// </summary>
    public const int PLATFORM_TYPE_NONE = 0;
    public const int PLATFORM_TYPE_91 = 1;
    public const int PLATFORM_TYPE_DOWNJOY = 2;
    public const int PLATFORM_TYPE_UC = 3;
    public const int PLATFORM_TYPE_MIROREL = 4;
    public const int PLATFORM_TYPE_WDJ = 7;
    public const int PLATFORM_TYPE_NDUO = 8;
    public const int PLATFORM_TYPE_LENOVO = 9;
    public const int PLATFORM_TYPE_YAYAWAN = 10;

    public const string GUI_SPRITE_BTN_BACK = "Back";
    /// <summary>
    /// RED_GREY uses the same sprite name as GREEN_GREY, so both greyed buttons draw the same
    /// sprite.
    /// </summary>
    public const string SPRITE_BTN_BACK_GREEN_GREY = "Green_ct_Button_grey";
    public const string SPRITE_BTN_BACK_GREEN_NORMAL = "Green_ct_Button";
    public const string SPRITE_BTN_BACK_RED_NORMAL = "small_Button_red";
    public const string SPRITE_BTN_BACK_RED_GREY = "Green_ct_Button_grey";

    public const string GUI_SPRITE_TAG_BACK = "Back";
    public const string GUI_LABEL_TAG_TEXT = "Txt";
    public const string GUI_TAG_BACK_NORMAL_SPRITE = "Tab_page_n";
    public const string GUI_TAG_BACK_PRESS_SPRITE = "Tab_page_chick";

    /// <summary>
    /// Static rather than const because C# allows const only for built-in primitive types and
    /// strings, not for a struct such as Color32; these can therefore be reassigned.
    /// </summary>
    public static Color32 GUI_TAG_TEXT_NORMAL_COLOR = new Color32(196, 177, 152, 255);
    public static Color32 GUI_TAG_TEXT_NORMAL_COLOR_TINT = new Color32(130, 108, 80, 255);
    public static Color32 GUI_TAG_TEXT_PRESS_COLOR = new Color32(217, 201, 177, 255);
    public static Color32 GUI_TAG_TEXT_PRESS_COLOR_TINT = new Color32(137, 108, 80, 255);

    /// <summary>
    /// Hex colour codes written in square brackets for use inside text.
    /// </summary>
    public const string RESOURCES_MAX_COLOR = "[e6232b]";
    public const string RESOURCES_NOMAL_COLOR = "[BCB9A4]";
    public const string RESOURCES_OUTPUT_COLOR = "[d1bc9c]";

    public const int SHOP_ITEM_EFFECT_NONE = 0;
    public const int SHOP_ITEM_EFFECT_HOT = 1;

    public const int SERVER_STATE_CHECK = 0;
    public const int SERVER_STATE_RUN = 1;
    public const int SERVER_STATE_BUSY = 2;

    public const int ROB_MONSTER_CLOSE = 0;
    public const int ROB_MONSTER_OPEN = 1;

    /// <summary>
    /// Compose types run 1 to 7 without gaps; ITEM_COMPOSE_MATERIAL_NUM is a count, not another
    /// type.
    /// </summary>
    public const int ITEM_COMPOSE_TYPE_WEAPON = 1;
    public const int ITEM_COMPOSE_TYPE_ARMOR = 2;
    public const int ITEM_COMPOSE_TYPE_MEDICINE = 3;
    public const int ITEM_COMPOSE_TYPE_STONE = 4;
    public const int ITEM_COMPOSE_TYPE_OTHER = 5;
    public const int ITEM_COMPOSE_TYPE_MATERIAL = 6;
    public const int ITEM_COMPOSE_TYPE_HERO = 7;
    public const int ITEM_COMPOSE_MATERIAL_NUM = 5;

    public const int GUIDE_TYPE_STORY = 0;
    public const int GUIDE_TYPE_INTRODUCTION = 1;
    public const float GUIDE_SPEED_TYPE_WRITE = 0.05f;
    public const float GUIDE_SELECT_EFFECT_TIME = 1f;
    /// <summary>
    /// Static rather than const, so guides can be turned off at runtime by assigning false.
    /// </summary>
    public static bool GUIDE_ENABLE = true;

    /// <summary>
    /// The famous and player outline colours have equal RGBA values (85, 76, 55, 255).
    /// </summary>
    public static Color32 HERO_QUALITY_NORMAL_OUTLINE_COLOR = new Color32(86, 76, 76, 255);
    public static Color32 HERO_QUALITY_FAMOUS_OUTLINE_COLOR = new Color32(85, 76, 55, 255);
    public static Color32 HERO_QUALITY_LENGEND_OUTLINE_COLOR = new Color32(101, 70, 81, 255);
    public static Color32 HERO_QUALITY_PLAYER_OUTLINE_COLOR = new Color32(85, 76, 55, 255);

    public const int RANKING_STAGE_SILVER = 0;
    public const int RANKING_STAGE_COPPER = 1;
    public const int RANKING_STAGE_ROLE_NUM = 200;

    /// <summary>
    /// ALL is 0 beside the real qualities 1 to 4; the colour tags below cover those four plus a
    /// trainer tag equal to the player one.
    /// </summary>
    public const int HERO_QUALITY_ALL = 0;
    public const int HERO_QUALITY_NOMAL = 1;
    public const int HERO_QUALITY_FAMOUS = 2;
    public const int HERO_QUALITY_LENGEND = 3;
    public const int HERO_QUALITY_PLAYER = 4;
    public const string HERO_QUALITY_NORMAL_COLOR = "[cac7b2]";
    public const string HERO_QUALITY_FAMOUS_COLOR = "[bddc95]";
    public const string HERO_QUALITY_LENGEND_COLOR = "[d8a1d7]";
    public const string HERO_QUALITY_PLAYER_COLOR = "[ea9774]";
    public const string HERO_QUALITY_TRAINER_COLOR = "[ea9774]";

    public const int FIELD_MONSTER_STATE_NORMAL = 1;
    public const int FIELD_MONSTER_STATE_FINISHED = 2;

    /// <summary>
    /// City states and city types both use 1 to 3, so a bare value needs its context to tell which
    /// set it is from.
    /// </summary>
    public const int CITY_STATE_NOMAL = 1;
    public const int CITY_STATE_READY = 2;
    public const int CITY_STATE_BATTLE = 3;
    public const int CITY_TYPE_NORMAL = 1;
    public const int CITY_TYPE_FARM = 2;
    public const int CITY_TYPE_CITY = 3;
    /// <summary>
    /// Chat types run 0 to 3, so CHAT_TYPE_MAX, 4, works as an array size or exclusive loop bound.
    /// </summary>
    public const int CHAT_TYPE_WORLD = 0;
    public const int CHAT_TYPE_COUNTRY = 1;
    public const int CHAT_TYPE_LEGION = 2;
    public const int CHAT_TYPE_PRIVATE = 3;
    public const int CHAT_TYPE_MAX = 4;
    /// <summary>
    /// Two separate limits that share the value 50; changing one leaves the other.
    /// </summary>
    public const int CHAT_MAX_NUM = 50;
    public const int CHAT_MAX_CHAR_ONE_SEND = 50;
    public const int ARMY_STATE_MOVE = 0;
    public const int ARMY_STATE_CAMP = 1;
    public const int ARMY_STATE_ATTACK = 2;
    public const int ARMY_STATE_DEFANCE = 3;
    public const int ARMY_STATE_FALLBACK = 4;
    public const int ARMY_STATE_PVP = 5;
    public const int ARMY_STATE_PEAK = 6;

    /// <summary>
    /// Soldier types are distinct powers of two, so they can be OR-ed into one mask without
    /// overlap: infantry plus archer gives 12.
    /// </summary>
    public const int SOLDIER_TYPE_INFANTRY = 8;
    public const int SOLDIER_TYPE_ARCHER = 4;
    public const int SOLDIER_TYPE_KNIGHT = 2;
    public const int SOLDIER_TYPE_EQUIP = 1;
    /// <summary>
    /// Legion ranks rise with the value, from member 0 to leader 2.
    /// </summary>
    public const int LEGION_MANAGER_TYPE_LEADER = 2;
    public const int LEGION_MANAGER_TYPE_MANGER = 1;
    public const int LEGION_MANAGER_TYPE_MEMBER = 0;
    public const int LEGION_MAX_MOBILIZE_NUM = 3;

    /// <summary>
    /// Static, not const, so these limits can be changed at runtime; MAX_CITY_NUM's 0x100 is 256.
    /// </summary>
    public static int MAX_ROLE_LEVEL = 60;
    public static int MAX_HERO_LEVEL = 30;
    public static int MAX_HERO_TRASNFER_LEVEL = 60;
    public static int MAX_AREA_NUM = 9;
    public static int MAX_CITY_NUM = 0x100;
    public static int MAX_ABYSS_MAP = 16;

    public const float ABYSS_LEVEL_ATTACK_TIME = 20f;

    public const int RESOURCES_MONEY = 1;
    public const int RESOURCES_FOOD = 2;
    public const int RESOURCES_WOOD = 3;
    public const int RESOURCES_IRON = 4;

    public const int ITEM_TYPE_BUNDLE = 1;
    public const int ITEM_TYPE_USE_ABLE = 2;
    public const int ITEM_TYPE_EQUIP = 3;
    public const int ITEM_TYPE_MISSION = 4;
    public const int ITEM_TYPE_COMPOSE = 5;
    public const int ITEM_TYPE_TEMP = 6;
    public const int ITEM_TYPE_SPECIAL = 7;

    /// <summary>
    /// Mail types and mail states both use values from 1 to 3.
    /// </summary>
    public const int MAIL_TYPE_ROLE = 1;
    public const int MAIL_TYPE_SYSTEM = 2;
    public const int MAIL_TYPE_SYSTEM_BUDDY = 3;
    public const int MAIL_STATE_NEW = 1;
    public const int MAIL_STATE_UNREAD = 2;
    public const int MAIL_STATE_READ = 3;

    /// <summary>
    /// Three legion office names, ordered like the LEGION_MANAGER_TYPE values: member, officer,
    /// legion leader.
    /// </summary>
    public static string[] LEGION_OFFICE_NAME = { "成员", "官员", ("军团长") };
    
    /// <summary>
    /// The SKILL_USETIME_TYPE codes below repeat these values 1 to 8 under other names, pair by
    /// pair.
    /// </summary>
    public const int SKILL_USE_TIME_BATTLE_ATTACK = 1;
    public const int SKILL_USE_TIME_BATTLE_DEFENCE = 2;
    public const int SKILL_USE_TIME_BATTLE_START = 3;
    public const int SKILL_USE_TIME_IN_BATTLE = 4;
    public const int SKILL_USE_TIME_APPOINT_FIELD_MANAGER = 5;
    public const int SKILL_USE_TIME_SEARCH_HERO_REQ = 6;
    public const int SKILL_USE_TIME_SEARCH_HERO_SUCCESS = 7;
    public const int SKILL_USE_TIME_BUILD_BUILDING = 8;
    public const int BUDDY_TYPE_FRIEND = 0;
    public const int BUDDY_TYPE_BLACK = 1;
    public const int BUDDY_TYPE_PRIVATE = 2;

    /// <summary>
    /// Recharge channel codes are not contiguous: 4, 5, 6, 11 and 12.
    /// </summary>
    public const int RECHARGE_CHANNEL_ALIPAY = 4;
    public const int RECHARGE_CHANNEL_SHENZHOU = 5;
    public const int RECHARGE_CHANNEL_WIIPAY = 6;
    public const int RECHARGE_CHANNEL_YINTONG = 11;
    public const int RECHARGE_CHANNEL_UNION = 12;

    public const int SKILL_TRIGGER_TYPE_ALLWAYS = 1;
    public const int SKILL_TRIGGER_TYPE_SOMETIME = 2;
    public const int SKILL_TRIGGER_RELATE_TYPE_NONE = 0;
    public const int SKILL_TRIGGER_RELATE_TYPE_INT = 1;
    public const int SKILL_TRIGGER_RELATE_TYPE_STR = 2;
    public const int SKILL_TRIGGER_RELATE_TYPE_LED = 3;
    public const int SKILL_TRIGGER_RELATE_TYPE_INT_STR = 4;
    public const int SKILL_TRIGGER_EXPR_TYPE_1 = 1;
    public const int SKILL_TRIGGER_EXPR_TYPE_2 = 2;
    public const int SKILL_TRIGGER_EXPR_TYPE_3 = 3;
    public const int SKILL_TARGET_TYPE_HERO = 1;
    public const int SKILL_TARGET_TYPE_ARMY = 2;
    public const int SKILL_TARGET_TYPE_ENEMY = 3;
    /// <summary>
    /// Affect codes have gaps: 1, 2, 7, 12, 13 and 16 have no name here.
    /// </summary>
    public const int SKILL_AFFECT_TYPE_NONE = 0;
    public const int SKILL_AFFECT_TYPE_DAMAGE = 3;
    public const int SKILL_AFFECT_TYPE_MOVESPEED = 4;
    public const int SKILL_AFFECT_TYPE_HURT = 5;
    public const int SKILL_AFFECT_TYPE_MAGIC = 6;
    public const int SKILL_AFFECT_TYPE_INC_FOOD = 8;
    public const int SKILL_AFFECT_TYPE_INC_MONEY = 9;
    public const int SKILL_AFFECT_TYPE_INC_IRON = 10;
    public const int SKILL_AFFECT_TYPE_INC_WOOD = 11;
    public const int SKILL_AFFECT_TYPE_LED = 14;
    public const int SKILL_AFFECT_TYPE_ALLRESOURCE = 15;
    public const int SKILL_AFFECT_TYPE_FINAL_DAMAGE = 17;
    public const int SKILL_AFFECT_TYPE_MAGIC_DAMAGE = 18;
    public const int SKILL_AFFECT_TYPE_MAGIC_HURT = 19;
    public const int SKILL_AFFECT_TYPE_AVOID_DAMAGE = 20;
    public const int SKILL_AFFECT_TYPE_TARGET_HP = 21;
    public const int SKILL_USETIME_TYPE_WAR_ATTACK = 1;
    public const int SKILL_USETIME_TYPE_WAR_HURT = 2;
    public const int SKILL_USETIME_TYPE_WAR_BEGIN = 3;
    public const int SKILL_USETIME_TYPE_WAR_ROUND_BEGIN = 4;
    public const int SKILL_USETIME_TYPE_APPOINT_HEAD = 5;
    public const int SKILL_USETIME_TYPE_HIRE_REQ = 6;
    public const int SKILL_USETIME_TYPE_HIRE_SUCCESS = 7;
    public const int SKILL_USETIME_TYPE_BUILDING = 8;

    /// <summary>
    /// Seventeen display names at indexes 0 to 16; for the affect codes up to 15 the name at the
    /// same index fits the code, e.g. code 3 is damage, 4 move speed, 8 to 11 the food, copper,
    /// iron and wood output boosts, 14 hero command.
    /// </summary>
    public static string[] SKILL_EFFECT_PROPERTY = { "无", ("生命"), "粮草", "伤害", "移动速度", "受到的伤害", "阵法概率", "建筑时间", "粮食产量提升", "铜钱产量提升", "铁矿产量提升", "木材产量提升", "新兵产量", "招募成功率", "英雄统帅", "所有资源产量提升", "恢复已损失部队" };

}
