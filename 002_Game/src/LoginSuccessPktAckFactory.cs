/*
 * Creates a LoginSuccessPktAck from the login reply. It reads userID and key as longs, authority
 * and port as ints, and gameIP as a string. The command string comes from the PACKET_LOGIN_ACK
 * enum.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class LoginSuccessPktAckFactory : PacketFactory
{
    public override string GetPacketCmd()
    {
        return "" + (ushort)PACKET_LOGIN_ACK.LOGIN_SUCCESS;
    }

    public override PacketBase Create(SFSObject data)
    {
        return new LoginSuccessPktAck()
        {
            m_lUserID = data.GetLong("userID"),
            m_lKey = data.GetLong("key"),
            m_iAuthority = data.GetInt("authority"),
            m_strGameIP = data.GetUtfString("gameIP"),
            m_iGamePort = data.GetInt("port")
        };
    }
}
