/*
 * Gives the battle handlers one shared step that casts the packet to a battle packet and copies
 * its random seed and both army lists into a battle view, returning true.
 */
using Game.Network;
using Game.Utili;
using Game.Base;

/// <summary>
/// 战斗处理基类
/// </summary>
public abstract class BattleHandleBase : HandleBase
{
    public BattleHandleBase()
        : base()
    { }
    public bool BattleHandle(PacketBase packet, GUIBattleExBase battleBase)
    {
        BattlePacketBase info = (BattlePacketBase)packet;
        battleBase.LSeed = info.m_lSeed;
        battleBase.m_lstAttackArmys = info.m_lstAttackArmys;
        battleBase.m_lstDefenceArmys = info.m_lstDefenceArmys;
        return true;
    }
}
