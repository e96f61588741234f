/*
 * Holds the SMS share state: count sent, gold, the phone numbers, the message content and the
 * person limit.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckSMSShareGetInfo : PacketBase
{
    public int m_iSharedNum;

    public int m_iGold;

    public string[] m_lstPhoneNums;

    public string m_strContent;

    public int m_iMaxPerson;

    public AckSMSShareGetInfo()
    {
        m_strPacketCmd = "" + (ushort)PACKET_ACK.SMS_SHARE_GET_INFO;
    }
}
