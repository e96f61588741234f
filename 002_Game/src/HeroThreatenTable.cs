/*
 * Holds one threaten row: an ID followed by MONSTER_GROUP_NUM groups. The groups are spread across
 * six parallel arrays, so entry i of every array describes the same group. ReadText reads 1 + 6 ×
 * 10 = 61 fields from the shared list and moves index past them.
 */
using System.Collections.Generic;

public class HeroThreatenTable:BaseTable{
	/// <summary>
	/// Sets both the length of all six arrays and how many groups ReadText reads, so the data
	/// layout depends on it.
	/// </summary>
	private const int MONSTER_GROUP_NUM = 10;
	private int m_iID;
	
	private int[] m_lstSoldiers;
	private int[] m_lstSoldiersNum;
	private int[] m_lstHeros;
	private int[] m_lstHeroLevel;
	private int[] m_lstHeroHarm;
	private int[] m_lstHeroLife;
	
	public HeroThreatenTable()
	{
	}
	public int ID
	{
		get { return m_iID; }
		set { m_iID = value; }
	}


	#region 属性
	public int[] LstSoldiers
	{
		get
		{
			return m_lstSoldiers;
		}
		set
		{
			m_lstSoldiers = value;
		}
	}

	public int[] LstSoldiersNum
	{
		get
		{
			return m_lstSoldiersNum;
		}
		set
		{
			m_lstSoldiersNum = value;
		}
	}

	public int[] LstHeros
	{
		get
		{
			return m_lstHeros;
		}
		set
		{
			m_lstHeros = value;
		}
	}

	public int[] LstHeroLevel
	{
		get
		{
			return m_lstHeroLevel;
		}
		set
		{
			m_lstHeroLevel = value;
		}
	}

	public int[] LstHeroHarm
	{
		get
		{
			return m_lstHeroHarm;
		}
		set
		{
			m_lstHeroHarm = value;
		}
	}

	public int[] LstHeroLife
	{
		get
		{
			return m_lstHeroLife;
		}
		set
		{
			m_lstHeroLife = value;
		}
	}
	#endregion


	public override void ReadText(List<string> lstInfo, ref int index)
	{
		// All arrays are allocated before the ID is parsed. If parsing fails partway, the arrays
		// are still non-null, with zeros in the unread entries.
		m_lstSoldiers = new int[MONSTER_GROUP_NUM];
		m_lstSoldiersNum = new int[MONSTER_GROUP_NUM];
		m_lstHeros = new int[MONSTER_GROUP_NUM];
		m_lstHeroLevel = new int[MONSTER_GROUP_NUM];
		m_lstHeroHarm = new int[MONSTER_GROUP_NUM];
		m_lstHeroLife = new int[MONSTER_GROUP_NUM];

		m_iID = int.Parse(lstInfo[index++]);

		// The fields alternate per group rather than running column by column: soldier, soldier
		// count, hero, hero level, hero harm and hero life for group 0, then the same six for
		// group 1, and so on.
		for(int i = 0; i < MONSTER_GROUP_NUM; i++)
		{
			m_lstSoldiers[i] = int.Parse(lstInfo[index++]);
			m_lstSoldiersNum[i] = int.Parse(lstInfo[index++]);
			m_lstHeros[i] = int.Parse(lstInfo[index++]);
			m_lstHeroLevel[i] = int.Parse(lstInfo[index++]);
			m_lstHeroHarm[i] = int.Parse(lstInfo[index++]);
			m_lstHeroLife[i] = int.Parse(lstInfo[index++]);
		}
	}
}
