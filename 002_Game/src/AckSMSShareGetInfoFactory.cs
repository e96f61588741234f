/*
 * Maps the SMS share info reply onto AckSMSShareGetInfo. The key "send" feeds m_iSharedNum and
 * "phonelist" is read as a UTF string array into m_lstPhoneNums; the other keys match their
 * fields.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class AckSMSShareGetInfoFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_ACK.SMS_SHARE_GET_INFO;
    }

    public override PacketBase Create(SFSObject data)
    {
        return new AckSMSShareGetInfo()
        {
            m_iSharedNum = data.GetInt("send"),
            m_iGold = data.GetInt("gold"),
            m_lstPhoneNums = data.GetUtfStringArray("phonelist"),
            m_strContent = data.GetUtfString("content"),
            m_iMaxPerson = data.GetInt("maxPerson")
        };
    }
}
