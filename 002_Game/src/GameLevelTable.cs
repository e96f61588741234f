/*
 * One level of a country campaign: country and pass IDs, city, minimum level, the linked previous
 * and next passes, position, map ID, item ID and a description. ReadText consumes these eleven
 * fields in exactly this order, so the text columns must follow it.
 */
using System.Collections.Generic;

/// <summary>
/// 国战副本 存储相应的地图与关卡 GameLevelTable.text
/// </summary>
public class GameLevelTable : BaseTable
{
    private int m_iCountryID;
    public int CountryID
    {
        get { return m_iCountryID; }
    }

    /// <summary>
    /// The manager identifies a level by this value together with the country ID.
    /// </summary>
    private int m_iPassID;

    public int PassID
    {
        get { return m_iPassID; }
    }

    private int m_iCityID;
    public int CityID
    {
        get { return m_iCityID; }
    }

    private int m_iMinLevel;
    public int MinLevel
    {
        get { return m_iMinLevel; }
    }

    private int m_iUpPass;
    public int UpPass
    {
        get { return m_iUpPass; }
    }

    private int m_iDownPass;
    public int DownPass
    {
        get { return m_iDownPass; }
    }

    private int m_iPosx;
    public int PosX
    {
        get { return m_iPosx; }
    }

    private int m_iPosy;
    public int PosY
    {
        get { return m_iPosy; }
    }

    private int m_iMapID;
    public int MapID
    {
        get { return m_iMapID; }
    }

    private int m_iItemID;
    public int ItemID
    {
        get { return m_iItemID; }
    }

    private string m_strDescribe;
    public string Describe
    {
        get { return m_strDescribe; }
    }

    public GameLevelTable()
    {
    }

    public override void ReadText(List<string> lstInfo, ref int index)
    {
        m_iCountryID = int.Parse(lstInfo[index++]);
        m_iPassID = int.Parse(lstInfo[index++]);
        m_iCityID = int.Parse(lstInfo[index++]);
        m_iMinLevel = int.Parse(lstInfo[index++]);
        m_iUpPass = int.Parse(lstInfo[index++]);
        m_iDownPass = int.Parse(lstInfo[index++]);
        m_iPosx = int.Parse(lstInfo[index++]);
        m_iPosy = int.Parse(lstInfo[index++]);
        m_iMapID = int.Parse(lstInfo[index++]);
        m_iItemID = int.Parse(lstInfo[index++]);
        // The description is the last field and is taken verbatim, so the next row starts right
        // after it.
        m_strDescribe = lstInfo[index++];
    }
}
