/*
 * Parses the sneak-attack battle view: base battle data, the win type, four resource amounts
 * (food, wood, iron, money) as longs, and one item given by table ID and count.
 */
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Game.Network;


/// <summary>
/// This class is internal; the public factory returns it typed as PacketBase.
/// </summary>
class AckGUISneakAttackBattleLook : BattlePacketBase
{
    //战斗结果
    public int m_iWinType;

    public long m_lFoodNum;
    public long m_lWoodNum;
    public long m_lIronNum;
    public long m_lMoneyNum;

    public int m_iItemTableID;

    public int m_iItemNum;

    public AckGUISneakAttackBattleLook()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.SNEAK_ATTACK_SNEAK_BATTLE_LOOK;
    }
};


public class AckGUISneakAttackBattleLookFactory : BattlePacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.SNEAK_ATTACK_SNEAK_BATTLE_LOOK;
    }

    public override PacketBase Create(SFSObject data)
    {
        AckGUISneakAttackBattleLook packet = new AckGUISneakAttackBattleLook();
        // Runs before the extras; the seed and both army lists come only from this call.
        Create(data, packet);
        packet.m_iWinType = data.GetInt("winType");
        packet.m_lFoodNum = data.GetLong("foodNum");
        packet.m_lWoodNum = data.GetLong("woodNum");
        packet.m_lIronNum = data.GetLong("ironNum");
        packet.m_lMoneyNum = data.GetLong("moneyNum");
        packet.m_iItemTableID = data.GetInt("itemTableID");
        packet.m_iItemNum = data.GetInt("itemNum");

        return packet;
    }
};
