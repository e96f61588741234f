/*
 * Describes one battle event: the army, its state constant, round, sequence, position, damage,
 * target, skills and random roll, plus display flags that a consumer sets. ToString names the
 * state by indexing stateCmd.
 */
using UnityEngine;
public class BattleInfoDat
{
    /// <summary>
    /// 状态常量
    /// </summary>
    public const int STATE_TYPE_MOVE = 1;
    public const int STATE_TYPE_HURT = 2;
    public const int STATE_TYPE_IDLE = 3;
    public const int STATE_TYPE_ATTACK = 4;
    public const int STATE_TYPE_DIE = 5;
    public const int STATE_TYPE_FLY = 6;
    public const int STATE_TYPE_SKILL = 7;

    /// <summary>
    /// Indexed directly by m_iState, so the order must match the STATE_TYPE constants, with slot 0
    /// blank and slot 8 having no constant; a state outside 0 to 8 makes ToString throw.
    /// </summary>
    public string[] stateCmd = { "", "移动", "受伤", "空闲", "攻击", "死亡", "瞬移","技能","随机" };
    /// <summary>
    /// 为外部提供的一条信息
    /// m_lID：军队ID
    /// m_iState：状态 移动 空闲 受伤 瞬移 攻击 死亡
    /// m_iRound：回合数
    /// m_iSeqIndex：序列
    /// m_iPosX,m_iPosY：序列
    /// m_iArmyNum：剩余军队数量
    /// </summary>
    public long m_lID;
    public int m_iState;
    public int m_iRound;
    public int m_iSeqIndex;
    public int m_iPosX;
    public int m_iPosY;
    public int m_iArmyNum;
    public int m_iHurtValue;
    public long m_lTarget;
    public int m_iAttackSkillID;
    public int m_iDefenceSkillID;
    //一件信息的展示时间，并不一定要在这里进行计算，
    public bool m_bDone;
    public bool m_bStart;
    public float m_fStartTime;
    public bool m_bSecondStart;
    public long m_iRandomNum;
    public int m_iRandomLimNum; 

    public override string ToString()
    {
        string str="ID:"+m_lID +"  回合数 "+m_iRound+" 状态类型 "+stateCmd[m_iState]+"  序列 "+m_iSeqIndex+"  坐标 ["
            +m_iPosX+","+m_iPosY+"]  造成伤害 "+m_iHurtValue+" 随机 "+m_iRandomNum+"/"+m_iRandomLimNum+"  攻击技能 "+m_iAttackSkillID+"  防御技能"+m_iDefenceSkillID+" 军队数量"+m_iArmyNum;

        return str;
    }
}
