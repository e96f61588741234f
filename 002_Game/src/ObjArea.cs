/*
 * Represents one map area. The constructor copies ID, position, name and reward from the
 * AreaTableManager row for that ID, and the other fields are set later through properties. Its
 * cities sit in a dictionary keyed by city ID, where duplicate adds and unknown IDs are logged as
 * errors and ignored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ObjArea
{
    private Dictionary<int, ObjCity> m_mapCitys = new Dictionary<int,ObjCity>();

    private int         m_iID;                              //区域id
    private int         m_iCountryID;                       //国家id 0表示没两有 1 表示鱼国 2表示龙国
    private String      m_strName;                          //名称
    private float       m_fX;
    private float       m_fY;
    private int         m_iCityNum;                         //包含的城池数
    private int         m_iFieldNum;                        //包含的村地数
    private int         m_iState;                           //区域状态 0强大 1激烈 2混乱
    private String      m_strBgImg;                         //背景图片资源名称
    private String      m_strReward;                        //资源奖励
    private int[]       m_lstHaveCountries;

    public ObjArea(int id)
    {
        // With no matching row every field keeps its default, so ID reads 0 instead of the id
        // passed in, and AreaManager.AddArea would then store the area under key 0.
        AreaTable AT = Game.Base.Singleton<AreaTableManager>.GetInstance().GetArea(id);
        if (AT != null)
        {
            m_iID = AT.ID;
            m_fX = AT.X;
            m_fY = AT.Y;
            m_strName = AT.Name;
            m_strReward = AT.Reward;
        }
    }

    #region get set
    public int ID
    {
        get { return m_iID; }
    }

    public int CountryID
    {
        get { return m_iCountryID; }
        set { m_iCountryID = value; }
    }

    public String Name
    {
        get { return m_strName; }
    }

    public float X
    {
        get { return m_fX; }
    }

    public float Y
    {
        get { return m_fY; }
    }

    public int CityNum
    {
        get { return m_iCityNum;} 
        set { m_iCityNum = value;}
    }
    
    public int FieldNum 
    { 
        get {return m_iFieldNum; } 
        set { m_iFieldNum = value;}
    }
    
    public int State 
    { 
        get {return m_iState;} 
        set {m_iState = value;}
    }
    
    public String BgImg 
    { 
        get {return m_strBgImg;} 
        set { m_strBgImg = value;}
    }
    
    public String Reward 
    { 
        get {return m_strReward;}
    }
    
    public int[] HaveCountries 
    { 
        // Hands out and stores the array reference itself, so changes made through it by any
        // holder show up here.
        get {return m_lstHaveCountries;} 
        set { m_lstHaveCountries = value;}
    }
    #endregion

    public void AddCity(ObjCity city)
    {
        // Unlike AreaManager.AddArea, a repeated ID keeps the first city and drops the new one.
        if (m_mapCitys.ContainsKey(city.ID))
        {
            Debug.LogError("Error: The id is exist.");
            return;
        }

        m_mapCitys.Add(city.ID, city);
    }

    public void RemoveCity(int id)
    {
        if (!m_mapCitys.ContainsKey(id))
        {
            Debug.LogError("Error: The id is not exist.");
            return;
        }

        m_mapCitys.Remove(id);
    }

    public ObjCity GetCity(int id)
    {
        if (!m_mapCitys.ContainsKey(id))
        {
            // Callers must check for null; this lookup also logs an error, whereas
            // AreaManager.GetArea stays silent.
            Debug.LogError("Error: There is no id in the area.");
            return null;
        }

        return m_mapCitys[id];
    }
}
