/*
 * Holds the reply that lists all of a player's armies, plus a list of field soldiers, each tied to
 * a field ID and a city ID. The constructor starts both lists empty and sets the command key.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Game.Network;

// 262
public class ArmyListPktAck : PacketBase
{
    public const int MAX_FIELD_NUM = 5;

    public struct FieldSoldier 
    {
        public long m_iFieldID;
        public int m_iCityID;
    }

    public struct ArmyDat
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
        public long m_nMobilizeID;
    }

    public List<FieldSoldier> m_lstFieldsSoldier;

    public List<ArmyDat> m_lstArmys;

    public ArmyListPktAck()
    {
        // Creating both lists here means readers get an empty list rather than null when nothing
        // is added.
        m_lstArmys = new List<ArmyDat>();
        m_lstFieldsSoldier = new List<FieldSoldier>();
        m_strPacketCmd = "" + (int)PACKET_ACK.PLAYER_ARMY_ALL;
    }
}
