/*
 * Names string-table ids used for client prompts.
 */
using Game.Base;

public class STRING_DEFINE
{
    /// <summary>
    /// 0x9c4 is 2500; the hex ids below begin at 0xbb8, which is 3000, so NOT_ENOUGHT_MONEY 0xbbc
    /// is 3004.
    /// </summary>
    public const int MONSTER_PART_LIMIT = 0x9c4;
    public const int FIELD_MOVE_COST = 0xbb8;
    public const int NOT_ENOUGHT_MONEY = 0xbbc;
    public const int ARMY_FALL_BACK = 0xbbe;
    public const int ARMY_SUPPLE_NOT_ENOUGH = 0xbbf;
    public const int ARMY_DISMISS_ALL = 0xbc0;
    public const int BUILDING_UPGRADE_CANCEL = 0xbc1;
    public const int BUILDING_UPGRADE_SPEED_UP = 0xbc2;
    public const int NOT_ENOUGHT_GOLD = 0xbc3;
    public const int BUY_SHOP_ITEM = 0xbcc;
    public const int HERO_TRAIN_TIP = 5102;
    public const int HERO_TRAIN_TIP_EX = 5103;
}
