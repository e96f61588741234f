/*
 * Holds a role's synced hero list and answers lookups over it by index, Id, TableID or quality,
 * and filters it by appointment or field-manager flags. Each filter returns a new list, but
 * GetHeros() returns the stored one. init must run before other calls because it creates the list;
 * only ClearHeros checks for null. Lookups scan linearly and return the first match.
 */
using System;
using System.Collections.Generic;

public class HeroProperty : Property
{
    private Hero m_c_roleHireHero;		//雇用英雄
	
	//用于做英雄显示以及面板显示
	private List<Hero> m_lst_roleHeros;
	
	// 玩家可以雇用的英雄个数
	private int m_iHireNum = 0;
	
	public HeroProperty(Role role):base(role)
	{}
	
	/// <summary>
	/// Also resets the hire count and the hire hero, so calling it again drops all heroes.
	/// </summary>
	public void init()
	{
		m_iHireNum = 0;
		m_c_roleHireHero = null;			
		m_lst_roleHeros = new List<Hero>();		
	}
	
	/// <summary>
	/// 设置招募英雄
	/// </summary>
	private void SetHireHero(Hero hero)
	{
		m_c_roleHireHero = hero;
	}
	
	/// <summary>
	/// 获得服务器同步过来的英雄列表
	/// </summary>
	/// <returns></returns>
	public List<Hero> GetHeros()
	{
		// Returns the live list, so changes made by callers alter this property's state.
		return m_lst_roleHeros;
	}

    /// <summary>
    /// 通过index获得Hero信息
    /// </summary>
    /// <returns></returns>
    public Hero GetHeroByIndex(int index)
    {
        // An index at or past Count returns null instead of throwing.
        if (m_lst_roleHeros.Count <= index)
        {
            return null;
        }
        return m_lst_roleHeros[index];
    }


    /// <summary>
    /// 获取英雄列表长度
    /// </summary>
    /// <returns></returns>
    public int GetHeroNum()
    {
        return m_lst_roleHeros.Count;
    }

	/// <summary>
	/// 获得已任命 或者 未任命的英雄
	/// </summary>
	/// <returns></returns>
	public List<Hero> GetHeros(bool isAppoint)
	{
		List<Hero> lstHeros = new List<Hero>();
		foreach(Hero hero in m_lst_roleHeros)
		{
			if(isAppoint == hero.IsAppoint)
			{
				lstHeros.Add(hero);	
			}
		}
		return lstHeros;
	}
    
	//根据是否是任命，返回英雄列表
    public List<Hero> GetHeros_FieldManager(bool isManager) 
    {
        List<Hero> lstHeros = new List<Hero>();
        foreach (Hero hero in m_lst_roleHeros)
        {
            if (isManager == hero.IsFieldManager)
            {
                lstHeros.Add(hero);
            }
        }
        return lstHeros;
    }
    
	
	/// <summary>
	/// 清除英雄列表
	/// </summary>
	public void ClearHeros()
	{
		if(m_lst_roleHeros != null)
		{
			m_lst_roleHeros.Clear();	
		}
	}
	
	/// <summary>
	/// 根据id去更新改英雄从服务器读过来的数据
	/// </summary>
	/// <param name="hero"></param>
	public void AddHero(Hero hero)
	{
	    // If a hero with the same Id is already listed, the call does nothing, so the stored
	    // object is not replaced.
	    Hero oldHero = GetHero(hero.Id);
        if (oldHero == null)
	    {
            m_lst_roleHeros.Add(hero);
	    }
	}
	
	/// <summary>
	/// 解雇英雄
	/// </summary>
	/// <param name="heroID">英雄唯一ID</param>
	public void RemoveHero(long heroID)
	{
		foreach (Hero hero in m_lst_roleHeros)
		{
			if (heroID == hero.Id)
			{
				// Returning right after Remove keeps the foreach from continuing over the modified
				// list.
				m_lst_roleHeros.Remove(hero);
				return;
			}
		}
	}
	
	/// <summary>
	/// 根据ID获得英雄
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public Hero GetHero(long id)
	{
        foreach (Hero hero in m_lst_roleHeros)
        {
            if (hero.Id == id)
            {
                return hero;
            }
        }
        return null;
	}
	
	//获得自己的这个英雄
	public Hero GetMainHero()
	{
        // Returns the first hero whose TableID equals 1000, or null.
        return GetHeroByType(1000);
	}


    public Hero GetHeroByType(int typeID)
    {
        foreach (Hero hero in m_lst_roleHeros)
        {
            if (hero.TableID == typeID)
            {
                return hero;
            }
        }
        return null;
    }

    public List<Hero> GetHero_Quality(int quality)
    {
        List<Hero> lstHeros = new List<Hero>();
        foreach (Hero hero in m_lst_roleHeros)
        {
            if (hero.Quality == quality)
            {
                lstHeros.Add(hero);
            }
        }
        return lstHeros;
    }
	
    public int GetHeroSoldierGenius(long heroID, int soldierType)
    {
        Hero hero = GetHero(heroID);
        // An unknown soldierType returns 0 without touching the hero. For the four known types, an
        // unlisted heroID leaves hero null and the property read throws.
        switch (soldierType)
        {
            case (int)GAME_DEFINE.SOLDIER_TYPE_INFANTRY:
                return hero.GeniusInfantry;
            case (int)GAME_DEFINE.SOLDIER_TYPE_ARCHER:
                return hero.GeniusArcher;
            case (int)GAME_DEFINE.SOLDIER_TYPE_KNIGHT:
                return hero.GeniusKnight;
            case (int)GAME_DEFINE.SOLDIER_TYPE_EQUIP:
                return hero.GeniusEquip;
            default:
                return 0;
        }
    }

    public int HireNum
    {
        get { return m_iHireNum; }
        set { m_iHireNum = value; }
    }
	
	public Hero GetCanAppointHighestIntelligenceHero(long[] IDfilter)
	{
		Hero maxIntelligenceHero = null;
		foreach (Hero hero in m_lst_roleHeros)
		{
			// canPass marks heroes whose Id appears in IDfilter, and those heroes are excluded.
			bool canPass = false;
			for (int i=0; i<IDfilter.Length;i++)
			{
				if (IDfilter[i] == hero.Id)
				{
					canPass = true;
				}
			}
			if (!hero.IsAppoint && !canPass && !hero.IsArmying)//IsArmying是为了防止任命回执还没下来导致英雄显示没有任命但是实际上已经任命的问题
			{
				// Strict less-than keeps the earlier hero on ties; null is returned when no hero
				// qualifies.
				if (maxIntelligenceHero == null || maxIntelligenceHero.Intelligence < hero.Intelligence)
				{
					maxIntelligenceHero = hero;
				}
			}
			
		}
		return maxIntelligenceHero;
	}
    
	public String ToString()
	{
		String str = string.Empty;
		// Concatenates each non-null hero's ToString with no separator.
		foreach(Hero hero in m_lst_roleHeros)
		{
			if(hero != null)
			{
				str += hero.ToString();
			}
		}
        return str;
	}

    public void Update()
    {
    }
}
