/*
 * Holds the main player's base state: identity, level, building and hero limits, legion and
 * country posts, four resources with their hourly output, gold, buffs and the count of each of
 * four soldier types. The four resource getters do not return the stored amount as is; they add
 * the output produced since m_fStartTime on the GameGUIUtility.GameRunTime clock and cap the
 * result. Update, called from the role's heartbeat, refreshes each buff's remaining seconds from
 * the same clock. The soldier helpers scan the four counts for the largest, and ToString dumps
 * every field.
 */
using System.Collections.Generic;
using Game.Base;
using Game.Utili;

public class BaseProperty : Property
{

    public const long MAX_RESOURCES_NUM = 99999999;
    /// <summary>
    /// Cap that the four resource getters clamp to when they compute the current amount; the
    /// setters store any value without clamping, so the cap applies only on read.
    /// </summary>
    public const long MAX_RESOURCES_VALUE = 10000000000;

    private long m_iID;//玩家id
    private string m_strRoleName;//玩家名字
    private int m_iRoleSex;//玩家性别
    private int m_iIcon;//玩家头像
    private int m_iCountryID;
    private int m_iLevel;//玩家等级
    private int m_iBattleValue;//玩家战力值
    private int m_iBuildValue;//玩家内政值
    private int m_iSoldierCapacity;//玩家能出士兵数量的上限
    private int m_iSoldierNum;//现有士兵数量
    private int m_iGuideIndex;//玩家新手指导的步数
    private int m_iGuideIndex_Mission;
    /// <summary>
    /// Building counts exposed as M_ArrBulidNum; ToString reads its Length, so it has to be
    /// assigned before ToString is called.
    /// </summary>
    private int[] m_vecBulidNum;
    private int m_iHeroMaxNum;//玩家最大可用将领数量
    private int m_iBuildCampMaxNum;//最大主城数量
    private int m_iBuildWoodMaxNum;//最大伐木厂数量
    private int m_iBuildHouseMaxNum;//最大住宅数量
    private int m_iBuildMineMaxNum;//最大采矿场数量
    private int m_iBuildFarmMaxNum;//最大农场数量

    private int m_iFieldNum;//玩家有几座城池
    private int m_iMaxFieldNum;//玩家最多能有几座城池
    /// <summary>
    /// Wood, iron, food and money stored as of m_fStartTime; the matching getters add the output
    /// accrued since then.
    /// </summary>
    private long m_lWood;//木材
    private long m_lIron;//铁矿
    private long m_lFood;//食物
    private long m_lMoney;//钱
    private int m_iGold;//金币
    /// <summary>
    /// Hourly production rates; each resource getter multiplies one by elapsed seconds and divides
    /// by 3600.
    /// </summary>
    private int m_iOutputWood;
    private int m_iOutputIron;
    private int m_iOutputFood;
    private int m_iOutputMoney;
    private long m_iLegionID;//玩家军团ID，当玩家没有加入军团时为0
    private int m_iLegionOfficePosition;//军团职位
    private int m_iCountryOfficePosition;//国家官员职位
    private bool m_bHasGetSalary;//今日是否领取国家俸禄
    private bool m_bHasGod;//今日是否领取国神宝箱

    private bool m_cChangedCountry;//是否已改变国家

    /// <summary>
    /// Game run time, in the seconds GameGUIUtility.GameRunTime returns, from which resource
    /// accrual is measured; read and written through SetStartTime.
    /// </summary>
    private float m_fStartTime;//开始状态的时间
    /// <summary>
    /// 增益状态
    /// </summary>
    private List<Buff> m_lstBuff;

    #region 最高带10种士兵
    /// <summary>
    /// 步兵
    /// </summary>
    private int m_iInfantryNum;
    /// <summary>
    /// 弓兵
    /// </summary>
    private int m_iArcherNUM;
    /// <summary>
    /// 骑兵
    /// </summary>
    private int m_iKnightNum;
    /// <summary>
    /// 器械
    /// </summary>
    private int m_iEquipNum;
    #endregion

    /// <summary>
    /// 增益状态
    /// </summary>
    public List<Buff> LstBuff
    {
        // The list is handed out by reference; Update and GetAttBuff walk whatever list was
        // assigned, and null means the player has no buffs.
        get { return m_lstBuff; }
        set { m_lstBuff = value; }
    }

    #region 最高带10种士兵

    public int InfantryNum
    {
        get { return m_iInfantryNum; }
        set { m_iInfantryNum = value; }
    }

    public int ArcherNUM
    {
        get { return m_iArcherNUM; }
        set { m_iArcherNUM = value; }
    }

    public int KnightNum
    {
        get { return m_iKnightNum; }
        set { m_iKnightNum = value; }
    }

    public int EquipNum
    {
        get { return m_iEquipNum; }
        set { m_iEquipNum = value; }
    }

    #region 玩家持有士兵情况

    /// <summary>
    /// 玩家可带最大数目的士兵
    /// </summary>
    /// <returns>GAME_DEFINE.SOLDIER_TYPE_*</returns>
    public int GetMaxSoldierType()
    {
        // Starting at -1 and 0 means that when no count is above zero, no type wins and -1 is
        // returned.
        int sType = -1;
        int sMaxNum = 0;

        // Strict greater-than makes a tie keep the earlier type in the order infantry, archer,
        // knight, equipment; for example infantry 50, archer 50, knight 30 gives infantry, while
        // knight 80 would win.
        if (m_iInfantryNum > sMaxNum)
        {
            sType = (int)GAME_DEFINE.SOLDIER_TYPE_INFANTRY;
            sMaxNum = InfantryNum;
        }
        if (m_iArcherNUM > sMaxNum)
        {
            sType = (int)GAME_DEFINE.SOLDIER_TYPE_ARCHER;
            sMaxNum = ArcherNUM;
        }
        if (KnightNum > sMaxNum)
        {
            sType = (int)GAME_DEFINE.SOLDIER_TYPE_KNIGHT;
            sMaxNum = KnightNum;
        }
        if (EquipNum > sMaxNum)
        {
            sType = (int)GAME_DEFINE.SOLDIER_TYPE_EQUIP;
            sMaxNum = EquipNum;
        }
        return sType;
    }

    /// <summary>
    /// 根据士兵类型确定士兵数量
    /// </summary>
    /// <param name="type">士兵类型</param>
    /// <returns>数量</returns>
    public int GetSoldierNum(int type)
    {
        // Any value other than the four soldier-type constants falls to the default and counts as
        // zero.
        switch (type)
        {
            case (int)GAME_DEFINE.SOLDIER_TYPE_INFANTRY:
                return m_iInfantryNum;
            case (int)GAME_DEFINE.SOLDIER_TYPE_ARCHER:
                return m_iArcherNUM;
            case (int)GAME_DEFINE.SOLDIER_TYPE_KNIGHT:
                return m_iKnightNum;
            case (int)GAME_DEFINE.SOLDIER_TYPE_EQUIP:
                return m_iEquipNum;
            default:
                return 0;
        }
    }

    /// <summary>
    /// 取出玩家最大兵的数量
    /// </summary>
    /// <returns></returns>
    public int GetMaxSoldierNum()
    {
        // Same scan as GetMaxSoldierType but returns the count itself, which is 0 when no count is
        // positive.
        int sMaxNum = 0;
        if (m_iInfantryNum > sMaxNum)
            sMaxNum = InfantryNum;
        if (m_iArcherNUM > sMaxNum)
            sMaxNum = ArcherNUM;
        if (KnightNum > sMaxNum)
            sMaxNum = KnightNum;
        if (EquipNum > sMaxNum)
            sMaxNum = EquipNum;
        return sMaxNum;
    }

    #endregion

    #endregion


    /// <summary>
    /// 查看属性
    /// </summary>
    /// <returns></returns>
    public string ToString()
    {
        string str = "m_iID: " + m_iID + "\n"
             + "m_strRoleName: " + m_strRoleName + "\n"
             + "m_iRoleSex: " + m_iRoleSex + "\n"
             + "m_iIcon: " + m_iIcon + "\n"
             + "m_iCountryID: " + m_iCountryID + "\n"
             + "m_iLevel: " + m_iLevel + "\n"
             + "m_iBattleValue: " + m_iBattleValue + "\n"
             + "m_iBuildValue: " + m_iBuildValue + "\n"
             + "m_iSoldierCapacity: " + m_iSoldierCapacity + "\n"
             + "m_iSoldierNum: " + m_iSoldierNum + "\n"
             + "m_iGuideIndex: " + m_iGuideIndex + "\n"
             + "m_iGuideIndex_Mission: " + m_iGuideIndex_Mission
             + "\n\n\nm_vecBulidNum.Count: " + m_vecBulidNum.Length + "\n"
             + "m_iHeroMaxNum: " + m_iHeroMaxNum + "\n"
             + "m_iBuildCampMaxNum: " + m_iBuildCampMaxNum + "\n"
             + "m_iBuildWoodMaxNum: " + m_iBuildWoodMaxNum + "\n"
             + "m_iBuildHouseMaxNum: " + m_iBuildHouseMaxNum + "\n"
             + "m_iBuildMineMaxNum: " + m_iBuildMineMaxNum + "\n"
             + "m_iBuildFarmMaxNum: " + m_iBuildFarmMaxNum
             + "\n\n\nm_iFieldNum: " + m_iFieldNum + "\n"
             + "m_iMaxFieldNum: " + m_iMaxFieldNum + "\n"
             + "Resource: " + "\n"
             + "m_lWood:" + m_lWood + "  m_lIron:" + m_lIron + "  m_lFood:" + m_lFood + "  m_lMoney:" + m_lMoney + "  m_iGold:" + m_iGold + "\n"
             + "m_iOutputWood " + m_iOutputWood + "  m_iOutputIron " + m_iOutputIron + "  m_iOutputFood " + m_iOutputFood + "  m_iOutputMoney " + m_iOutputMoney + "\n"
             + " Legion: " + "\n" + " m_iLegionID: " + m_iLegionID + "  m_iLegionOfficePosition " + m_iLegionOfficePosition + "\n"
             + " Country: " + "\n" + " m_iCountryOfficePosition " + m_iCountryOfficePosition
             + " m_bHasGetSalary " + m_bHasGetSalary + " m_bHasGod " + m_bHasGod + " m_cChangedCountry " + m_cChangedCountry + "\n"
             + " SoldierNum " + "\n" + " 步兵: " + m_iInfantryNum + " 弓兵: " + m_iArcherNUM + " 骑兵: " + m_iKnightNum + " 器械: " + m_iEquipNum;
        return str;
    }


    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="role"></param>
    public BaseProperty(Role role)
        : base(role)
    {

    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
    }

    /// <summary>
    /// 心跳
    /// </summary>
    public void Update()
    {
        // A null list means no buffs, so there is nothing to refresh.
        if (m_lstBuff != null)
        {
            foreach (Buff temp in m_lstBuff)
            {
                // Seconds since this buff started, on the game run clock.
                float fCurTime = GameGUIUtility.GameRunTime() - temp.m_fBuffStartTime;
                // Remaining seconds are the buff's left time divided by 1000 minus the elapsed
                // seconds; for example 60000 with 15 seconds elapsed gives 60 - 15 = 45.
                temp.m_iCurTime = temp.m_lLeftTime / 1000 - fCurTime;

                // Clamped at zero so an expired buff shows no time instead of a negative count;
                // the buff itself stays in the list.
                if (temp.m_iCurTime < 0)
                {
                    temp.m_iCurTime = 0;
                }
            }
        }
    }

    /// <summary>
    /// 获取攻防Buff
    /// </summary>
    /// <returns></returns>
    public Buff GetAttBuff()
    {
        // No list assigned means no buff can match, so null is returned.
        if (m_lstBuff == null)
        {
            return null;
        }

        foreach (Buff temp in m_lstBuff)
        {
            // The first buff in list order with ID 101 or 102 is returned; any later match is
            // ignored.
            if (temp.m_iID == 101 || temp.m_iID == 102)
            {
                return temp;
            }
        }

        return null;
    }

    public bool ChangedCountry
    {
        get { return m_cChangedCountry; }
        set { m_cChangedCountry = value; }
    }

    /// <summary>
    /// Read-write property over m_fStartTime, the time from which the four resource getters count
    /// production.
    /// </summary>
    public float SetStartTime
    {
        get { return m_fStartTime; }
        set { m_fStartTime = value; }
    }

    public int BuildWoodMaxNum
    {
        get { return m_iBuildWoodMaxNum; }
        set { m_iBuildWoodMaxNum = value; }
    }

    public int BuildHouseMaxNum
    {
        get { return m_iBuildHouseMaxNum; }
        set { m_iBuildHouseMaxNum = value; }
    }

    public int BuildMineMaxNum
    {
        get { return m_iBuildMineMaxNum; }
        set { m_iBuildMineMaxNum = value; }
    }
    public int BuildFarmMaxNum
    {
        get { return m_iBuildFarmMaxNum; }
        set { m_iBuildFarmMaxNum = value; }
    }
    public int BuildCampMaxNum
    {
        get { return m_iBuildCampMaxNum; }
        set { m_iBuildCampMaxNum = value; }
    }
    public int HeroMaxNum
    {
        get { return m_iHeroMaxNum; }
        set { m_iHeroMaxNum = value; }
    }
    public int BuildValue
    {
        get { return m_iBuildValue; }
        set { m_iBuildValue = value; }
    }
    public int ISoldierCapacity
    {
        get { return m_iSoldierCapacity; }
        set { m_iSoldierCapacity = value; }
    }
    public int ISoldierNum
    {
        get { return m_iSoldierNum; }
        set { m_iSoldierNum = value; }
    }

    public int MaxFieldNum
    {
        get { return m_iMaxFieldNum; }
        set { m_iMaxFieldNum = value; }
    }

    public bool HasGetSalary
    {
        get { return m_bHasGetSalary; }
        set { m_bHasGetSalary = value; }
    }

    public bool HasGod
    {
        get { return m_bHasGod; }
        set { m_bHasGod = value; }
    }

    public int CountryOfficePosition
    {
        get { return m_iCountryOfficePosition; }
        set { m_iCountryOfficePosition = value; }
    }

    public long LegionID
    {
        get { return m_iLegionID; }
        set { m_iLegionID = value; }
    }

    public int LegionOfficePosition
    {
        get { return m_iLegionOfficePosition; }
        set { m_iLegionOfficePosition = value; }
    }

    public int OutputFood
    {
        get { return m_iOutputFood; }
        set { m_iOutputFood = value; }
    }

    public int OutputIron
    {
        get { return m_iOutputIron; }
        set { m_iOutputIron = value; }
    }
    public int OutputMoney
    {
        get { return m_iOutputMoney; }
        set { m_iOutputMoney = value; }
    }
    public int OutputWood
    {
        get { return m_iOutputWood; }
        set { m_iOutputWood = value; }
    }

    /// <summary>
    /// Food on hand now: stored food plus hourly output times elapsed seconds over 3600, capped at
    /// MAX_RESOURCES_VALUE. Example: 1000 stored, output 3600 and 30 seconds elapsed give 1000 +
    /// 3600 * 30 / 3600 = 1030.
    /// </summary>
    public long FoodNum
    {
        get
        {
            float fCurTime = GameGUIUtility.GameRunTime() - m_fStartTime;

            // The product is computed in floating point and the cast truncates toward zero, so any
            // fraction of a unit is dropped on each read.
            long curFood = m_lFood + (long)(m_iOutputFood * fCurTime / 3600);
            if (curFood > MAX_RESOURCES_VALUE)
            {
                curFood = MAX_RESOURCES_VALUE;
            }
            return curFood;
             }
        // Sets only the stored base; m_fStartTime is left as it is, so a read right afterwards
        // adds output for the whole time since m_fStartTime on top of the new value.
        set { m_lFood = value; }
    }

    /// <summary>
    /// Same computation as FoodNum, using stored iron and iron output, with the same cap.
    /// </summary>
    public long IronNum
    {
        get
        {
            float fCurTime = GameGUIUtility.GameRunTime() - m_fStartTime;

            long curIron = m_lIron + (long)(m_iOutputIron * fCurTime / 3600);
            if (curIron > MAX_RESOURCES_VALUE)
            {
                curIron = MAX_RESOURCES_VALUE;
            }

            return curIron;
        }
        set { m_lIron = value; }
    }
    /// <summary>
    /// Same computation as FoodNum, using stored money and money output, with the same cap.
    /// </summary>
    public long MoneyNum
    {
        get
        {
            float fCurTime = GameGUIUtility.GameRunTime() - m_fStartTime;

            long curMoney = m_lMoney + (long)(m_iOutputMoney * fCurTime / 3600);
            if (curMoney > MAX_RESOURCES_VALUE)
            {
                curMoney = MAX_RESOURCES_VALUE;
            }

            return curMoney;
        }
        set { m_lMoney = value; }
    }
    /// <summary>
    /// Same computation as FoodNum, using stored wood and wood output, with the same cap.
    /// </summary>
    public long WoodNum
    {
        get
        {
            float fCurTime = GameGUIUtility.GameRunTime() - m_fStartTime;

            long curWood = m_lWood + (long)(m_iOutputWood * fCurTime / 3600);
            if (curWood > MAX_RESOURCES_VALUE)
            {
                curWood = MAX_RESOURCES_VALUE;
            }
            return curWood;
        }
        set { m_lWood = value; }
    }
    public int CountryID
    {
        get { return m_iCountryID; }
        set { m_iCountryID = value; }
    }
    /// <summary>
    /// Gold is a plain stored value with no accrual and no cap, unlike the four resources above.
    /// </summary>
    public int Gold
    {
        get { return m_iGold; }
        set { m_iGold = value; }
    }
    public long ID
    {
        get { return this.m_iID; }
        set { this.m_iID = value; }
    }
    public int Level
    {
        get { return this.m_iLevel; }
        set { this.m_iLevel = value; }
    }
    public int RoleSex
    {
        get { return this.m_iRoleSex; }
        set { this.m_iRoleSex = value; }
    }
    public int BattleValue
    {
        get { return this.m_iBattleValue; }
        set { this.m_iBattleValue = value; }
    }
    public int IconIndex
    {
        get { return this.m_iIcon; }
        set { this.m_iIcon = value; }
    }
    public string RoleName
    {
        get { return m_strRoleName; }
        set { m_strRoleName = value; }
    }
    public int FieldNum
    {
        get { return m_iFieldNum; }
        set { m_iFieldNum = value; }
    }
    public int IGuideIndex
    {
        get { return m_iGuideIndex; }
        set { m_iGuideIndex = value; }
    }
    /// <summary>
    /// Exposes the array itself, so a caller can change its elements in place.
    /// </summary>
    public int[] M_ArrBulidNum
    {
        get { return m_vecBulidNum; }
        set { m_vecBulidNum = value; }
    }
}
