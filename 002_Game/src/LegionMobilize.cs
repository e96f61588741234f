/*
 * Plain holder of one mobilization entry: city, area name, joined army count, remaining time and
 * ID.
 */
using UnityEngine;

public class LegionMobilize{
	
	public int m_nCityID;
	public string m_strCurrentAreaName;
	public int m_nJionArmyCount;
	public float m_nLefTime;
	public long m_nMobilizeID;
	
}
