/*
 * Login reply data: user ID, a key, an authority level, and the game server's IP and port. Its
 * command comes from PACKET_LOGIN_ACK rather than PACKET_ACK.
 */
using Game.Network;
using Sfs2X;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using Game.Base;

public class LoginSuccessPktAck : PacketBase
{
    public long m_lUserID;

    public long m_lKey;

    public int m_iAuthority;
    public string m_strGameIP;
    public int m_iGamePort;
    
    public LoginSuccessPktAck()
    {
        m_strPacketCmd = "" + (ushort)PACKET_LOGIN_ACK.LOGIN_SUCCESS;
    }


}
