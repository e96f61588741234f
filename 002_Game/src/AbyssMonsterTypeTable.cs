/// <summary>
/// Holds one row of this table: six values read in a fixed order from a flat list of text tokens.
/// The public setters let other code change them after loading. ReadText fills the row and moves
/// the shared index forward by six.
/// </summary>
public class AbyssMonsterTypeTable : BaseTable
{
	///<summary>///boss皮肤类型///</summary>
	private int m_iType;   
	///<summary>///boss弱点物品ID///</summary>
	private int m_iBreakItemID;   
	///<summary>///挑战结算界面显示图///</summary>
	private string m_strImg;   
	///<summary>///破坏BOSS弱点后的加成id///</summary>
	private int m_iEffect;   
	///<summary>///加成数值///</summary>
	private int m_iEffectVal;   
	///<summary>///BOSS介绍///</summary>
	private string m_strContent;   


	public AbyssMonsterTypeTable()
	{
	}

	public int IType
	{
		set{ m_iType = value; }
		get{ return m_iType; }
	}

	public int IBreakItemID
	{
		set{ m_iBreakItemID = value; }
		get{ return m_iBreakItemID; }
	}

	public string StrImg
	{
		set{ m_strImg = value; }
		get{ return m_strImg; }
	}

	public int IEffect
	{
		set{ m_iEffect = value; }
		get{ return m_iEffect; }
	}

	public int IEffectVal
	{
		set{ m_iEffectVal = value; }
		get{ return m_iEffectVal; }
	}

	public string StrContent
	{
		set{ m_strContent = value; }
		get{ return m_strContent; }
	}

	/// <summary>
	/// Each int column goes through int.Parse, so a non-numeric token throws FormatException. The
	/// two string columns are stored as read.
	/// </summary>
	public override void ReadText (System.Collections.Generic.List<string> lstInfo, ref int index)
	{
		m_iType						= int.Parse ( lstInfo[index++]);
		m_iBreakItemID						= int.Parse ( lstInfo[index++]);
		m_strImg						= lstInfo[index++]; 
		m_iEffect						= int.Parse ( lstInfo[index++]);
		m_iEffectVal						= int.Parse ( lstInfo[index++]);
		m_strContent						= lstInfo[index++]; 

	}
}
