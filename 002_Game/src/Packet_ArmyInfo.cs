/*
 * Parses a single army's info reply. Each value comes from one payload key: the role, army and
 * hero IDs, soldier type and count, HP, state and its time, the camp and target cities, a flag and
 * a march gold value.
 */
using Sfs2X.Entities.Data;
using Game.Network;

// 260
public class ArmyInfoPktAck : PacketBase
{
    public long m_iRoleID;
    public long m_iArmyID;
    public long m_iHeroID;
    public int m_iSoldierType;
    public int m_iSoldierNum;
    public int m_iHP;
    public int m_iState;
    public long m_lStateTime;
    public int m_iCampCity;
    public int m_iTargetCity;
    public bool m_bIsCanLookBattle; 
    public int m_iMarchGold;
    public ArmyInfoPktAck()
    {
        m_strPacketCmd = "" + (int)PACKET_ACK.ARMY_INFO;
    }
}

public class ArmyInfoPktAckFactory : PacketFactory
{
    public ArmyInfoPktAckFactory()
        : base()
    {

    }

    public override string GetPacketCmd()
    {
        return "" + (int)PACKET_ACK.ARMY_INFO;
    }

    public override PacketBase Create(SFSObject data)
    {
        ArmyInfoPktAck pkt = new ArmyInfoPktAck();
        pkt.m_iRoleID = data.GetLong("roleID");
        pkt.m_iArmyID = data.GetLong("armyID");
        pkt.m_iHeroID = data.GetLong("heroID");
        pkt.m_iSoldierType = data.GetInt("soldierType");
        pkt.m_iSoldierNum = data.GetInt("soldierNum");
        pkt.m_iHP = data.GetInt("hp");
        pkt.m_iState = data.GetInt("state");
        // The state time is read as a long from the key "leftTime".
        pkt.m_lStateTime = data.GetLong("leftTime");
        pkt.m_iCampCity = data.GetInt("campCityID");
        pkt.m_iTargetCity = data.GetInt("targetCityID");
        // m_bIsCanLookBattle is read from the key "isWar".
        pkt.m_bIsCanLookBattle = data.GetBool("isWar");
        pkt.m_iMarchGold = data.GetInt("marchGold");

        return pkt;
    }
}
