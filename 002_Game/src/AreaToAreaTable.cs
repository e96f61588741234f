///<summary>///
///区域和区域间的通路表
///</summary>///
public class AreaToAreaTable : BaseTable
{
	///<summary>///FromAreaID///</summary>
	private int m_iFromAreaID;   
	///<summary>///ToAreaID///</summary>
	private int m_iToAreaID;   
	///<summary>///X///</summary>
	private int m_iX;   
	///<summary>///Y///</summary>
	private int m_iY;   
	///<summary>///路径箭头图片名///</summary>
	public string m_strImg;   


	public AreaToAreaTable()
	{
	}

	public int FromAreaID
	{
		get{ return m_iFromAreaID; }
	}

	public int ToAreaID
	{
		get{ return m_iToAreaID; }
	}

	public int X
	{
		get{ return m_iX; }
	}

	public int Y
	{
		get{ return m_iY; }
	}

	public string DirImg
	{
		// DirImg returns the arrow image field. Unlike the other fields, that field is also public
		// and can be written directly.
		get{ return m_strImg; }
	}

	/// <summary>
	/// Reads five tokens per row. FromAreaID becomes the grouping key in AreaToAreaTableManager, so
	/// several rows may share it.
	/// </summary>
	public override void ReadText (System.Collections.Generic.List<string> lstInfo, ref int index)
	{
		m_iFromAreaID						= int.Parse ( lstInfo[index++]);
		m_iToAreaID						= int.Parse ( lstInfo[index++]);
		m_iX						= int.Parse ( lstInfo[index++]);
		m_iY						= int.Parse ( lstInfo[index++]);
		m_strImg						= lstInfo[index++]; 

	}
}
