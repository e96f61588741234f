//城市
using System;
using Game.Base;
using CodeTitans.JSon;

/// <summary>
/// Builds a city from the city table and its city type table, then carries live values that are set
/// later: troops, status, timers and call-for-support data. Only the int constructor exists, so
/// every instance starts from a table lookup.
/// </summary>
public class ObjCity
{
	private int m_iID;
	private string m_strName;
	private float m_fX;
	private float m_fY;
	private int m_iType;
	private int m_iMaxFieldNum;
	private int m_iCountryLevelUpField;
	private int m_iBattleValue;
	private int m_iCountryID;
	private long m_iMyFieldID;

	private int m_iLevel;
	private int m_iWoodAdditionNum;
	private int m_iFoodAddtionNum;
	private int m_iMoneyAdditionNum;
	private int m_iSoldierAdditionNum;
	/// <summary>
	/// Status starts at -1 until a setter assigns it.
	/// </summary>
	private int m_iStatus = -1;
	private bool m_bIsRuin;
	
	private int m_iInfantryNum;							//步兵
	private int m_iArcherNum;							//弓兵
	private int m_iCavalryNum;							//骑兵
	private int m_iChariotsNum;							//战车
	private int m_iFieldNum;							//玩家野将数量
	
	private float m_iStartStatusTime;
	private int m_iStatusTime;
    private int m_iRuinLeftTime;

	//攻城相关
	private bool m_bIsCountryCallFor;					//是否有国家召唤支援
	private int m_iCallForCountryID;					//国家ID
	private long m_lCallForLeftTime;                    //剩余时间

	public int ID
	{
		set { m_iID = value; }
		get { return m_iID; }
	}

	public string Name
	{
		set { m_strName = value; }
		get { return m_strName; }
	}

	public float X
	{
		set { m_fX = value; }
		get { return m_fX; }
	}

	public float Y
	{
		set { m_fY = value; }
		get { return m_fY; }
	}

	public int Type
	{
		set { m_iType = value; }
		get { return m_iType; }
	}

	/// <summary>
	/// Read-only: only the constructor fills it, from the city table row.
	/// </summary>
	public int MaxFieldNum
	{
		get { return m_iMaxFieldNum; }
	}
	/// <summary>
	/// Reads and writes m_iCountryLevelUpField; nothing here derives it from the table.
	/// </summary>
	public int CountryField
	{
		set { m_iCountryLevelUpField = value; }
		get { return m_iCountryLevelUpField; }
	}

	public int BattleValue
	{
		set { m_iBattleValue = value; }
		get { return m_iBattleValue; }
	}

	public int CountryID
	{
		set { m_iCountryID = value; }
		get { return m_iCountryID; }
	}

	public long MyFieldID
	{
		set { m_iMyFieldID = value; }
		get { return m_iMyFieldID; }
	}

	public int Level                    //城市等级
	{
		set { m_iLevel = value; }
		get { return m_iLevel; }
	}

	public int WoodAdditionNum          //每分钟加成数值  木材
	{
		set { m_iWoodAdditionNum = value; }
		get { return m_iWoodAdditionNum; }
	}

	public int FoodAdditionNum                   //每分钟加成数值  食物
	{
		set { m_iFoodAddtionNum = value; }
		get { return m_iFoodAddtionNum; }
	}

	public int MoneyAdditionNum                   //每分钟加成数值  钱
	{
		set { m_iMoneyAdditionNum = value; }
		get { return m_iMoneyAdditionNum; }
	}

	public int SoldierAdditionNum              //每分钟加成数值  兵力
	{
		set { m_iSoldierAdditionNum = value; }
		get { return m_iSoldierAdditionNum; }
	}

	/*CityStatus*/
	public int Status
	{
		set { m_iStatus = value; }
		get { return m_iStatus; }
	}

	public bool IsRuin
	{
		set { m_bIsRuin = value; }
		get { return m_bIsRuin; }
	}

	public int InfantryNum {
		get {
			return m_iInfantryNum;
		}
		set {
			m_iInfantryNum = value;
		}
	}

	public int ArcherNum {
		get {
			return m_iArcherNum;
		}
		set {
			m_iArcherNum = value;
		}
	}

	public int CavalryNum {
		get {
			return m_iCavalryNum;
		}
		set {
			m_iCavalryNum = value;
		}
	}

	public int ChariotsNum {
		get {
			return m_iChariotsNum;
		}
		set {
			m_iChariotsNum = value;
		}
	}

	public int FieldNum {
		get {
			return m_iFieldNum;
		}
		set {
			m_iFieldNum = value;
		}
	}

	public float StartStatusTime {
		get {
			return m_iStartStatusTime;
		}
		set {
			m_iStartStatusTime = value;
		}
	}

	public int StatusTime {
		get {
			return m_iStatusTime;
		}
		set {
			m_iStatusTime = value;
		}
	}

	public int RuinLeftTime {
		get { return m_iRuinLeftTime; }
		set { m_iRuinLeftTime = value; }
	}

	public bool IsCountryCallFor {
		get { return m_bIsCountryCallFor; }
		set { m_bIsCountryCallFor = value; }
	}

	public int CallForCountryID {
		get { return m_iCallForCountryID; }
		set { m_iCallForCountryID = value; }
	}

	public long CallForLeftTime {
		get { return m_lCallForLeftTime; }
		set { m_lCallForLeftTime = value; }
	}

	//城市构造函数
	public ObjCity(int id)
	{
		// When the table has no entry for id, every field keeps its default, so the city reports
		// ID 0 and CityManager would store it under key 0.
		CityTable city = CityTableManager.GetInstance().GetCity(id);
		if (city != null)
		{
			m_iID = city.ID;
			m_iCountryID = city.CountryID;
			m_strName = city.Name;
			m_iType = city.Type;
			m_iMaxFieldNum = city.MaxFieldNum;
			// Level and the four per-minute additions come from the type table entry for the
			// city's type, not from the city row, and that entry must exist.
			CityTypeTable type = CityTableManager.GetInstance().GetCityType(m_iType);
			m_iFoodAddtionNum = type.Food;
			m_iLevel = type.Level;
			m_iMoneyAdditionNum = type.Money;
			m_iSoldierAdditionNum = type.Soldier;
			m_iWoodAdditionNum = type.Wood;
		}
	}

	/// <summary>
	/// Looks the city up again by ID on each call and returns true at the first area entry whose
	/// areaID matches; CityManager.GetAllCity(areaID) calls this for every stored city.
	/// </summary>
	public bool isInArea(int areaID){
		CityTable city = CityTableManager.GetInstance().GetCity(m_iID);
		foreach(CityInArea every in city.MapCityInArea.Values){
			if(every.areaID == areaID){
				return true;
			}
		}
		return false;
	}
}
