///<summary>///
///地图
///</summary>///
public class AreaTable : BaseTable
{
	/// <summary>
	/// AreaTableManager uses this as its key. When two rows share an ID, only the first one loaded
	/// is kept.
	/// </summary>
	private int m_iID;   
	private string m_strName;   
	private int m_iX;   
	private int m_iY;   
	/// <summary>
	/// Reward is kept as raw text, and nothing here parses it further.
	/// </summary>
	private string m_strReward;   
	///<summary>///国家///</summary>
	private int m_iCountry;   
	///<summary>///区域背景图///</summary>
	private string m_strBackGround;   
	///<summary>///场景图///</summary>
	private string m_strImg;   
	///<summary>///场景选中效果///</summary>
	private string m_strSelectImg;   


	public AreaTable()
	{
	}

  	/// <summary>
  	/// These properties are read-only, so ReadText is the only code here that sets the values.
  	/// </summary>
  	public int ID
	{
		get{ return m_iID; }
	}

	public string Name
	{
		get{ return m_strName; }
	}

	public int X
	{
		get{ return m_iX; }
	}

	public int Y
	{
		get{ return m_iY; }
	}

	public string Reward
	{
		get{ return m_strReward; }
	}

	public int Country
	{
		get{ return m_iCountry; }
	}

	public string BackGround
	{
		get{ return m_strBackGround; }
	}

	public string Img
	{
		get{ return m_strImg; }
	}

	public string SelectImg
	{
		get{ return m_strSelectImg; }
	}

	/// <summary>
	/// Consumes exactly nine tokens in the field order below and leaves index on the next row's
	/// first token. The manager's loop relies on that to step through the file.
	/// </summary>
	public override void ReadText (System.Collections.Generic.List<string> lstInfo, ref int index)
	{
		m_iID						= int.Parse ( lstInfo[index++]);
		m_strName						= lstInfo[index++]; 
		m_iX						= int.Parse ( lstInfo[index++]);
		m_iY						= int.Parse ( lstInfo[index++]);
		m_strReward						= lstInfo[index++]; 
		m_iCountry						= int.Parse ( lstInfo[index++]);
		m_strBackGround						= lstInfo[index++]; 
		m_strImg						= lstInfo[index++]; 
		m_strSelectImg						= lstInfo[index++]; 

	}
}
