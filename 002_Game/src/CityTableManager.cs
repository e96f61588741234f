/*
 * Loads cities, city routes and city types when the singleton is created. Cities must load first,
 * because their count becomes GAME_DEFINE.MAX_CITY_NUM. That count sizes the square route matrix
 * and bounds GetCityRoute. Routes are stored in both directions, and every pair without a route
 * keeps -1.
 */
using System.Collections.Generic;
using Game.Utili;
using Game.Base;

public class CityTableManager : Singleton<CityTableManager> 
{
	///<summary>///
	///两个城市间的距离
	///</summary>///
	private float[,] m_lstCityRoutes;
	private Dictionary<int, CityTable> m_mapCitys = new Dictionary<int, CityTable>();   
	private Dictionary<int, CityTypeTable> m_mapCityTypes = new Dictionary<int, CityTypeTable>();   

	public CityTableManager()
	{
		LoadText ();
	}

	public float[,] LstCityRoutes
	{
		get { return m_lstCityRoutes; }
	}

	public CityTable GetCity (int id)
	{
		if (m_mapCitys.ContainsKey (id)) 
		{
			return m_mapCitys [id];
		}
		
		return null;
		
	}

	/// <summary>
	/// An out-of-range ID is logged and gives -1. That is the same value as a pair with no route,
	/// so -1 alone does not tell the two cases apart.
	/// </summary>
	public float GetCityRoute (int cityID1, int cityID2)
	{
		if (cityID1 >= GAME_DEFINE.MAX_CITY_NUM || cityID1 < 0
			|| cityID2 >= GAME_DEFINE.MAX_CITY_NUM || cityID2 < 0) 
		{
			UnityEngine.Debug.LogError("城市不存在");
			return -1;
		}
		
		return m_lstCityRoutes[cityID1, cityID2];
	}

	public CityTypeTable GetCityType (int id)
	{
		if (m_mapCityTypes.ContainsKey (id)) 
		{
			return m_mapCityTypes [id];
		}
		
		return null;
		
	}

	private void AddCity(CityTable city)
	{
		if (m_mapCitys.ContainsKey (city.ID)) 
		{
			return;
		}
		
		m_mapCitys.Add(city.ID, city);
	}

	private void AddCityRoute(CityRouteTable city)
	{
		// Both directions are written. For example, a row from 0 to 2 with distance 5.5 sets [0,2]
		// and [2,0] to 5.5. The source and target IDs must be below MAX_CITY_NUM, or the array
		// index throws.
		m_lstCityRoutes[city.SourceCityID, city.TargetCityID] = city.Distance;
		m_lstCityRoutes[city.TargetCityID, city.SourceCityID] = city.Distance;
	}

	private void AddCityType(CityTypeTable city)
	{
		if (m_mapCityTypes.ContainsKey (city.ID)) 
		{
			return;
		}
		
		m_mapCityTypes.Add(city.ID, city);
	}

	public void LoadText()
	{
		m_mapCityTypes.Clear ();
		m_mapCitys.Clear ();

		List<string> result = CFile.LoadUnityText ("CityTable");
		int i = 0;
		while (i < result.Count) 
		{
			CityTable city = new CityTable();
			city.ReadText(result, ref i);
			AddCity(city);
		}

		GAME_DEFINE.MAX_CITY_NUM = m_mapCitys.Count;

		m_lstCityRoutes = new float[GAME_DEFINE.MAX_CITY_NUM, GAME_DEFINE.MAX_CITY_NUM];
		for (int i1 = 0; i1 < GAME_DEFINE.MAX_CITY_NUM; ++i1) 
		{
			for (int i2 = 0; i2 < GAME_DEFINE.MAX_CITY_NUM; ++i2)
			{
				// -1 marks a pair with no route row. A later route row overwrites it.
				m_lstCityRoutes[i1, i2] = -1;
			}
		}

		result = CFile.LoadUnityText ("CityRouteTable");
		i = 0;
		while (i < result.Count) 
		{
			CityRouteTable city = new CityRouteTable();
			city.ReadText(result, ref i);
			AddCityRoute(city);
		}

		result = CFile.LoadUnityText ("CityTypeTable");
		i = 0;
		while (i < result.Count) 
		{
			CityTypeTable city = new CityTypeTable ();
			city.ReadText (result, ref i);
			AddCityType (city);
		}
	}
}
