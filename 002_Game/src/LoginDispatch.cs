/*
 * Handles the connection to the login server. The constructor pairs each reply's packet factory
 * with its handler (login success, error, error message), and the overrides react to the link's
 * lifecycle. Connecting starts a session login, a successful login opens the platform login
 * screen, and a failed login shows a one-button message.
 */
using Game.Network;
using Game.Base;

public class LoginDispatch: Dispatch
{
    public LoginDispatch()
    {
        // Each factory is registered next to its handler, so each reply can be both built and
        // processed.
        RegistFactory(new LoginSuccessPktAckFactory());
		RegistHandle(new LoginSuccessAckHandle());

        RegistFactory(new ErrorPktAckFactory());
        RegistHandle(new ErrorPktHandle());

        RegistFactory(new ErrorMsgPktAckFactory());
        RegistHandle(new ErrorMsgPktHandle());
    }

    public override void OnConnect()
    {
        GameLog.Log("Server 'Login' is Connected");
        // Logs in under the name "Login" as soon as the link is up.
        m_cSession.Login("Login");
    }

    public override void OnDisconnect(string reason)
    {
        GameLog.Log("Server 'Login' is Disconnect");
    }

    public override void OnLogin()
    {
        Game.Base.Singleton<PlatformManager>.GetInstance().ShowPlatformLogin();
    }

    public override void OnLoginError()
    {
        GUIMessage msg = GameManager.GetInstance().GetGUIMgr().GetMessage();
        // Pressing the button calls GameManager's OnPressYesNo.
        msg.ShowMessageYes("连接登陆服务器失败!", new GUIMessage.OnPressYesNo(GameManager.GetInstance().OnPressYesNo));
        GameLog.Log("Server 'Login' is Login Error !");
    }

    public override void OnLoginout()
    {
        GameLog.Log("Server 'Login' is Logout");
    }

}
