/// <summary>
/// Values run from GUI_BACKGROUND 0 to GUI_LOADING 11 in declaration order; inserting a layer
/// renumbers every later one.
/// </summary>
public enum GUILAYER
{
    GUI_BACKGROUND = 0, GUI_MENU, GUI_MENU1, GUI_PANEL, GUI_PANEL1, GUI_PANEL2,GUI_PANEL3, GUI_FULL, GUI_MESSAGE, GUI_MESSAGE1, GUI_GUIDE, GUI_LOADING,
}

public enum ITEM_TYPE
{
    NONE = 0,
    BOX,   //礼包
    POTION,//药品
    EQU,   //装备
    TASK,  //任务
}

/// <summary>
/// Sub-goal kinds of a task, as the task table's sub-mode columns hold them; 0 marks an unused
/// slot, so the kinds start at 1.
/// </summary>
public enum CheckModeID
{
    MODE_CHECK_IN_PRODUCE = 1,              //资源产量
    MODE_CHECK_IN_LEVELUP,                  //主公等级
    MODE_CHECK_IN_BUILD,                    //建造或升级建筑
    MODE_CHECK_IN_BATTLE,                   //国战
    MODE_CHECK_IN_JOINARMY,                 //加入军团
    MODE_CHECK_IN_CREATEARMY,               //创建军队
    MODE_CHECK_IN_JOINVITE,                 //投票
    MODE_CHECK_IN_MONSTER,                  //秘境怪物
    MODE_CHECK_IN_RAID,                     //封地偷袭
    MODE_CHECK_IN_UPGRADE_BUILD,            //建造建筑
    MODE_CHECK_IN_UPGRADE_BUILD_GROUP,      //建造封地
    MODE_CHECK_IN_RECUIT,                   //招募英雄
}

/// <summary>
/// Slots of BaseProperty.M_ArrBulidNum (the server's buildingTypeNums), one per build id in the
/// order GUIBuildAppointPanel counts them: 30000, 30100, 30200, 30300, 30500.
/// </summary>
public enum BuildType
{
    CAMP_NUM = 0,
    FARM_NUM = 1,
    HOUSE_NUM = 2,
    MINE_NUM = 3,
    WOOD_NUM = 4,
}

/// <summary>
/// Item ids whose price is asked for before paying with them.
/// </summary>
public enum COST_TYPE
{
    BUILD_SPEED_UP = 70001,                 //加速令
}

/// <summary>
/// The isAttack flag of SendAgent.GetCityBattleArmy: 0 lists a city's defenders, 1 its attackers.
/// </summary>
public enum city_army_tpye
{
    CITY_ARMY_TYPE_DEF = 0,
    CITY_ARMY_TYPE_ATK = 1,
}

/// <summary>
/// The state of an army in a deploy list (the server's "state"). 0, 2 and 4 are idle and can be
/// deployed; 1 and 5 are busy.
/// </summary>
public enum ARMY_STATE_TYPE
{
    ARMY_STATE_TYPE_NORMAL = 0,
    ARMY_STATE_TYPE_MARCH = 1,              //行军
    ARMY_STATE_TYPE_LOSS = 2,               //伤兵
    ARMY_STATE_TYPE_EDUCATE = 4,            //训练
    ARMY_STATE_TYPE_GUILD = 5,              //军团
}

/// <summary>
/// Per-kingdom state in the create-role reply (countryStates): a banned kingdom takes no new roles.
/// </summary>
public enum Countries
{
    Countrys_Type_UNBan = 0,
    Countrys_Type_Ban = 1,
}

/// <summary>
/// Tile kinds of an abyss map. GUIAbyssMap.LstTileType holds them as ints (0 empty, 1 monster, 2
/// box, 3 teleport), so this is a constant, not an enum.
/// </summary>
public class eTileType
{
    public const int None = 0;
}
