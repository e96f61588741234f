/*
 * Maps the role-creation reply. countryIDs and countryStates are read as int arrays and recommend
 * as an int into m_nRecommend; nothing here checks that the two arrays have equal length.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class CreateRolePktAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.ROLE_CREATE;
    }

    public override PacketBase Create(SFSObject data)
    {
        return new CreateRolePktAck()
        {
            m_lstAliveCountryID = data.GetIntArray("countryIDs"),
            m_lstCountryStatics = data.GetIntArray("countryStates"),
            m_nRecommend = data.GetInt("recommend")
        };
    }
}
