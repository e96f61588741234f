/*
 * Holds the building limits, upgrade costs and experience rewards for one level, read as nineteen
 * consecutive integers from a shared list of values. RoleTableManager keeps these records in load
 * order and returns the first whose Level matches. Every property is read-only, so a record
 * changes only when ReadText runs on it again.
 */
using System.Collections.Generic;

public class RoleLevelExTable : BaseTable
{
    #region 基本属性
    // 升级所需市政厅等级
    int m_iLevel;
    // 每次升级建设度
    int m_iBuildValue;
    // 可招募武将数量
    int m_iMaxHeroNum;
    // 田地数量
    int m_iMaxFieldNum;
    // 伐木场数量
    int m_iMaxTreeFarmNum;
    // 金矿数量
    int m_iMaxMineNum;
    // 农场数量
    int m_iMaxFarmNum;
    // 住房数量
    int m_iMaxRoomNum;
    // 城防总等级
    int m_iMaxBarracksNum;
    // 资源总等级
    int m_iResSum;
    // 声望上限
    int m_iReputationMax;
    // 可部署突袭军队列数
    int m_iRoleSneakDeployArmyNum;
    // 可练兵武将数量
    int m_iDrillHeroNum;
    // 升级需要木材数
    int m_iUseWood;
    // 升级需要铁矿数
    int m_iUseIron;
    // 升级需要粮食数
    int m_iUseFood;
    // 升级需要金币数
    int m_iUseMoney;
    int m_iGainExp;   //所得经验（市政厅）
    int m_iSpecialGainExp;//古墓探索时特殊所得市政厅经验  
    #endregion

    #region 外部属性
    /// <summary>
    /// Each property returns its field unchanged; FieldNum and TreeFarmNum read the Max-prefixed
    /// fields.
    /// </summary>
    public int Level 
    {
        get { return m_iLevel; }
    }
    public int BuildValue 
    {
        get { return m_iBuildValue; }
    }
    public int MaxHeroNum
    {
        get { return m_iMaxHeroNum; }
    }
    public int FieldNum
    {
        get { return m_iMaxFieldNum; }
    }
    public int TreeFarmNum
    {
        get { return m_iMaxTreeFarmNum; }
    }
    public int MaxMineNum
    {
        get { return m_iMaxMineNum; }
    }
    public int MaxFarmNum
    {
        get { return m_iMaxFarmNum; }
    }
    public int MaxRoomNum
    {
        get { return m_iMaxRoomNum; }
    }
    public int MaxBarracksNum
    {
        get { return m_iMaxBarracksNum; }
    }
    public int ResSum
    {
        get { return m_iResSum; }
    }
    public int ReputationMax
    {
        get { return m_iReputationMax; }
    }
    public int IRoleSneakDeployArmyNum 
    {
        get { return m_iRoleSneakDeployArmyNum; }
    }
    public int DrillHeroNum
    {
        get { return m_iDrillHeroNum; }
    }
    public int UseWood
    {
        get { return m_iUseWood; }
    }
    public int UseIron
    {
        get { return m_iUseIron; }
    }
    public int UseFood
    {
        get { return m_iUseFood; }
    }
    public int UseMoney {
        get { return m_iUseMoney; }
    }
    public int GainExp
    {
        get { return m_iGainExp; }
    }
    public int SpecialGainExp {
        get { return m_iSpecialGainExp;}
    }
    #endregion

    /// <summary>
    /// Columns are read in exactly the field order declared above, nineteen per record. Inserting,
    /// removing or reordering a column in the source shifts every later field and the start of
    /// every following record.
    /// </summary>
    public override void ReadText(List<string> lstInfo, ref int index)
    {
        // Level is the value GetRoleLevelExTable matches on.
        m_iLevel = int.Parse(lstInfo[index++]);
        m_iBuildValue = int.Parse(lstInfo[index++]);
        m_iMaxHeroNum = int.Parse(lstInfo[index++]);
        m_iMaxFieldNum = int.Parse(lstInfo[index++]);
        m_iMaxTreeFarmNum = int.Parse(lstInfo[index++]);
        m_iMaxMineNum = int.Parse(lstInfo[index++]);
        m_iMaxFarmNum = int.Parse(lstInfo[index++]);
        m_iMaxRoomNum = int.Parse(lstInfo[index++]);
        m_iMaxBarracksNum = int.Parse(lstInfo[index++]);
        m_iResSum = int.Parse(lstInfo[index++]);
        m_iReputationMax = int.Parse(lstInfo[index++]);
        m_iRoleSneakDeployArmyNum = int.Parse(lstInfo[index++]);
        m_iDrillHeroNum = int.Parse(lstInfo[index++]);
        // The four upgrade costs follow in the order wood, iron, food, money.
        m_iUseWood = int.Parse(lstInfo[index++]);
        m_iUseIron = int.Parse(lstInfo[index++]);
        m_iUseFood = int.Parse(lstInfo[index++]);
        m_iUseMoney = int.Parse(lstInfo[index++]);
        // The two experience values close the record. If a value is missing here, the index runs
        // past the list and throws; a non-numeric value makes int.Parse throw a FormatException.
        m_iGainExp = int.Parse(lstInfo[index++]);
        m_iSpecialGainExp = int.Parse(lstInfo[index++]);
    }
}
