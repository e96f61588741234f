/*
 * A lighter resource update: stocks as longs, plus gold, building value, field count, level and
 * buff arrays, a subset of the fields in RoleBasePropertyPktAck.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class RoleResourcesPktAck : PacketBase
{   
    public long m_i_wood;
    public long m_i_iron;
    public long m_i_food;
    public long m_i_money;    
    public int m_i_gold;
    public int m_iBuildValue;
    public int m_iFiledNum;
    public int m_iLevel;
    public int[] m_lstBuffIDs;
    public long[] m_lstBuffTimes;

    public RoleResourcesPktAck()
    {        
        m_strPacketCmd = "" + (ushort)PACKET_ACK.ROLE_RESOURCE;
    }    
}
