using UnityEngine;
using System.Collections.Generic;
using Game.Base;

/// <summary>
/// 军团类
/// </summary>
public class Legion : Singleton<Legion>
{
    /// <summary>
    /// ID
    /// </summary>
    private long m_iID;
    /// <summary>
    /// 名称
    /// </summary>
    private string m_strName;
    /// <summary>
    /// 等级
    /// </summary>
    private int m_iLevel;
    /// <summary>
    /// 国家
    /// </summary>
    private int m_iCountry;
    /// <summary>
    /// 盟主名称
    /// </summary>
    private string m_strLeaderName;
    /// <summary>
    /// 战力
    /// </summary>
    private int m_iBattleValue;
    /// <summary>
    /// 人数上限
    /// </summary>
    private int m_iMaxMemberNum;
    /// <summary>
    /// 人数
    /// </summary>
    private int m_iCurrentMemberNum;
    /// <summary>
    /// 宣言
    /// </summary>
    private string m_strAnnoucment;

    /// <summary>
    /// 修正军团奖励
    /// </summary>
    private List<int> m_lstLegionReward = new List<int>();

    /// <summary>
    /// Mobilize entries are replaced wholesale through LstLegionMobilizes.
    /// </summary>
    private List<LegionMobilize> m_lstLegionMobilizes = new List<LegionMobilize>();

    /// <summary>
    /// Reads the role's country at construction, so the role must already exist.
    /// </summary>
    public Legion()
    {
        init();
    }

    public void init()
    {
        m_iCountry = Role.ROLE.GetBaseProperty().CountryID;
    }

    public long ID
    {
        get { return m_iID; }
        set { m_iID = value; }
    }
    /// <summary>
    /// 清除所有军团加成
    /// </summary>
    public void ClearLegionReward()
    {
        m_lstLegionReward.Clear();
    }

    /// <summary>
    /// Returns the live list; callers that modify it modify this legion's rewards.
    /// </summary>
    public List<int> GetLegionReward()
    {
        return m_lstLegionReward;
    }

    /// <summary>
    /// Adds the reward only if it is not already present. Returns false for a duplicate, so the
    /// list holds each ID at most once.
    /// </summary>
    public bool AddLegionReward(int rewardID)
    {

        if (false == m_lstLegionReward.Contains(rewardID))
        {
            m_lstLegionReward.Add(rewardID);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 宣言
    /// </summary>
    public string Annoucment
    {
        get { return m_strAnnoucment; }
        set { m_strAnnoucment = value; }
    }

    public List<LegionMobilize> LstLegionMobilizes
    {
        get { return m_lstLegionMobilizes; }
        set { m_lstLegionMobilizes = value; }
    }

    /// <summary>
    /// 国家
    /// </summary>
    public int Country
    {
        get { return m_iCountry; }
        set { m_iCountry = value; }
    }

    ///<summary>
    ///当前成员数量
    ///</summary>
    public int CurrentMemberNum
    {
        get { return m_iCurrentMemberNum; }
        set { m_iCurrentMemberNum = value; }
    }

    ///<summary>
    ///战力
    ///</summary>
    public int BattleValue
    {
        get { return m_iBattleValue; }
        set { m_iBattleValue = value; }
    }
    ///<summary>
    ///等级
    ///</summary>
    public int Level
    {
        get { return m_iLevel; }
        set { m_iLevel = value; }
    }
    /// <summary>
    /// 人数上限
    /// </summary>
    public int MaxMemberNum
    {
        get
        {
            LegionTable table = Singleton<LegionTableManager>.GetInstance().GetTableByLevel(m_iLevel);
            return table.MaxPerson;
        }
    }

    ///<summary>
    ///盟主名字
    ///</summary>
    public string LeaderName
    {
        get { return m_strLeaderName; }
        set { m_strLeaderName = value; }
    }

    ///<summary>
    ///名称
    ///</summary>
    public string Name
    {
        get { return m_strName; }
        set { m_strName = value; }
    }
}
