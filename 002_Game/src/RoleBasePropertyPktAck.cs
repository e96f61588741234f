/*
 * Full snapshot of the player's role, filled by RoleBasePropertyPktAckFactory. It holds identity,
 * ingot, gift cash and gold counts, resource stocks and outputs, legion data, guide progress,
 * soldier counts and active buffs.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class RoleBasePropertyPktAck : PacketBase
{   
    public long m_iRoleID;

    public string m_strRoleName;

    public int m_iRoleCountryID;

    public int m_iServiceValue;

    public int m_iIngotNum;

    public int m_iGiftCashNum;

    /// <summary>
    /// Resource stocks are longs, while the outputs and counts below are ints.
    /// </summary>
    public long m_iMoneyNum;

    public long m_iWoodNum;

    public long m_iIronNum;

    public long m_iStoneNum;

    public long m_iFoodNum;

    public int m_iHireNum;

    public int m_iGold;

    public int m_iRoleSex;

    public int m_iIconIndex;

    public int m_iLevel;

    public int m_iOutputWood;

    public int m_iOutputIron;

    public int m_iOutputFood;

    public int m_iOutputMoney;

    public int m_iBuildValue;

    public int m_iFieldNum;

    public long m_lLegionID;

    /// <summary>
    /// Filled from the "legionOffice" key.
    /// </summary>
    public int m_iLegionOffset;

    public int m_iGuideID;

    /// <summary>
    /// Per-building-type counts, read from buildingTypeNums.
    /// </summary>
    public int[] m_arr_BuildNum;

    public bool m_changedCountry;

    public int m_iInfantryNum;

    public int m_iArcherNum;

    public int m_iKnightNum;

    public int m_iEquipNum;

    /// <summary>
    /// Buff IDs and their times come in as two separate arrays, and nothing here ties their lengths
    /// together.
    /// </summary>
    public int [] m_lstBuffIDs;

    public long[] m_lstBuffTimes;

    public RoleBasePropertyPktAck()
    {
        m_strPacketCmd = "" + (ushort)PACKET_ACK.ROLE_BASE_PROPERTY;
    }
}
