using System;
using System.Collections.Generic;

/// <summary>
/// 士兵表
/// </summary>
public  class SoldierTable : BaseTable
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public SoldierTable() { }

    private int m_iID;
    private int m_iType;
    private string m_strName;
    private int m_iLevel;

    private int m_iHp;
    private int m_iHurt;
    private int m_iArmySpeed;
    private int m_iSpeed;
    private int m_iAttackDistance;
    private int m_iAttackRange;
    private int m_iAttack;
    private float m_fAttackSpeed;
    private int m_iDefence;
    private int m_iLeader;
    private float m_fDamageRate;
    private float m_fHPRate;
    private int m_iRewardServerValue;
    private int m_iRewardExp;
    private int m_iDecMoney;
    private int m_iDecWood;
    private int m_iDecFood;
    private int m_iDecIron;
    private string m_strDefenceImg;
    private string m_strAttackImg;
    private string m_strInfo;
    private float m_fHitTime;


    /// <summary>
    /// ID
    /// </summary>
    public int ID { get { return m_iID; } }
    /// <summary>
    /// 类型
    /// </summary>
    public int Type { get { return m_iType; } }
    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get { return m_strName; } }
    /// <summary>
    /// 等级
    /// </summary>
    public int Level { get { return m_iLevel; } }
    /// <summary>
    /// 生命
    /// </summary>
    public int Hp { get { return m_iHp; } }
    /// <summary>
    /// 伤害
    /// </summary>
    public int Hurt { get { return m_iHurt; } }
    /// <summary>
    /// 单兵速度
    /// </summary>
    public int ArmySpeed { get { return m_iArmySpeed; } }
    /// <summary>
    /// 移动速度
    /// </summary>
    public int Speed { get { return m_iSpeed; } }
    /// <summary>
    /// 攻击范围，方格数
    /// </summary>
    public int AttackDistance { get { return m_iAttackDistance; } }
    /// <summary>
    /// 攻击范围横纵.
    /// </summary>
    public int AttackRange { get { return m_iAttackRange; } }
    /// <summary>
    /// 攻击力
    /// </summary>
    public int Attack { get { return m_iAttack; } }
    /// <summary>
    /// 攻击速度
    /// </summary>
    public float FAttackSpeed { get { return m_fAttackSpeed; } }
    /// <summary>
    /// 全局防御
    /// </summary>
    public int Defence { get { return m_iDefence; } }
    /// <summary>
    /// 领导力
    /// </summary>
    public int Leader { get { return m_iLeader; } }
    /// <summary>
    /// 伤害系数
    /// </summary>
    public float FDamageRate { get { return m_fDamageRate; } }
    /// <summary>
    /// 血量系数
    /// </summary>
    public float FHPRate { get { return m_fHPRate; } }
    /// <summary>
    /// 回收价格
    /// </summary>
    public int RewardServerValue { get { return m_iRewardServerValue; } }
    /// <summary>
    /// 回收获得经验
    /// </summary>
    public int RewardExp { get { return m_iRewardExp; } }

    /// <summary>
    /// 招募金币
    /// </summary>
    public int DecMoney { get { return m_iDecMoney; } }
    /// <summary>
    /// 招募木头
    /// </summary>
    public int DecWood { get { return m_iDecWood; } }
    /// <summary>
    /// 招募粮食
    /// </summary>
    public int DecFood { get { return m_iDecFood; } }
    /// <summary>
    /// 招募钢铁
    /// </summary>
    public int DecIron { get { return m_iDecIron; } }
    /// <summary>
    /// 防御图片
    /// </summary>
    public string DefenceImg { get { return m_strDefenceImg; } }
    /// <summary>
    /// 攻击图片
    /// </summary>
    public string AttackImg { get { return m_strAttackImg; } }
    /// <summary>
    /// 信息
    /// </summary>
    public string Info { get { return m_strInfo; } }
    /// <summary>
    /// 击中硬直时间
    /// </summary>
    public float HitTime { get { return m_fHitTime; } }

    /// <summary>
    /// 读取表格中一条数据
    /// </summary>
    /// <param name="lstInfo"></param>
    /// <param name="index"></param>
    public override void ReadText(List<string> lstInfo, ref int index)
    {
        // Fields are read strictly in column order, 26 per row. Adding, removing or reordering a
        // column shifts every later field and every later row.
        this.m_iID = int.Parse(lstInfo[index++]);
        this.m_iType = int.Parse(lstInfo[index++]);
        // Name, image names and info are taken as raw text with no parsing. Every other field must
        // parse as a number, or the whole load throws.
        this.m_strName = lstInfo[index++];
        this.m_iLevel = int.Parse(lstInfo[index++]);

        this.m_iHp = int.Parse(lstInfo[index++]);
        this.m_iHurt = int.Parse(lstInfo[index++]);
        this.m_iArmySpeed = int.Parse(lstInfo[index++]);
        this.m_iSpeed = int.Parse(lstInfo[index++]);
        this.m_iAttackDistance = int.Parse(lstInfo[index++]);
        this.m_iAttackRange = int.Parse(lstInfo[index++]);
        this.m_iAttack = int.Parse(lstInfo[index++]);
        // Attack speed, damage rate, HP rate and hit time use float.Parse with the invariant
        // culture, so the decimal point reads the same on every device.
        this.m_fAttackSpeed = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);
        this.m_iDefence = int.Parse(lstInfo[index++]);
        this.m_iLeader = int.Parse(lstInfo[index++]);
        this.m_fDamageRate = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);
        this.m_fHPRate = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);
        this.m_iRewardServerValue = int.Parse(lstInfo[index++]);
        this.m_iRewardExp = int.Parse(lstInfo[index++]);
        // The four recruit costs are read in the order money, wood, food, iron.
        m_iDecMoney = int.Parse(lstInfo[index++]);
        m_iDecWood = int.Parse(lstInfo[index++]);
        m_iDecFood = int.Parse(lstInfo[index++]);
        m_iDecIron = int.Parse(lstInfo[index++]);
        this.m_strDefenceImg = lstInfo[index++];
        this.m_strAttackImg = lstInfo[index++];
        this.m_strInfo = lstInfo[index++];
        this.m_fHitTime = float.Parse(lstInfo[index++], System.Globalization.CultureInfo.InvariantCulture);
    }
}
