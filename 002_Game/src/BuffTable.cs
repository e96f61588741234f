/// <summary>
/// One buff row, read by ReadText as five tokens: four integers, then an icon name.
/// BuffTableManager keeps the rows in file order and finds them by IID. Only StrIcon has a setter.
/// </summary>
public class BuffTable : BaseTable
{
	private int m_iID;   
	private int m_iType;   
	private int m_iTime;   
	private int m_iParam;   
	private string m_strIcon;   


	public BuffTable()
	{
	}

	public int IID
	{
		get{ return m_iID; }
	}

	public int IType
	{
		get{ return m_iType; }
	}

	public int ITime
	{
		get{ return m_iTime; }
	}

	public int IParam
	{
		get{ return m_iParam; }
	}

	public string StrIcon
	{
		set{ m_strIcon = value; }
		get{ return m_strIcon; }
	}

	public override void ReadText (System.Collections.Generic.List<string> lstInfo, ref int index)
	{
		m_iID						= int.Parse ( lstInfo[index++]);
		m_iType						= int.Parse ( lstInfo[index++]);
		m_iTime						= int.Parse ( lstInfo[index++]);
		m_iParam						= int.Parse ( lstInfo[index++]);
		m_strIcon						= lstInfo[index++]; 
	}
}
