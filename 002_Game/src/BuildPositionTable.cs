///<summary>///
///建筑位置表
///</summary>///
public class BuildPositionTable : BaseTable
{
	/// <summary>
	/// This ID is not used as a key. BuildTableManager stores these rows in a list and finds them
	/// by their position in the file.
	/// </summary>
	private int m_iID;   
	///<summary>///X///</summary>
	private int m_iX;   
	///<summary>///Y///</summary>
	private int m_iY;   
	///<summary>///建筑类型///</summary>
	private int m_iBuildType;   
	///<summary>///建筑等级///</summary>
	private int m_iBuildLevel;   


	public BuildPositionTable()
	{
	}

  	public int ID
	{
		get{ return m_iID; }
	}

	public int X
	{
		get{ return m_iX; }
	}

	public int Y
	{
		get{ return m_iY; }
	}

	public int BuildType
	{
		get{ return m_iBuildType; }
	}

	public int BuildLevel
	{
		get{ return m_iBuildLevel; }
	}

	/// <summary>
	/// Reads five integer tokens per row. A non-numeric token makes int.Parse throw.
	/// </summary>
	public override void ReadText (System.Collections.Generic.List<string> lstInfo, ref int index)
	{
		m_iID						= int.Parse ( lstInfo[index++]);
		m_iX						= int.Parse ( lstInfo[index++]);
		m_iY						= int.Parse ( lstInfo[index++]);
		m_iBuildType						= int.Parse ( lstInfo[index++]);
		m_iBuildLevel						= int.Parse ( lstInfo[index++]);
	}
}
