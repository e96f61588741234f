
/// <summary>
/// Holds battle tuning values and integer codes: display and skill timings and the round cap as
/// floats, minimum damage and field sizes, codes for battle types, attack and defence positions,
/// unit states, army directions and winners, and resource paths for three backgrounds. All members
/// are const, so they are fixed at compile time.
/// </summary>
class BATTLE_DEFINE
{
    public const float BATTLE_HURT_NUM_SHOW_TIME = 1.5f;
    public const float BATTLE_CARD_SKILL_TIME = 3f;
    public const float BATTLE_MAX_ROUND = 30f;
    public const int BATTLE_MIN_DAMAGE = 10;
    public const int BATTLE_WIDTH = 5;
    public const int BATTLE_LEN = 12;
    public const int BATTLE_STAND_POS_NUM = 4;
    public const int BATTLE_TYPE_CITY = 1;
    public const int BATTLE_TYPE_MONSTER = 2;
    public const int BATTLE_TYPE_SNEAK = 3;
    public const int BATTLE_POSITION_TYPE_ATTACK = 0;
    public const int BATTLE_POSITION_TYPE_DEFENCE = 1;
    public const int STATE_TYPE_MOVE = 1;
    public const int STATE_TYPE_HURT = 2;
    public const int STATE_TYPE_IDLE = 3;
    public const int STATE_TYPE_ATTACK = 4;
    public const int STATE_TYPE_DIE = 5;
    public const int STATE_TYPE_FLY = 6;
    /// <summary>
    /// The two directions are opposite in sign, 1 and -1.
    /// </summary>
    public const int ARMY_DIR_ATTACK = 1;
    public const int ARMY_DIR_DEFENCE = -1;
    public const string BACKGROUND_CITY_PATH = "GUIBattle/Battle/Back/CityBattleBack";
    public const string BACKGROUND_OTHER_PATH = "GUIBattle/Battle/Back/OtherBattleBack";
    public const string BACKGROUND_AYBB_PATH = "GUIBattle/Battle/Back/AbyssBattleBack";
    public const int CHAMPION_TYPE_NONE = 0;
    public const int CHAMPION_TYPE_ATTACK = 1;
    public const int CHAMPION_TYPE_DEFENCE = 2;
    public const int CHAMPION_TYPE_ALLDEAD = 3;
}
