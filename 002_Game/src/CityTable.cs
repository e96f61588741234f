/*
 * Reads one city row: ID, name and type, then three area slots, then four integers. The used slots
 * go into a dictionary keyed by area ID. An area ID of -1 marks an unused slot.
 */
using System.Collections.Generic;
using UnityEngine;
///<summary>///
///城市
///</summary>///
public class CityTable : BaseTable
{
	/// <summary>
	/// Every row has exactly this many area triples, used or not, so each row is 16 tokens long.
	/// </summary>
	public const int MAX_CITY_IN_AREA_NUM = 3;

	private int m_iID;   
	private string m_strName;   
	private int m_iType;   
	///<summary>///编号///</summary>
	private Dictionary<int, CityInArea> m_mapCityInArea = new Dictionary<int, CityInArea>();   
	///<summary>///可开放辖地数量///</summary>
	private int m_iMaxFieldNum;   
	///<summary>///国家编号///</summary>
	private int m_iCountryID;   
	///<summary>///杀敌数///</summary>
	private int m_iMaxNpcNum;   
	///<summary>///再末行为人陆战队中占领地///</summary>
	private int m_iCanAttackCountryID;

	public CityTable()
	{
	}

  	public int ID
	{
		get{ return m_iID; }
	}

	public string Name
	{
		get{ return m_strName; }
	}

	public int Type
	{
		get{ return m_iType; }
	}

	public Dictionary<int, CityInArea> MapCityInArea
	{
		get{ return m_mapCityInArea; }
	}

	public int MaxFieldNum
	{
		get{ return m_iMaxFieldNum; }
	}

	public int CountryID
	{
		get{ return m_iCountryID; }
	}

	public int MaxNpcNum
	{
		get{ return m_iMaxNpcNum; }
	}

	public int CanAttackCountryID
	{
		get{ return m_iCanAttackCountryID; }
	}

	public override void ReadText (List<string> lstInfo, ref int index)
	{
		m_iID						= int.Parse ( lstInfo[index++]);
		m_strName						= lstInfo[index++]; 
		m_iType						= int.Parse ( lstInfo[index++]);

		// The struct is filled field by field without new, so CityInArea is a value type. Each Add
		// stores a copy, so reusing this one local across iterations is fine.
		CityInArea city;
		for (int i=0; i<MAX_CITY_IN_AREA_NUM; ++i) 
		{
			city.areaID = int.Parse(lstInfo [index++]);
			city.x		= int.Parse(lstInfo [index++]);
			city.y		= int.Parse(lstInfo [index++]);

			// An unused slot still consumes its three tokens above, which keeps the later reads
			// aligned.
			if(city.areaID == -1)
				continue;

			// A duplicate area ID within one row is logged, and the first placement is kept.
			if (m_mapCityInArea.ContainsKey(city.areaID))
				Debug.LogError("CityTable " + m_iID + "AreaID " + city.areaID + " Duplicate ! ");
			else
				m_mapCityInArea.Add(city.areaID, city);
		}

		m_iMaxFieldNum						= int.Parse ( lstInfo[index++]);
		m_iCountryID						= int.Parse ( lstInfo[index++]);
		m_iMaxNpcNum						= int.Parse ( lstInfo[index++]);
		m_iCanAttackCountryID						= int.Parse ( lstInfo[index++]);
	}
}
