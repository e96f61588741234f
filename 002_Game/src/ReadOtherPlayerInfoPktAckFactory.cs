/*
 * Fills a ReadOtherPlayerInfoPktAck from a player info reply. Several keys differ from their field
 * names: roleName feeds m_strPlayerName, signature feeds m_strSignNature and roleType feeds
 * m_nSprireIndex. roleID is read as a long into m_nRoleID, and the rest read matching keys as ints
 * or strings.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class ReadOtherPlayerInfoPktAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.PLAYERINFO_READ;
    }

    public override PacketBase Create(SFSObject data)
    {
        return new ReadOtherPlayerInfoPktAck()
        {
            m_nRoleID = data.GetLong("roleID"),
            m_strPlayerName = data.GetUtfString("roleName"),
            m_nPlayerLevel = data.GetInt("level"),
            m_nCountryID = data.GetInt("countryID"),
            m_nServiceValue = data.GetInt("serviceValue"),
            m_nBuildingValue = data.GetInt("buildingValue"),
            m_strLegionName = data.GetUtfString("legionName"),
            m_nCountryOffice = data.GetInt("countryOffice"),
            m_strSignNature = data.GetUtfString("signature"),
            m_nSprireIndex = data.GetInt("roleType"),
            m_nSex = data.GetInt("sex")

        };
    }
}
