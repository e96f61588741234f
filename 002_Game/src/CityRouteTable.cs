///<summary>///
///城市路径表
///</summary>///
public class CityRouteTable : BaseTable
{
	///<summary>///TargetCityID///</summary>
	private int m_iTargetCityID;   
	///<summary>///SourceCityID///</summary>
	private int m_iSourceCityID;   
	///<summary>///39路库算的距离///</summary>
	private float m_fDis;  


	public CityRouteTable()
	{
	}

	public int TargetCityID
	{
		get{ return m_iTargetCityID; }
	}

	public int SourceCityID
	{
		get{ return m_iSourceCityID; }
	}

	public float Distance
	{
		get{ return m_fDis; }
	}

	/// <summary>
	/// The first token of each row is skipped. Source comes before target in the file, the reverse
	/// of the field order.
	/// </summary>
	public override void ReadText (System.Collections.Generic.List<string> lstInfo, ref int index)
	{
		++index;		
		m_iSourceCityID						= int.Parse ( lstInfo[index++]);
		m_iTargetCityID						= int.Parse ( lstInfo[index++]);
		// float.Parse uses the invariant culture, so the decimal separator in the file is a dot
		// on every device.
		m_fDis						= float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);
	}
}
