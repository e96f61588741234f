/*
 * Builds an AckGetRoleSoldier for command 243 from the received SFSObject.
 */
using Game.Network;
using Sfs2X.Entities.Data;

public class AckGetRoleSoldierFactory : PacketFactory
{
	public AckGetRoleSoldierFactory()
	{
	}

    public override string GetPacketCmd()
    {
        return "" + ((243));
    }

    public override PacketBase Create(SFSObject data)
    {
        AckGetRoleSoldier ret = new AckGetRoleSoldier();
        // Reads the integer keys soldierCapacity and soldierNum into the packet.
        ret.m_iSoldierCapacity = data.GetInt("soldierCapacity");
        ret.m_iSoldierNum = data.GetInt("soldierNum");
        return ret;
    }
}
