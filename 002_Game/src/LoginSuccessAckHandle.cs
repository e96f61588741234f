/*
 * After a successful login, takes the game server address, port, user ID and key from the reply
 * and saves them. It then drops the login link and connects to the game server.
 */
using Game.Base;
using Game.Network;

// 99
public class LoginSuccessAckHandle : HandleBase
{
    public LoginSuccessAckHandle()
        : base()
    {

    }

    public override string GetCmd()
    {
        return "" + (int)PACKET_LOGIN_ACK.LOGIN_SUCCESS;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        LoginSuccessPktAck pkt = (LoginSuccessPktAck)packet;
        // The stored values are loaded before the reply's values are assigned, so the load cannot
        // overwrite them before the save.
        GameGlobal.LoadLastGameServer();
        GameGlobal.LoadUser();
        GameGlobal.LAST_GAME_SEVER_ADDRESS = pkt.m_strGameIP;
        GameGlobal.LAST_GAME_SEVER_PORT = pkt.m_iGamePort;
        GameGlobal.m_lUserGID = pkt.m_lUserID;
        GameGlobal.m_lUserKEY = pkt.m_lKey;
        GameGlobal.SaveLastGameServer();
        GameGlobal.SaveUser();

        Singleton<SendAgent>.GetInstance().DisconnectLogin();
        // Connects with the address and port that were just saved, that is, the ones from the
        // reply.
        Singleton<SendAgent>.GetInstance().ConnectGame(GameGlobal.LAST_GAME_SEVER_ADDRESS, GameGlobal.LAST_GAME_SEVER_PORT);
        return true;
    }
}
