/*
 * Holds one skill definition read from a flat list of values: identity and targeting data, a
 * trigger rule with three float arguments, an effect rule with three calculation arguments, text
 * and effect paths, and timing values. Unlike the other table records here, it does not derive
 * from BaseTable, so its ReadText is a plain method that SkillTableManager calls directly. Each
 * record consumes exactly thirty values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Game.Base;
using Game.Utili;

public class SkillTable
{
    /// <summary>
    /// Possible values of Type, as noted on m_iType.
    /// </summary>
    public const int SKILL_TYPE_VALUE = 1;
    public const int SKILL_TYPE_EFFECT = 2;

    /// <summary>
    /// Possible values of TriggerExpr, as noted on m_iTriggerExpr; nothing in this class checks
    /// them.
    /// </summary>
    public const int SKILL_TRIGGER_EXPR_TYPE_PERCENT = 1;
    public const int SKILL_TRIGGER_EXPR_TYPE_PERCENT_EXT = 2;
    public const int SKILL_TRIGGER_EXPR_TYPE_OFFSET = 3;
    public const int SKILL_TRIGGER_EXPR_TYPE_OFFSET_EXT = 4;
    public const int SKILL_TRIGGER_EXPR_TYPE_SPECIAL = 5;

    #region 基本属性
    int m_iID;
    string m_strName;
    int m_iType;            //技能类型，1.技能数值，2.技能特效，具体查看上面枚举
    int m_iUseTime;
    int m_iTargetType;      //技能目标类型
    int m_iLimitType;       //限制类型，1、所有都限制，2近战限制，3远程限制，4、物理限制，5、魔法限制

    int m_iTriggerType;     //触发类型
    int m_iTriggerRelate;   //触发关系
    int m_iTriggerExpr;     //触发因子公式，参考上面枚举

    /// <summary>
    /// ReadText allocates it with exactly three entries, each filled from its own column.
    /// </summary>
    float[] m_lstTriggerArgs;

    int m_iAffectType;
    int m_iAffectExpr;

    int m_iCalRelate;
    int m_iCalExpr;

    /// <summary>
    /// Also three entries, filled the same way from the columns after CalExpr.
    /// </summary>
    float[] m_lstCalArgs;

    string m_strImg;
    string m_strDec;

    string m_strDefenceSpellEffecctPath;
    string m_strAttackSpellEffecctPath;
    string m_strDefenceMagicEffectPath;
    string m_strAttackMagicEffectPath;
    string m_strDefenceHitEffectPath;
    string m_strAttackHitEffectPath;
    float m_fHitTime;
    int m_iFightPoint;
    /// <summary>
    /// Stored as a float and parsed from the last column of a record.
    /// </summary>
    float m_iSkillStudySuccend;

    #endregion

    #region 外部属性
    public int ID
    {
        get { return m_iID; }
    }

    public string Name
    {
        get { return m_strName; }
    }

    public int Type
    {
        get { return m_iType; }
    }

    public int UseTime
    {
        get { return m_iUseTime; }
    }

    public int TargetType
    {
        get { return m_iTargetType; }
    }

    public int LimitType
    {
        get { return m_iLimitType; }
    }

    public int TriggerType
    {
        get { return m_iTriggerType; }
    }

    public int TriggerRelate
    {
        get { return m_iTriggerRelate; }
    }

    public int TriggerExpr
    {
        get { return m_iTriggerExpr; }
    }

    public float[] LstTriggerArgs
    {
        get { return m_lstTriggerArgs; }
    }

    public int AffectType
    {
        get { return m_iAffectType; }
    }

    public int AffectExpr
    {
        get { return m_iAffectExpr; }
    }

    public int CalRelate
    {
        get { return m_iCalRelate; }
    }

    public int CalExpr
    {
        get { return m_iCalExpr; }
    }

    public float[] LstCalArgs
    {
        get { return m_lstCalArgs; }
    }

    public string Img
    {
        get { return m_strImg; }
    }

    public string Dec
    {
        get { return m_strDec; }
    }

    public string DefenceSpellEffectPath
    {
        get { return m_strDefenceSpellEffecctPath; }
    }

    public string AttackSpellEffectPath
    {
        get { return m_strAttackSpellEffecctPath; }
    }

    public string DefenceMagicEffectPath
    {
        get { return m_strDefenceMagicEffectPath; }
    }

    public string AttackMagicEffectPath
    {
        get { return m_strAttackMagicEffectPath; }
    }

    public string DefenceHitEffectPath
    {
        get { return m_strDefenceHitEffectPath; }
    }

    public string AttackHitEffectPath
    {
        get { return m_strAttackHitEffectPath; }
    }

    public float HitTime
    {
        get { return m_fHitTime; }
    }

    /// <summary>
    /// The only property with a setter, so callers can change the fight point of a loaded skill.
    /// </summary>
    public int IFightPoint
    {
        get { return m_iFightPoint; }
        set { m_iFightPoint = value; }
    }

    public float SkillStudySuccend
    {
        get { return m_iSkillStudySuccend; }
    }

    #endregion

    /// <summary>
    /// Reads columns in declaration order, thirty in all: nine identity and trigger values, three
    /// trigger arguments, four effect values, three calculation arguments, eight strings, then hit
    /// time, fight point and the study value. A record that is cut short makes the index run past
    /// the list and throw, and a bad number makes Parse throw a FormatException.
    /// </summary>
    public void ReadText(List<string> lst, ref int index)
    {
        m_iID = int.Parse(lst[index++]);
        // The name and the later text columns are stored as given, without parsing.
        m_strName = lst[index++];
        m_iType = int.Parse(lst[index++]);
        m_iUseTime = int.Parse(lst[index++]);
        m_iTargetType = int.Parse(lst[index++]);
        m_iLimitType = int.Parse(lst[index++]);
        m_iTriggerType = int.Parse(lst[index++]);
        m_iTriggerRelate = int.Parse(lst[index++]);
        m_iTriggerExpr = int.Parse(lst[index++]);

        // Each call makes a fresh array, so rereading a record does not overwrite an array that a
        // caller obtained earlier.
        m_lstTriggerArgs = new float[3];
        for (int i = 0; i < 3; i++)
        {
            m_lstTriggerArgs[i] = float.Parse(lst[index++], CultureInfo.InvariantCulture);          //触发因子计算参数，最大三个参数
        }

        m_iAffectType = int.Parse(lst[index++]);
        m_iAffectExpr = int.Parse(lst[index++]);
        m_iCalRelate = int.Parse(lst[index++]);
        m_iCalExpr = int.Parse(lst[index++]);

        m_lstCalArgs = new float[3];
        for (int i = 0; i < 3; i++)
        {
            m_lstCalArgs[i] = float.Parse(lst[index++], CultureInfo.InvariantCulture);          //绝对值计算参数
        }

        // Image, description and six effect paths, each kept as the raw string.
        m_strImg = lst[index++];
        m_strDec = lst[index++];
        m_strDefenceSpellEffecctPath = lst[index++];
        m_strAttackSpellEffecctPath = lst[index++];
        m_strDefenceMagicEffectPath = lst[index++];
        m_strAttackMagicEffectPath = lst[index++];
        m_strDefenceHitEffectPath = lst[index++];
        m_strAttackHitEffectPath = lst[index++];
        // Float fields here use float.Parse with the invariant culture.
        m_fHitTime = float.Parse(lst[index++], CultureInfo.InvariantCulture);
        // Fight point is the only integer among the three trailing values.
        m_iFightPoint = int.Parse(lst[index++]);
        m_iSkillStudySuccend = float.Parse(lst[index++], CultureInfo.InvariantCulture);
    }
}
