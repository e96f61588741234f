using System;
using UnityEngine;

/**
 * @brief 游戏GUI常量定义.
 */
public class GUI_DEFINE
{
    /** @brief 资源图标：木材．*/
    public const string RESOURCES_ICON_WOOD = "Wood";
    /** @brief 资源图标：铁．*/
    public const string RESOURCES_ICON_IRON = "Iron";
    /** @brief 资源图标：粮食．*/
    public const string RESOURCES_ICON_FOOD = "Food";
    /** @brief 资源图标：金币．*/
    public const string RESOURCES_ICON_MONEY = "copper cash";

    /** @brief 主标题游戏场景．*/
    public const int GAME_SCENE_TITLE = 0; 
    /** @brief 游戏登陆界面及角色列表界面．*/
    public const int GAME_SCENE_LOGIN = 1;
    /** @brief 世界地图场景．*/
    public const int GAME_SCENE_WORLD = 2;
    /** @brief 地区地图场景．*/
    public const int GAME_SCENE_AREA = 3;
    /** @brief 野外地图场景．*/
    public const int GAME_SCENE_FIELD = 4;
    /**　@brief 攻防地图场景　*/
    public const int GAME_SCENE_CITY_BATTLE = 5;
    /**　@brief 创建角色场景　*/
    public const int GAME_SCENE_CREATE_ROLE = 6;
    /** @brief 偷袭战斗场景*/
    public const int GAME_SCENE_SNEAK_BATTLE = 7;
    /** @brief 野外战斗(PVE)场景*/
    public const int GAME_SCENE_FIELD_MONSTER_BATTLE = 8;
    // 排行榜战斗场景(PVE)
    public const int GAME_SCENE_RANKING_BATTLE = 9;
    /** @brief 要城池战斗场景*/
    public const int GAME_SCENE_THREATEN_HERO_BATTLE = 10;
    /** @brief 复仇战斗场景*/
    public const int GMAE_SCENE_REVENGE_BATTLE = 11;
    /** @brief 偷袭战斗查看*/
    public const int GMAE_SCENE_SNEAK_BATTLE_LOOK = 12;
    /** @brief 野外掠夺战斗场景*/
    public const int GAME_SCENE_ROB_MONSTER_BATTLE = 13;
    /** @brief 神秘商店场景*/
    public const int GAME_SCENE_MMT = 14;
    /** @brief 迎敌列表场景*/
    public const int GAME_SCENE_ABYSS_LIST = 15;
    /** @brief 勇战战斗场景*/
    public const int GAME_SCENE_ABYSS_BATTLE = 16;
    
    /** @brief 巅峰竞技战斗场景*/
    public const int GAME_SCENE_PEAK_BATTLE = 17;
    /** @brief 巅峰竞技场景*/
    public const int GAME_SCENE_PEAK = 18;
    /** @brief 打虎场景*/
    public const int GAME_SCENE_TIGER = 19;


    /** @brief 地区地图GUI．*/
    public const int GUI_AREA_MAP  = 100;
    /** @brief 城市信息和城市菜单界面．*/
    public const int GUI_CITY_INFO = 101;
    /** @brief 任务面板．*/
    public const int GUI_MISSION = 102;
    /** @brief 野外地图．*/
    public const int GUI_FIELD_MAP = 103;
    /** @brief 建筑队列面板．*/
    public const int GUI_CREATE_BUILDING = 104;
    /** @brief 派遣武将建筑操作面板．*/
    public const int GUI_CREATE_BUILDING_APPOINT = 105;
    /** @brief 搜索英雄界面．*/
    public const int GUI_SEARCH_HERO = 106;
    /** @brief 派遣武将忙碌搜索界面．*/
    public const int GUI_APPOINT_SEARCH_HERO = 107;
    /** @brief 按钮菜单界面．*/
    public const int GUI_MENU_BTN = 108;
    /** @brief 玩家行动力不足任务提醒．*/
    public const int GUI_MISSION_REMIND = 109;
    /** @brief 派遣武将建筑界面．*/
    public const int GUI_APPOINT_HERO_CREATE_BUILDING = 110;
    /** @brief 偷袭出战界面*/
    public const int GUI_SNEAK_ATTACK_SNEAKATTACK = 111;
    /** @brief 偷袭玩家防守部署界面*/
    public const int GUI_SNEAK_ATTACK_DEFANCE_DEPLOY = 112;
    /** @brief 道具截面底层界面*/
    public const int GUI_ITEM_LEVEL_UP_ENTER = 113;
    /** @brief 建筑升级界面*/
    public const int GUI_BUILDINFO_LEVELUP = 114;
    /** @brief 确认界面*/
    public const int GUI_MESSAGE_YES = 115;
    /** @brief 道具提示界面*/
    public const int GUI_ITEM_TIPS = 116;
    /** @brief 道具完成界面*/
    public const int GUI_ITEM_COMPLETE = 117;
    /** @brief 道具升级界面*/
    public const int GUI_ITEM_LEVELUP = 118;
    /** @brief 道具进化界面*/
    public const int GUI_ITEM_EXTEND = 119;
    /** @brief 军队界面*/
    public const int GUI_ROLE_ARMYS = 120;
    /** @brief 创建军队界面*/
    public const int GUI_CREATE_ARMYS = 121;
    /** @brief 修改军队数量界面*/
    public const int GUI_CHANGE_ARMYNUM = 122;

    /** @brief 训练士兵界面*/
    public const int GUI_TRAIN_SOLDIER = 123;

    /** @brief 选择城市界面*/
    public const int GUI_PVE_MMT_CITY = 124;
    /** @brief 选择门客界面*/
    public const int GUI_PVE_MMT_SP = 125;
    /** @brief 信息位置界面*/
    public const int GUI_PVE_MMT_MSGINFO = 126;
    /** @brief 部署界面*/
    public const int GUI_PVE_MMT_DEPLOY = 127;
    /** @brief 战斗界面*/
    public const int GUI_MMT_BATTLE = 128;
    /** @brief 战斗结果界面*/
    public const int GUI_MMT_BATTLE_RESOULT = 129;

    /** @brief 功能菜单界面*/
    public const int GUI_FUNCTION = 130;
    /** @brief 签到界面*/
    public const int GUI_SIGN = 131;
    /** @brief 野外掳掠主界面*/
    public const int GUI_PVE_MMT_MAIN = 132;
    /** @brief 勇战界面*/
    public const int GAME_GUI_ABYSSSCENE = 133;
    /** @brief 勇战出战界面*/
    public const int GUI_ABYSS_ARMY_DEPLOY = 134;
    /** @brief 武将管理界面*/
    public const int GUI_APPOINT_HERO_MANAGER = 135;
    /** @brief 背包界面*/
    public const int GUI_BAG_INFO = 136;
    /** @brief 打虎选兵界面．*/
    public const int GUI_TIGER_SOLDIER = 137;
    /** @brief 物品提示框．*/
    public const int GUI_TIP = 138;

    // 世界地图GUI．
    public const int GAME_GUI_WORLD_MAP = 200;

    /** @brief NGUI锚点路劲成员定义．*/
    public const string GUI_ANCHOR_CENTER = "ROOT/Anchor_Center";
    /// <summary>
    /// Each anchor path is passed to GameObject.Find. The names must match the NGUI root hierarchy
    /// exactly, or Find returns null.
    /// </summary>
    public const string GUI_ANCHOR_TOP = "ROOT/Anchor_Top";
    public const string GUI_ANCHOR_BOTTOM = "ROOT/Anchor_Bottom";
    public const string GUI_ANCHOR_LEFT = "ROOT/Anchor_Left";
    public const string GUI_ANCHOR_RIGHT = "ROOT/Anchor_Right";
    public const string GUI_ANCHOR_TOP_RIGHT = "ROOT/Anchor_TopRight";
    public const string GUI_ANCHOR_TOP_LEFT = "ROOT/Anchor_TopLeft";
    public const string GUI_ANCHOR_BOTTOM_LEFT = "ROOT/Anchor_BottomLeft";
    public const string GUI_ANCHOR_BOTTOM_RIGHT = "ROOT/Anchor_BottomRight";

     /** @brief 图集路径－巅峰竞技界面角色图片*/
    public const string GUI_ATLAS_PLAYER_ICON_PEAK = "Atlas/Role/PlayerPeakIcon";

    /** @brief 图集路径－巅峰竞技界面角色灰色图片*/
    public const string GUI_ATLAS_PLAYER_ICON_PEAK_GREY = "Atlas/Role/PlayerPeakIconGrey";
    /** @brief 图集路径－战斗界面右方角色图标*/
    public const string GUI_ATLAS_PLAYER_ICON_BATTLE_RIGHT = "Atlas/Role/PlayerBattleIconRight";
    /** @brief 图集路径－战斗界面左方角色图标*/
    public const string GUI_ATLAS_PLAYER_ICON_BATTLE_LEFT = "Atlas/Role/PlayerBattleIconLeft";
    
    /** @brief 图集路径－角色图片（大）*/
    public const string GUI_ATLAS_PLAYER_ICON_BIG = "Atlas/Role/PlayerIconBig";
    /** @brief 图集路径－角色图片（中）*/
    public const string GUI_ATLAS_PLAYER_ICON_MIDDLE = "Atlas/Role/PlayerIconMiddle";
    /** @brief 图集路径－角色图片（小）*/
    public const string GUI_ATLAS_PLAYER_ICON_SMALL = "Atlas/Role/PlayerIconSmall";
    /** @brief 图集路径－角色图片（用于角色战力）*/
    public const string GUI_ATLAS_PLAYER_ICON_C = "Atlas/Role/PlayerIconC";

    /** @brief 图集路径－武将图片（灰色）*/
    public const string GUI_ATLAS_HERO_ICON_PEAK_GREY = "Atlas/Hero/HeroPeakIconGrey";
    /** @brief 图集路径－武将图片（巅峰竞技）*/
    public const string GUI_ATLAS_HERO_ICON_PEAK = "Atlas/Hero/HeroPeakIcon";
    /** @brief 图集路径－战斗界面右方武将图标*/
    public const string GUI_ATLAS_HERO_ICON_BATTLE_RIGHT = "Atlas/Hero/HeroBattleIconRight";
    /** @brief 图集路径－战斗界面左方武将图标*/
    public const string GUI_ATLAS_HERO_ICON_BATTLE_LEFT = "Atlas/Hero/HeroBattleIconLeft";
    
    /** @brief 图集路径－武将图片（大）*/
    public const string GUI_ATLAS_HERO_ICON_BIG = "Atlas/Hero/HeroIconBig";
    /** @brief 图集路径－武将图片（中）*/
    public const string GUI_ATLAS_HERO_ICON_MIDDLE = "Atlas/Hero/HeroIconMiddle";
    /** @brief 图集路径－武将图片（小）*/
    public const string GUI_ATLAS_HERO_ICON_SMALL = "Atlas/Hero/HeroIconSmall";

    /** @brirf Help　面板　Army　路径*/
    public const string GUI_HELP_PATH_ARMY = "GUIHelp/Help_Army";
    /** @brirf Help　面板　Hero 路径*/
    public const string GUI_HELP_PATH_HERO = "GUIHelp/Help_Hero";
    /** @brirf Help　面板　突袭　路径*/
    public const string GUI_HELP_PATH_TOUXI = "GUIHelp/Help_TouXi";
    /** @brirf Help　面板　竞技城　路径*/
    public const string GUI_HELP_PATH_JINGJICHENG = "GUIHelp/Help_JingJiChang";
    /** @brirf Help　面板　野外　路径*/
    public const string GUI_HELP_PATH_MONSTERMAP = "GUIHelp/Help_Daguai";
    /** @brirf Help　面板　勇战　路径*/
    public const string GUI_HELP_PATH_ABYSSHELP = "GUIAbyssMonster/Help_Abyss_Fail";
   /** @brirf Help　面板　打虎　路径*/
    public const string GUI_HELP_PATH_TIGER = "GUIHelp/Help_Tiger";
    /** @brirf Help　面板　巅峰　路径*/
    public const string GUI_HELP_PATH_PEAK = "GUIHelp/Help_Peak";

    /** @brief 字体颜色－灰色*/
    public const string GUI_FONT_COLOR_GREY = "c9c3bc";
    /** @brief 字体颜色－绿色*/ 
    public const string GUI_FONT_COLOR_GREEN = "719970";
    /** @brief 字体颜色－红色*/ 
    public const string GUI_FONT_COLOR_RED = "C88383";
    /** @brief 字体颜色－描边*/ 
    public const string GUI_FONT_COLOR_OUTLINE = "564c4c";
    /** @brief 字体颜色－白色*/ 
    public const string GUI_FONT_COLOR_WHILE = "cac7b3";
}


/// @brief Extension: GameObject function
public class GUI_FINDATION
{
    /// <summary>
    /// Looks up a child by a slash-separated path relative to root. It logs and returns null when
    /// the path is missing, so callers must check the result. The root itself must not be null.
    /// </summary>
    public static GameObject GET_GAME_OBJECT(GameObject root, string path)
    {
        Transform targetTrans = root.transform.Find(path);    

        if (targetTrans == null)
        {
            Debug.LogError("Can't Find " + path + " Object .");
            return null;
        }

        return targetTrans.gameObject;
    }

    /// <summary>
    /// Component lookup at a path. It returns null both when the path is missing (logged) and when
    /// the object lacks component U (not logged). The constraint limits U to MonoBehaviour types,
    /// such as NGUI widgets.
    /// </summary>
    public static U GET_OBJ_COMPONENT<U>(GameObject root, string path) where U : MonoBehaviour
    {
        Transform targetTrans = root.transform.Find(path);

        if (targetTrans == null)
        {
            Debug.LogError("Can't Find " + path + " Object .");
            return default(U);
        }
        return targetTrans.GetComponent<U>();
    }
}
