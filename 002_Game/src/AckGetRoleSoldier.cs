/*
 * Carries the soldier capacity and current soldier count sent with command 243.
 */
using Game.Base;
using Game.Network;
using Game.Utili;
using Sfs2X.Entities.Data;

public class AckGetRoleSoldier : PacketBase
{
    public int m_iSoldierCapacity;
    public int m_iSoldierNum;
    public AckGetRoleSoldier()
    {
        this.m_strPacketCmd = "" + ((243));
    }
}
