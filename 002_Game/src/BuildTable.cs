///<summary>///
///建筑表
///</summary>///
public class BuildTable : BaseTable
{
	/// <summary>
	/// BuildTableManager keys rows by this ID and keeps only the first row loaded for a given
	/// value.
	/// </summary>
	private int m_iID;   
	///<summary>///建筑类型///</summary>
	private int m_iType;   
	///<summary>///前置条件类型///</summary>
	private int m_iConditionType;   
	///<summary>///前置条件等级///</summary>
	private int m_iConditionLevel;   
	///<summary>///名字///</summary>
	private string m_strName;   
	///<summary>///等级///</summary>
	private int m_iLevel;   
	///<summary>///升级时间///</summary>
	private long m_iLevelTime;   
	///<summary>///减少的木料///</summary>
	private int m_iDecWoodNum;   
	///<summary>///减少的铁矿///</summary>
	private int m_iDecIronNum;   
	///<summary>///减少的粮食///</summary>
	private int m_iDecFoodNum;   
	///<summary>///减少的钱///</summary>
	private int m_iDecMoneyNum;   
	///<summary>///增加的木料///</summary>
	private int m_iIncWoodNum;   
	///<summary>///增加的铁矿///</summary>
	private int m_iIncIronNum;   
	///<summary>///增加的粮食///</summary>
	private int m_iIncFoodNum;   
	///<summary>///增加的钱///</summary>
	private int m_iIncMoneyNum;   
	///<summary>///招兵容量///</summary>
	private int m_iSoldierCapacity;   
	///<summary>///升级获得城市建设度///</summary>
	private int m_iBuildValue;   
	///<summary>///升级获取经验///</summary>
	private long m_iExperience;   
	///<summary>///前一个建筑ID///</summary>
	private int m_iPrevID;   
	///<summary>///下一个建筑ID///</summary>
	private int m_iNextID;   
	///<summary>///图片资源///</summary>
	private string m_strImg;   
	///<summary>///描述///</summary>
	private string m_strDescribe;   
	///<summary>///建筑功能描述///</summary>
	private string m_strFunctionDes;   
	///<summary>///升级效果///</summary>
	private string m_strUplevelEffect;   


	public BuildTable()
	{
	}

  	public int ID
	{
		get{ return m_iID; }
	}

	public int Type
	{
		get{ return m_iType; }
	}

	public int ConditionType
	{
		get{ return m_iConditionType; }
	}

	public int ConditionLevel
	{
		get{ return m_iConditionLevel; }
	}

	public string Name
	{
		get{ return m_strName; }
	}

	public int Level
	{
		get{ return m_iLevel; }
	}

	/// <summary>
	/// Stored as long, so upgrade times beyond the int range survive parsing.
	/// </summary>
	public long LevelTime
	{
		get{ return m_iLevelTime; }
	}

	public int DecWoodNum
	{
		get{ return m_iDecWoodNum; }
	}

	public int DecIronNum
	{
		get{ return m_iDecIronNum; }
	}

	public int DecFoodNum
	{
		get{ return m_iDecFoodNum; }
	}

	public int DecMoneyNum
	{
		get{ return m_iDecMoneyNum; }
	}

	public int IncWoodNum
	{
		get{ return m_iIncWoodNum; }
	}

	public int IncIronNum
	{
		get{ return m_iIncIronNum; }
	}

	public int IncFoodNum
	{
		get{ return m_iIncFoodNum; }
	}

	public int IncMoneyNum
	{
		get{ return m_iIncMoneyNum; }
	}

	public int SoldierCapacity
	{
		get{ return m_iSoldierCapacity; }
	}

	public int IBuildValue
	{
		get{ return m_iBuildValue; }
	}

	/// <summary>
	/// Exp returns the value read into m_iExperience, which is parsed as a long like LevelTime.
	/// </summary>
	public long Exp
	{
		get{ return m_iExperience; }
	}

	/// <summary>
	/// PrevID and NextID are plain integers from the table. Nothing here checks that they name rows
	/// that exist in BuildTableManager.
	/// </summary>
	public int PrevID
	{
		get{ return m_iPrevID; }
	}

	public int NextID
	{
		get{ return m_iNextID; }
	}

	public string Img
	{
		get{ return m_strImg; }
	}

	public string Describe
	{
		get{ return m_strDescribe; }
	}

	public string FunctionDes
	{
		get{ return m_strFunctionDes; }
	}

	public string UplevelEffect
	{
		get{ return m_strUplevelEffect; }
	}

	/// <summary>
	/// Consumes 24 tokens per row in the exact order of the fields below and leaves index on the
	/// next row's first token. The column order in the text must match this sequence. An extra or
	/// missing column shifts every later field, and int.Parse or long.Parse throws FormatException
	/// once text lands in a numeric slot. If the list ends partway through a row, the list indexer
	/// throws ArgumentOutOfRangeException.
	/// </summary>
	public override void ReadText (System.Collections.Generic.List<string> lstInfo, ref int index)
	{
		m_iID						= int.Parse ( lstInfo[index++]);
		m_iType						= int.Parse ( lstInfo[index++]);
		m_iConditionType						= int.Parse ( lstInfo[index++]);
		m_iConditionLevel						= int.Parse ( lstInfo[index++]);
		// Name is stored exactly as read, with no trimming.
		m_strName						= lstInfo[index++]; 
		m_iLevel						= int.Parse ( lstInfo[index++]);
		// Unlike int.Parse, long.Parse here accepts values above 2,147,483,647.
		m_iLevelTime						= long.Parse (lstInfo[index++]);
		m_iDecWoodNum						= int.Parse ( lstInfo[index++]);
		m_iDecIronNum						= int.Parse ( lstInfo[index++]);
		m_iDecFoodNum						= int.Parse ( lstInfo[index++]);
		m_iDecMoneyNum						= int.Parse ( lstInfo[index++]);
		m_iIncWoodNum						= int.Parse ( lstInfo[index++]);
		m_iIncIronNum						= int.Parse ( lstInfo[index++]);
		m_iIncFoodNum						= int.Parse ( lstInfo[index++]);
		m_iIncMoneyNum						= int.Parse ( lstInfo[index++]);
		m_iSoldierCapacity						= int.Parse ( lstInfo[index++]);
		m_iBuildValue						= int.Parse ( lstInfo[index++]);
		// Experience is the second long column. The reads after it go back to int, then end with
		// four strings.
		m_iExperience						= long.Parse (lstInfo[index++]);
		m_iPrevID						= int.Parse ( lstInfo[index++]);
		m_iNextID						= int.Parse ( lstInfo[index++]);
		// The last four columns are text and are stored without parsing, so they can fail only
		// when the list is too short.
		m_strImg						= lstInfo[index++]; 
		m_strDescribe						= lstInfo[index++]; 
		m_strFunctionDes						= lstInfo[index++]; 
		m_strUplevelEffect						= lstInfo[index++]; 
	}
}
