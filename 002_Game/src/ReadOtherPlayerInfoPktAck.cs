/*
 * Another player's profile as the server sends it: ID, name, level, country, service and building
 * values, country office, legion name, signature, the role type index held in m_nSprireIndex, and
 * sex.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;


public class ReadOtherPlayerInfoPktAck : PacketBase
{
    public long m_nRoleID;

    public string m_strPlayerName;

    public int m_nPlayerLevel;

    public int m_nCountryID;

    public int m_nServiceValue;

    public int m_nCountryOffice;

    public int m_nBuildingValue;

    public string m_strLegionName;

    public string m_strSignNature;

    public int m_nSprireIndex;

    public int m_nSex;
    public ReadOtherPlayerInfoPktAck()
    {
        m_strPacketCmd = "" + (ushort)PACKET_ACK.PLAYERINFO_READ;
    }
}
