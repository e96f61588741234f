/*
 * Player army filled from the server: RefreshArmy reads each known key from an ISFSObject into
 * locals, using 0 when a key is absent, then writes them into the base and local fields in one
 * pass. Other state such as HP, mobilize ID, timers, march gold and the viewing flag lives in
 * plain properties that RefreshArmy leaves alone. ToString builds a multi-line debug dump.
 */
using System;
using Sfs2X.Entities.Data;

public class PlayerArmy  : ArmyBase
{
    private int m_iState;
    private long m_lArmyStateTime;
    private float m_fStartStateTime;
    private long m_lCurLeftStateTime;

    private Int64 m_iRoleID;
    private int m_iCampCity;
    private int m_iHP;
    private int m_iTargetCityID;
    private Int64 m_nMobilizeID;
    private bool m_bIsCanLookBattle;
    private int m_iMarchGold;
    public PlayerArmy()
    {
    }

    // attack 行军增减
    public int IMarchGold
    {
        set { m_iMarchGold = value; }
        get { return m_iMarchGold; }
    }

    /// <summary>
    /// debug using
    /// </summary>
    /// <returns></returns>
    public String ToString()
    {
        String tos = "\nm_iState = " + m_iState + " m_lArmyStateTime = " + m_lArmyStateTime + " m_fStartStateTime = " + m_fStartStateTime + " m_lCurLeftStateTime" + m_lCurLeftStateTime +
          "\nm_iRoleID = " + m_iRoleID + "\nm_iCampCity = " + m_iCampCity + "\nm_iHP = " + m_iHP + "\nm_iTargetCityID = " + m_iTargetCityID +
          "\nm_nMobilizeID = " + m_nMobilizeID + " m_bIsCanLookBattle = " + m_bIsCanLookBattle;
        return tos;
    }
    #region 
    /// <summary>
    /// 军队现在状态
    /// </summary>
    public int ArmyState
    {
        // Overwritten from the server's state key on each RefreshArmy.
        set { m_iState = value; }
        get { return m_iState; }
    }
    /// <summary>
    /// 出征ID
    /// </summary>
    public Int64 MobilizeID
    {
        set { m_nMobilizeID = value; }
        get { return m_nMobilizeID; }
    }

    /// <summary>
    /// 状态持续时间
    /// </summary>
    public long StateTime
    {
        // Also overwritten from stateTime by RefreshArmy.
        set { m_lArmyStateTime = value; }
        get { return m_lArmyStateTime; }
    }
    /// <summary>
    /// 当前状态开始时间
    /// </summary>
    public float FStartStateTime
    {
        set { m_fStartStateTime = value; }
        get { return m_fStartStateTime; }
    }
    /// <summary>
    /// 军队剩余时间
    /// </summary>
    public long LCurLeftStateTime
    {
        set { m_lCurLeftStateTime = value; }
        get { return m_lCurLeftStateTime; }
    }
    /// <summary>
    /// 血
    /// </summary>

    public int HP
    {
        set { m_iHP = value; }
        get { return m_iHP; }
    }
    /// <summary>
    /// 大本营
    /// </summary>
    public int CampCityID
    {
        // Reset from campCityID on each refresh, as TargetCityID is from targetCityID.
        set { m_iCampCity = value; }
        get { return m_iCampCity; }
    }
    /// <summary>
    /// 目标城池
    /// </summary>

    public int TargetCityID
    {
        set { m_iTargetCityID = value; }
        get { return m_iTargetCityID; }
    }
    /// <summary>
    /// 可查看
    /// </summary>
    public bool IsCanLookBattle
    {
        set { m_bIsCanLookBattle = value; }
        get { return m_bIsCanLookBattle; }
    }
    #endregion

   public  override void RefreshArmy(ISFSObject armyObj)
    {
        // Because each local starts at 0, a key missing from armyObj resets its field to 0 instead
        // of keeping the previous value.
        Int32 id =0 ;
        Int64 hereiD = 0;
        int  soldierType =0;
        int  soldierNum=0;
        int food =0;
        int state =0;
        Int64 stateTime=0;
        int campCityID=0;
        int targetCityID=0;
        Int64 roleID=0;
        if (armyObj.ContainsKey("ID"))
        {
            // The ID arrives as an int and is widened into the long id field.
            id = armyObj.GetInt("ID");
        }

        if (armyObj.ContainsKey("heroID"))
        {
            hereiD = armyObj.GetLong("heroID");
        }
        if (armyObj.ContainsKey("soldierType"))
        {
            soldierType = armyObj.GetInt("soldierType");
        }

        if (armyObj.ContainsKey("soldierNum"))
        {
            soldierNum = armyObj.GetInt("soldierNum");
        }
        if (armyObj.ContainsKey("food"))
        {
            food = armyObj.GetInt("food");
        }
        if (armyObj.ContainsKey("state"))
        {
            state = armyObj.GetInt("state");
        }
        if (armyObj.ContainsKey("stateTime"))
        {
            stateTime = armyObj.GetLong("stateTime");
        }   
        if (armyObj.ContainsKey("campCityID"))
        {
            campCityID = armyObj.GetInt("campCityID");
        }
        if (armyObj.ContainsKey("targetCityID"))
        {
            targetCityID = armyObj.GetInt("targetCityID");
        }
        if (armyObj.ContainsKey("roleID"))
        {
            roleID = armyObj.GetLong("roleID");
        }    
        // Assignments come after every read, so if a Get call throws, none of the fields has
        // changed yet.
        this.id = id;
        this.soldierType = soldierType;
        this.soldierNum = soldierNum;
        this.m_iState = state;
        this.m_lArmyStateTime = stateTime;
        this.m_iCampCity = campCityID;
        this.m_iTargetCityID = targetCityID;
        this.m_iRoleID = roleID;  
    }

   public void MarchTo(int cityID)
    { 

    }

}
