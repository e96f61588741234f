/// <summary>
/// Two plain data holders with defaults set where they are declared. Neither has methods, so
/// callers fill and read the public fields directly.
/// </summary>
public class RoleLevelRankData
{
    public long nRoleID = 0;
    public int nRankID = 0;
    public string sName;
    public int nLevel = 0;
    public int nShengWang = 0;
    public string sCountry;
}

internal class Result5v5ArmyInfo
{
	public string	HeroName;
	public int		SoldierType		= 0;
	public int		HeroLevel		= 0;
	public int		SoldierNum		= 0;
	public int		SoldierLeftNum	= 0;
	public int		MonsterType		= 1;
	public int		ResetTimes		= 1;
}
