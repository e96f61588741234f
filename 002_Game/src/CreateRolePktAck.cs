/*
 * Role-creation reply: country ID and state arrays from the server plus a recommend value, all
 * filled by its factory.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class CreateRolePktAck : PacketBase
{   
    public int[] m_lstAliveCountryID;

    public int[] m_lstCountryStatics;

    public int m_nRecommend;
    
    public CreateRolePktAck()
    {
        m_strPacketCmd = "" + (ushort)PACKET_ACK.ROLE_CREATE;
    }
}
