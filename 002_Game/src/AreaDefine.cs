/// <summary>
/// Declares plain data records for the abyss map, city and raid armies, raid and revenge targets,
/// monster scenes, rankings and invaders, plus two enums. The structs hold no logic and are value
/// types. Assigning one to a variable copies it, so editing that variable leaves the entry in a
/// list or array unchanged.
/// </summary>
public struct AbyssDat
{
    public bool isComplete;
    public bool isPerfect;
    public int mapID;
}
public struct CityArmyDat
{
    public long m_lArmyID;
    public string m_strRoleName;
    public int m_iSoldierType;
    public int m_iSoldierNum;
    public int m_iFightPoint;
    public int m_iIconType;
    public bool m_inWar;
    public int m_country;
    public int m_iHeroType;
    public int m_iHeroTrainer;
}
public struct DeployEnemyArmyInfo
{
    public int soldierType;
    public int soldierNum;
    public int heroTableID;
    public int heroSex;
    public int heroIcon;
    public string heroName;
    public int heroTraner;
}

public struct SneakAttackCountryRoleDat
{
    public long RoleID;
    public int Level;
    public string Name;
    /// <summary>
    /// The four resource amounts are long, so values beyond the int limit of 2,147,483,647 fit,
    /// while Level and FightPoint stay int.
    /// </summary>
    public long Wood;
    public long Iron;
    public long Food;
    public long Money;
    public int FightPoint;
    public int countryID;
}

/// <summary>
/// Values run 0 to 8 in declaration order; inserting an entry renumbers every later one.
/// MAX_NOTIFICATION (9) is the count, not a type.
/// </summary>
public enum NotiFictionType
{
    NOTIFICATION_TYPE_EMAIL = 0,				//邮件
    NOTIFICATION_TYPE_MISSION,					//任务
    NOTIFICATION_TYPE_LEGION_MOBILIZE,			//军团武斗
    NOTIFICATION_TYPE_MENU,						//集市
    NOTIFICATION_TYPE_FUNCTION,					//功能
    NOTIFICATION_TYPE_FIELD,					//田地
    NOTIFICATION_TYPE_SNEAK,					//偷袭
    NOTIFICATION_TYPE_SYSTEM_NOTICE,			//系统公告
    NOTIFICATION_TYPE_SEARCH_HERO,				//招募名将
    MAX_NOTIFICATION,
}

public struct RevengeRoleFieldDat
{
    public int cityID;
    /// <summary>
    /// fieldID is 64-bit while cityID is 32-bit, so storing a field id in an int needs an explicit,
    /// possibly truncating, cast.
    /// </summary>
    public long fieldID;
    public long Food;
    public long Wood;
    public long Iron;
    public long Money;
}
public struct RobMonsterScene
{
    public int ID;
    public int RequireLevel;
    public int MaxLevel;
    public string Name;
    public string Descript;
    public bool Enter;
}

public struct RobMonster
{
    public int ID;
    public int MonsterTypeID;
}

public struct CityInArea
{
    public int areaID;
    public int x;
    public int y;
}
public struct ArmyInfo
{
    public long nArmyID;
    public int nSoldierType;
    public int nSoldierNum;
    public long nHeroID;
    public int nState;
}

public enum ArmyFightState
{
    /// <summary>
    /// Only Wait has an explicit value, so Move, Attack and Hurt are 1, 2 and 3; inserting a member
    /// shifts the later ones.
    /// </summary>
    Wait = 0,
    Move,
    Attack,
    Hurt,
}
public struct RankingRoleInfo
{
    public long RoleID;
    public string Name;
    public int Level;
    public int CountryID;
    public int Ranking;
}
public struct InvadeList
{
    public long RoleID;
    public string RoleName;
    public int Level;
    public int CountryID;
    public int FightPoint;
}
