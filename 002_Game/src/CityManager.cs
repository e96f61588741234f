/*
 * Keeps the loaded cities in one shared dictionary keyed by city ID. GetCity returns null for an
 * unknown ID, AddCity adds or replaces, and the list methods return new lists of all cities or of
 * those that ObjCity.isInArea places in one area.
 */
using System.Collections.Generic;
using Game.Base;

public class CityManager  : Singleton<CityManager>
{
	private Dictionary<int, ObjCity> m_mapCitys	 = new Dictionary<int, ObjCity>();
	public CityManager()
	{

	}

	public ObjCity GetCity(int id)
	{
		if (m_mapCitys.ContainsKey(id))
		{
			return m_mapCitys[id];
		}
		return null;
	}

	public bool RemoveCity(int id)
	{
		if (m_mapCitys.ContainsKey(id))
		{
			return m_mapCitys.Remove(id);
		}
		return false;
	}

	public void RemoveAll()
	{
		m_mapCitys.Clear();
	}

	/// <summary>
	/// A city whose ID is already present replaces the stored one.
	/// </summary>
	public void AddCity(ObjCity city)
	{
		if (!m_mapCitys.ContainsKey(city.ID))
		{
			m_mapCitys.Add(city.ID, city);
		}else{
			m_mapCitys.Remove(city.ID);
			m_mapCitys.Add(city.ID, city);
		}
	}

	public List<ObjCity> GetAllCity()
	{
		List<ObjCity> lstReturn = new List<ObjCity>();
		foreach (ObjCity city in m_mapCitys.Values)
		{
			lstReturn.Add(city);
		}
		return lstReturn;
	}

	public List<ObjCity> GetAllCity(int areaID){
		List<ObjCity> lstReturn = new List<ObjCity>();
		foreach (ObjCity city in m_mapCitys.Values)
		{
			if(city.isInArea(areaID)){
				lstReturn.Add(city);
			}
		}
		return lstReturn;
	}
}
