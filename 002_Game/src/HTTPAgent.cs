/*
 * Sends account, notice, server-list and version requests to the server-center and auth HTTP
 * addresses, and handles several game-server packets. Each public HTTP method builds a GET URL by
 * string concatenation and hands it, with a static callback, to GameUtili.CoroutineGoHttp. Each
 * callback receives the response body as args[0] and returns early on an empty string. It then
 * parses the JSON, checks errorCode, and shows or hides windows through the GameManager singleton.
 * The password-reset overloads form a three-request chain, each success opening the window for the
 * next step. The HandleBase subclasses return a command string from GetCmd, and their Excute casts
 * the packet, writes Role or CityManager state and refreshes any open windows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Game.Base;
using Game.Network;
using Game.Utili;
using CodeTitans.JSon;

/// <summary>
/// Has no instance state: all work happens in static request methods and their static callbacks, so
/// the empty constructor is never needed to use it.
/// </summary>
public class HTTPAgent
{
    public HTTPAgent()
    {

    }

    /// <summary>
    /// Asks the server center about an upgrade for the given client code and type; the answer is
    /// handled by VersionCallBack.
    /// </summary>
    public static void HTTPVersionUpdate(int code, int type)
    {
        GameUtili.CoroutineGoHttp(GameGlobal.HTTP_SERVERCENTER_ADDRESS + "upgrade?code=" + code + "&type=" + type,
                            new LogicCall.CalBack(VersionCallBack));
    }

    /// <summary>
    /// Most of this handler's work runs inside the try block, so a missing key or a malformed body
    /// lands in the catch below instead of escaping into the coroutine.
    /// </summary>
    private static void VersionCallBack(object[] args)
    {
        string str = (string)args[0];

        // An empty body means the request produced nothing: the network-error message is shown and
        // the loading window is not touched on this path.
        if (str == string.Empty)
        {
            GameError.ErrorMessage("网络异常");
            return;
        }

        try
        {
            JSonReader reader = new JSonReader();
            IJSonObject jsonObject = reader.ReadAsJSonObject(str);

            // An errorCode of exactly 1 is the only value that skips the update path; any other
            // value, 0 included, reads data and starts a download. For example, 1 leaves the
            // loading window hidden and does nothing more, while 0 or 2 proceed.
            int nErrorCode = jsonObject["errorCode"].Int32Value;

            Debug.Log("errorCode " + nErrorCode);

            // Hidden before the branch, so when no update is needed or the update is optional, the
            // loading window ends up closed.
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

            if (nErrorCode != 1)
            {
                IJSonObject dataObject = jsonObject["data"];

                bool force = dataObject["force"].BooleanValue;
                string strUrl = dataObject["url"].StringValue;
                string strContent = dataObject["content"].StringValue;

                Debug.Log(strUrl + " update address ");
                // For a forced update the loading window is shown again, with m_cbConnect cleared,
                // before the download begins; an optional update leaves it hidden.
                if (force)
                {
                    Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
                    Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().m_cbConnect = false;
                }

                // The update manager receives the URL, the force flag and the content text exactly
                // as the server sent them.
                Singleton<GameUpdateManager>.GetInstance().DownloadAndInstallApk(strUrl, force, strContent);
            }
        }
        catch (Exception e)
        {
            // Any parse error, missing field or failure thrown by the GUI or update calls ends
            // here: the stack trace is logged, the network-error message is shown and the loading
            // window is hidden.
            Debug.Log(e.StackTrace);

            GameError.ErrorMessage("网络异常");
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        }
    }

    /// <summary>
    /// Fetches the notice list from the server center; there are no query parameters.
    /// </summary>
    public static void HTTPNotice()
    {
        GameUtili.CoroutineGoHttp(GameGlobal.HTTP_SERVERCENTER_ADDRESS + "noticeList",
                                new LogicCall.CalBack(Notice));
    }

    /// <summary>
    /// Unlike the other callbacks, this one stays silent on an empty body and on exceptions, and it
    /// never shows or hides the loading window.
    /// </summary>
    private static void Notice(object[] args)
    {
        string str = (string)args[0];

        if (str == string.Empty)
        {
            return;
        }

        try
        {
            JSonReader reader = new JSonReader();
            IJSonObject jsonObject = reader.ReadAsJSonObject(str);

            List<NoticeDat> lstNotices = new List<NoticeDat>();

            // The root of the response must be a JSON array; each element becomes one NoticeDat,
            // kept in the order the server sent them.
            foreach (IJSonObject noticeItem in jsonObject.ArrayItems)
            {
                NoticeDat noticeDat = new NoticeDat();

                int rank = noticeItem["rank"].Int32Value;
                string title = noticeItem["title"].StringValue;
                string content = noticeItem["content"].StringValue;
                // createTime arrives as a date string and is stored as the number DateToUNIXTime
                // returns for it.
                long utcTime = GameGUIUtility.DateToUNIXTime(noticeItem["createTime"].StringValue);
                int isTop = noticeItem["top"].Int32Value;
                int isNew = noticeItem["newest"].Int32Value;

                noticeDat.title = title;
                noticeDat.content = content;
                noticeDat.time = utcTime;
                noticeDat.rank = rank;
                // The top and newest flags are true only for the value 1; a 0 or a 2 both give
                // false.
                noticeDat.isTop = (isTop == 1);
                noticeDat.isNew = (isNew == 1);

                lstNotices.Add(noticeDat);
            }

            GUISystemNoticeList noticeList = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUISystemNoticeList();
            // The whole list is replaced, not merged, so notices absent from this response are
            // dropped.
            noticeList.m_lstNoticeDats = lstNotices;

            // Only a window already on screen is shown and refreshed again; a hidden window just
            // keeps the new list and is not opened.
            if (noticeList.IsShow())
            {
                noticeList.Show();
                noticeList.Refresh();
            }
        }
        catch (Exception e)
        {
            Debug.Log(e.StackTrace);
        }
    }

    public static void HTTPServerList()
    {
        // Fetches the server list from the server center; the result goes to ServerListCallBack.
        GameUtili.CoroutineGoHttp(GameGlobal.HTTP_SERVERCENTER_ADDRESS + "serverList",
                                new LogicCall.CalBack(ServerListCallBack));
    }

    /// <summary>
    /// Turns the server-list array into ServerInfo objects and passes them to the login window.
    /// </summary>
    private static void ServerListCallBack(object[] args)
    {
        string str = (string)args[0];

        if (str == string.Empty)
        {
            GameError.ErrorMessage("网络异常");
            return;
        }

        try
        {
            JSonReader reader = new JSonReader();
            IJSonObject jsonObject = reader.ReadAsJSonObject(str);

            List<ServerInfo> serverInfos = new List<ServerInfo>();

            // The root must be an array; if any element lacks a key, the whole list is abandoned
            // in the catch, so the login window never gets a partial list.
            foreach (IJSonObject serverItem in jsonObject.ArrayItems)
            {
                ServerInfo serverInfo = new ServerInfo();

                serverInfo.m_iIndex = serverItem["rank"].Int32Value;
                // top and status are kept as raw integers here, not turned into booleans as in the
                // notice list.
                serverInfo.m_iIsRecommend = serverItem["top"].Int32Value;
                serverInfo.m_iState = serverItem["status"].Int32Value;
                serverInfo.m_strIp = serverItem["host"].StringValue;
                serverInfo.m_strName = serverItem["name"].StringValue;
                serverInfo.m_iPort = serverItem["port"].Int32Value;

                serverInfos.Add(serverInfo);
            }

            // The loading window is hidden only after every server item has parsed.
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

            GUILogin loginUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILogin();
            // The list is set before RefreshDefaultServer runs, so the default is picked from this
            // new list.
            loginUI.SetServerInfos(serverInfos);
            loginUI.RefreshDefaultServer();
        }
        catch (Exception e)
        {
            Debug.Log(e.StackTrace);
            GameError.ErrorMessage("网络异常");
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        }
    }

    public static void HTTPLogin(string username, string password)
    {
        // Username and password are appended as given, with no URL encoding, so callers must pass
        // values that need no escaping in a query string.
        GameUtili.CoroutineGoHttp(GameGlobal.HTTP_AUTH_ADDRESS + "login?username=" + username + "&password=" + password,
                                new LogicCall.CalBack(LoginCallBack));
    }

    /// <summary>
    /// On success, passes the returned player id and session to SendAgent to log in to the game
    /// server; otherwise it returns the client to the login scene.
    /// </summary>
    private static void LoginCallBack(object[] args)
    {
        string str = (string)args[0];


        if (str == string.Empty)
        {
            GameError.ErrorMessage("网络异常");
            return;
        }

        try
        {
            JSonReader reader = new JSonReader();
            IJSonObject jsonObject = reader.ReadAsJSonObject(str);

            // Hidden at once, so the success branch below re-shows the loading window for the
            // game-server login while the failure branch ends with it closed.
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

            int errorCode = jsonObject["errorCode"].Int32Value;

            // Only errorCode 0 counts as success here, unlike VersionCallBack, where 1 is the
            // special value.
            if (errorCode == 0)
            {
                IJSonObject dataObject = jsonObject["data"];

                // The id arrives as a JSON string and is parsed to long; a non-numeric value
                // throws FormatException and ends in the catch with the network-error message.
                long playerId = long.Parse(dataObject["id"].StringValue);

                string sessionID = dataObject["sessionID"].StringValue;

                // The loading window stays up while ReqLoginMiroRelEx sends the id and session;
                // nothing in this file hides it again on that path.
                Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Show();
                Singleton<SendAgent>.GetInstance().ReqLoginMiroRelEx(playerId, sessionID);
            }
            else
            {
                // On a non-zero code the scene is switched to login before GameError shows the
                // message for that code.
                Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
                Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeLogin();
                GameError.ErrorMessage(errorCode);
            }
        }
        catch (Exception e)
        {
            Debug.Log(e.StackTrace);
            GameError.ErrorMessage("网络异常");
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        }
    }

    public static void HTTPOneKeyRegister(string mediaFlag)
    {
        // Asks the auth server to register a random account, sending the media flag and the device
        // id, type and model held in GameGlobal; OneRegisterCallBack handles the answer.
        GameUtili.CoroutineGoHttp(GameGlobal.HTTP_AUTH_ADDRESS + "registerRandom?mediaFlag=" + mediaFlag
                                                                   + "&phoneID=" + GameGlobal.IMEI
                                                                   + "&phoneType=" + GameGlobal.PHONE
                                                                   + "&phoneVersion=" + GameGlobal.PHONEMODEL
                                                , new LogicCall.CalBack(OneRegisterCallBack));
    }

    /// <summary>
    /// Shared by HTTPOneKeyRegister and HTTPRegister, so both registration paths end the same way:
    /// on success the credentials in data are stored and the login-or-register window opens.
    /// </summary>
    private static void OneRegisterCallBack(object[] args)
    {
        string str = (string)args[0];

        if (str == string.Empty)
        {
            GameError.ErrorMessage("网络异常");
            return;
        }

        try
        {
            JSonReader reader = new JSonReader();
            IJSonObject jsonObject = reader.ReadAsJSonObject(str);

            int errorCode = jsonObject["errorCode"].Int32Value;
            Debug.Log(errorCode);

            if (errorCode == 0)
            {
                IJSonObject dataObject = jsonObject["data"];

                // Username and password come from the response, not from what the caller typed, so
                // for one-key registration these are the only copy the client gets.
                string userName = dataObject["username"].StringValue;
                string password = dataObject["password"].StringValue;

                GUICreateAccount_NewPlayer newPlayerCreateAcc = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUICreateAccount_NewPlayer();
                // The new-player account window is closed only if it is showing; the
                // login-or-register window is then shown whether or not it was.
                if (newPlayerCreateAcc.IsShow())
                {
                    newPlayerCreateAcc.Hiden();
                }

                GUILoginOrReg loginOrRegUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoginOrReg();

                // Both fields are set before SaveGameAccount runs, so the save sees the new pair
                // together.
                GameGlobal.m_strUserAccount = userName;
                GameGlobal.m_strPassword = password;

                GameGlobal.SaveGameAccount();
                loginOrRegUI.Show();
            }
            else
            {
                // A failure code leaves GameGlobal untouched and shows the message for that code.
                GameError.ErrorMessage(errorCode);
            }

            // Runs after either branch, so the loading window closes on success and on a
            // server-reported failure alike.
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        }
        catch (Exception e)
        {
            Debug.Log(e.StackTrace);
            GameError.ErrorMessage("网络异常");
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        }
    }


    /// <summary>
    /// Registers an account with the user's chosen details; the result goes through
    /// OneRegisterCallBack, the same handler as one-key registration.
    /// </summary>
    public static void HTTPRegister(string username, string password, string email,
                                    string question, string answer, string mediaFlag)
    {
        //转换安全密匙和提示问题 传的时候要进行编码处理
        question =  GameUtili.UrlEncode(question, Encoding.UTF8);
        answer = GameUtili.UrlEncode(answer, Encoding.UTF8);
 
        // Only question and answer are URL-encoded above; the other values, device fields
        // included, are appended as they are.
        GameUtili.CoroutineGoHttp(GameGlobal.HTTP_AUTH_ADDRESS + "register?username=" + username
                                                                               + "&password=" + password
                                                                               + "&email=" + email
                                                                               + "&question=" + question
                                                                               + "&answer=" + answer
                                                                               + "&mediaFlag=" + mediaFlag
                                                                               + "&phoneID=" + GameGlobal.IMEI
                                                                               + "&phoneType=" + GameGlobal.PHONE
                                                                               + "&phoneVersion=" + GameGlobal.PHONEMODEL,
                                new LogicCall.CalBack(OneRegisterCallBack));
    }

    //安全验证
    public static void HTTPSafeAuth(string account, string password)
    {
        // Checks the account and password against loginSecurity; success opens the window for
        // entering security information.
        GameUtili.CoroutineGoHttp(GameGlobal.HTTP_AUTH_ADDRESS + "loginSecurity?username=" + account
                                                               + "&password=" + password,
                                new LogicCall.CalBack(SafeAuthCallBack));
    }

    /// <summary>
    /// The loading window is hidden after both the success and the failure branch, and again in the
    /// catch.
    /// </summary>
    private static void SafeAuthCallBack(object[] args)
    {
        string str = (string)args[0];

        if (str == string.Empty)
        {
            GameError.ErrorMessage("网络异常");
            return;
        }
        try
        {
            JSonReader reader = new JSonReader();
            IJSonObject jsonObject = reader.ReadAsJSonObject(str);



            int errorCode = jsonObject["errorCode"].Int32Value;
            // Success opens GUISetSafeInfo, which is the next step before HTTPSetSafeInfo is
            // called.
            if (errorCode == 0)
            {
                GUISetSafeInfo setSafeInfoUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUISetSafeInfo();
                setSafeInfoUI.Show();
            }
            else
            {
                GameError.ErrorMessage(errorCode);
            }

            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        }
        catch (Exception e)
        {
            Debug.Log(e.StackTrace);
            GameError.ErrorMessage("网络异常");
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        }
    }

    //安全验证 设置安全信息
    public static void HTTPSetSafeInfo(string userName, string mail, string question, string answer, string passWord)
    {
        //转换安全密匙和提示问题 传的时候要进行编码处理
        question =  GameUtili.UrlEncode(question, Encoding.UTF8);
        answer =  GameUtili.UrlEncode(answer, Encoding.UTF8);
 
        // The URL order differs from the parameter order: passWord, the last argument, is sent
        // second, right after username.
        GameUtili.CoroutineGoHttp(GameGlobal.HTTP_AUTH_ADDRESS + "setupSecurity?username=" + userName
                                                                              + "&password=" + passWord
                                                                              + "&email=" + mail
                                                                              + "&question=" + question
                                                                              + "&answer=" + answer,
                                new LogicCall.CalBack(SetSafeInfoCallBack));
    }

    /// <summary>
    /// Success shows a yes-only message box; no stored account data changes on this path.
    /// </summary>
    private static void SetSafeInfoCallBack(object[] args)
    {
        string str = (string)args[0];

        if (str == string.Empty)
        {
            GameError.ErrorMessage("网络异常");
            return;
        }
        try
        {
            JSonReader reader = new JSonReader();
            IJSonObject jsonObject = reader.ReadAsJSonObject(str);

            int errorCode = jsonObject["errorCode"].Int32Value;
            if (errorCode == 0)
            {
                // Only a confirmation text is shown; the values that were sent are not kept
                // anywhere in this class.
                Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes("设置安全信息成功");
            }
            else
            {
                GameError.ErrorMessage(errorCode);
            }

            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        }
        catch (Exception e)
        {
            Debug.Log(e.StackTrace);
            GameError.ErrorMessage("网络异常");
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        }
    }

    //重置密码验证邮箱 提问
    public static void HTTPResetPassword(string userName, string mail)
    {
        // First step of password reset: checks that the username and email match, using the
        // two-argument overload of HTTPResetPassword.
        GameUtili.CoroutineGoHttp(GameGlobal.HTTP_AUTH_ADDRESS + "verifyEmail?username=" + userName
                                                               + "&email=" + mail,
                                new LogicCall.CalBack(ResetPasswordCallBack1));
    }

    /// <summary>
    /// On success, moves from step-one to step-two of the recovery windows and shows the security
    /// question the server returned.
    /// </summary>
    public static void ResetPasswordCallBack1(object[] args)
    {
        string str = (string)args[0];

        if (str == string.Empty)
        {
            GameError.ErrorMessage("网络异常");
            return;
        }
        try
        {
            JSonReader reader = new JSonReader();
            IJSonObject jsonObject = reader.ReadAsJSonObject(str);

            int errorCode = jsonObject["errorCode"].Int32Value;
            if (errorCode == 0)
            {
                // data.question is read only when errorCode is 0; on failure the step-one window
                // stays open.
                IJSonObject dataObject = jsonObject["data"];

                string question = dataObject["question"].StringValue;

                GUIGetBackStep1 ui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIGetBackStep1();
                ui.Hiden();
                // Step two is shown before SetQuestion fills it with the text.
                GUIGetBackStep2 uist2 = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIGetBackStep2();
                uist2.Show();
                // The question passes to the window unchanged, as decoded by the JSON reader.
                uist2.SetQuestion(question);
            }
            else
            {
                GameError.ErrorMessage(errorCode);
            }

            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        }
        catch (Exception e)
        {
            Debug.Log(e.StackTrace);
            GameError.ErrorMessage("网络异常");
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        }
    }

    //重置密码验证邮箱 提问
    public static void HTTPResetPassword(string userName, string mail, string question, string answer)
    {
        //转换安全密匙和提示问题 传的时候要进行编码处理
        question = GameUtili.UrlEncode(question, Encoding.UTF8);
        answer = GameUtili.UrlEncode(answer, Encoding.UTF8);

        // Second step: the four-argument overload sends the user's answer with the question, both
        // URL-encoded, to verifyQuestion.
        GameUtili.CoroutineGoHttp(GameGlobal.HTTP_AUTH_ADDRESS + "verifyQuestion?username=" + userName
                                                         + "&email=" + mail
                                                         + "&question=" + question
                                                         + "&answer=" + answer,
                                new LogicCall.CalBack(ResetPasswordCallBack2));
    }

    /// <summary>
    /// On success, closes the step-two window and opens the reset-password window where the new
    /// password is entered.
    /// </summary>
    public static void ResetPasswordCallBack2(object[] args)
    {
        string str = (string)args[0];

        if (str == string.Empty)
        {
            GameError.ErrorMessage("网络异常");
            return;
        }
        try
        {
            JSonReader reader = new JSonReader();
            IJSonObject jsonObject = reader.ReadAsJSonObject(str);

            int errorCode = jsonObject["errorCode"].Int32Value;
            if (errorCode == 0)
            {
                // Any failure code leaves the step-two window open so the answer can be tried
                // again.
                GUIGetBackStep2 ui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIGetBackStep2();
                ui.Hiden();
                ResetPassword resetPasInfoUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIResetLoginPassword();
                resetPasInfoUI.Show();
            }
            else
            {
                GameError.ErrorMessage(errorCode);
            }

            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        }
        catch (Exception e)
        {
            Debug.Log(e.StackTrace);
            GameError.ErrorMessage("网络异常");
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        }
    }

    //重置密码验证安全信息 重置密码
    public static void HTTPResetPassword(string userName, string mail, string question, string answer, string password)
    {
        //转换安全密匙和提示问题 传的时候要进行编码处理
        question = GameUtili.UrlEncode(question, Encoding.UTF8);
        answer = GameUtili.UrlEncode(answer, Encoding.UTF8);

        // Final step: the five-argument overload sends the new password together with the
        // already-checked email, question and answer.
        GameUtili.CoroutineGoHttp(GameGlobal.HTTP_AUTH_ADDRESS + "resetPassword?username=" + userName
                                                         + "&password=" + password
                                                         + "&email=" + mail
                                                         + "&question=" + question
                                                         + "&answer=" + answer,
                                new LogicCall.CalBack(ResetPasswordCallBack3));
    }

    /// <summary>
    /// On success, confirms the reset, updates the stored password from the reset window and closes
    /// that window.
    /// </summary>
    public static void ResetPasswordCallBack3(object[] args)
    {
        string str = (string)args[0];

        if (str == string.Empty)
        {
            GameError.ErrorMessage("网络异常");
            return;
        }
        try
        {
            JSonReader reader = new JSonReader();
            IJSonObject jsonObject = reader.ReadAsJSonObject(str);

            int errorCode = jsonObject["errorCode"].Int32Value;
            if (errorCode == 0)
            {
                Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes("重置密码成功");

                ResetPassword resetPasInfoUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIResetLoginPassword();
                // The stored password is overwritten only when the reset window holds a non-empty
                // m_strPass; an empty value keeps the old one.
                if (resetPasInfoUI != null && !resetPasInfoUI.m_strPass.Equals(string.Empty))
                {
                    GameGlobal.m_strPassword = resetPasInfoUI.m_strPass;
                }
                // SaveGameAccount runs on every success, even when the password was left
                // unchanged.
                GameGlobal.SaveGameAccount();

                ResetPassword ui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIResetLoginPassword();
                ui.Hiden();
            }
            else
            {
                GameError.ErrorMessage(errorCode);
            }

            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        }
        catch (Exception e)
        {
            Debug.Log(e.StackTrace);
            GameError.ErrorMessage("网络异常");
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();
        }
    }
}


//重复登入
public class ErrorAuthPktHandle : HandleBase
{
    public override String GetCmd()
    {
        // The command key is the enum's integer value written as a decimal string; for example, an
        // enum value of 7 gives "7".
        return ("" + (int)PACKET_ERROR_ACK.ERROR);
    }

    /// <summary>
    /// Shows the text for the error code and returns true; unlike ErrorPktHandle, there is no
    /// disconnect or scene change.
    /// </summary>
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        ErrorPktAck msg_info = (ErrorPktAck)packet;

        GameError.ErrorMessage(msg_info.m_i_code);
        return true;
    }
}

//错误信息显示
public class ErrorMsgPktHandle : HandleBase
{
    public override String GetCmd()
    {
        return ("" + (int)PACKET_ERROR_ACK.ERRORMSG);
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        // The server's msg text is shown directly in a yes-only message box, without any lookup by
        // code.
        ErrorMsgPktAck msg_info = (ErrorMsgPktAck)packet;

        Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes(msg_info.msg);
        return true;
    }
}


//公共错误处理
public class ErrorPktHandle : HandleBase
{
    public override String GetCmd()
    {
        return ("" + (int)PACKET_ERROR_ACK.ERROR);
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        // Codes below 1000, or exactly 1115, tear down the session before the message is shown;
        // every other code only shows the message.
        ErrorPktAck msg_info = (ErrorPktAck)packet;

        // For example, 999 and 1115 both disconnect, while 1000 and 1114 do not.
        if( msg_info.m_i_code < 1000 || msg_info.m_i_code == 1115)
        {
            Singleton<SendAgent>.GetInstance().DisconnectGame();
            Singleton<GameManager>.GetInstance().GetGUIMgr().HidenAll();
            Singleton<SendAgent>.GetInstance().DisconnectLogin();
            Singleton<GameManager>.GetInstance().GetSceneMgr().ChangeLogin();

        }

        // The message comes after HidenAll and the scene change, so it runs on both paths.
        GameError.ErrorMessage(msg_info.m_i_code);

        return true;
    }
}

//动态问题列表处理
public class ActiveQuestListHandle : HandleBase
{
    public override String GetCmd()
    {
        return "" + (int)PACKET_ACK.ACK_ACTIVE_QUEST_LIST;
    }

    /// <summary>
    /// Replaces the whole active-quest list with the packet's contents and then opens the
    /// active-quest window.
    /// </summary>
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        ActiveQuestListPktAck msg_info = (ActiveQuestListPktAck)packet;

        //消除loading画面
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        // Cleared first so the list ends up holding exactly the quests in this packet, with no
        // leftovers from an earlier one.
        Role.ROLE.GetActiveQuestProperty().Clear();
        // m_vecID sets the count; every other m_vec array in the packet must have at least as many
        // entries, or indexing throws.
        for (int i = 0; i< msg_info.m_vecID.Length; ++ i )
        {
            ActiveQuest anActiveQuest = new ActiveQuest();
            anActiveQuest.m_iID = msg_info.m_vecID[i];
            anActiveQuest.m_bRecommend = msg_info.m_vecRecommend[i];
            anActiveQuest.m_iRank = msg_info.m_vecRank[i];
            anActiveQuest.m_strRewardDes = msg_info.m_vecRewardDes[i];
            anActiveQuest.m_strTimeDes = msg_info.m_vecTimeDes[i];
            anActiveQuest.m_strTipDes = msg_info.m_vecTipDes[i];
            anActiveQuest.m_strTittle = msg_info.m_vecTittle[i];

            // Each quest's length comes from m_vecRewardItem; its complete, description and
            // reward-count arrays must be at least that long. The values are copied into new
            // arrays, so the quest holds its own arrays, not the packet's.
            anActiveQuest.m_vecComplete = new bool[msg_info.m_vecQuest[i].m_vecRewardItem.Length];
            anActiveQuest.m_vecQuestDes = new string[msg_info.m_vecQuest[i].m_vecRewardItem.Length];
            anActiveQuest.m_vecRewardItem = new int[msg_info.m_vecQuest[i].m_vecRewardItem.Length];
            anActiveQuest.m_vecRewardItemNum = new int[msg_info.m_vecQuest[i].m_vecRewardItem.Length];

            for (int j = 0; j < msg_info.m_vecQuest[i].m_vecRewardItem.Length; j++)
            {
                anActiveQuest.m_vecComplete[j] = msg_info.m_vecQuest[i].m_vecComplete[j];
                anActiveQuest.m_vecQuestDes[j] = msg_info.m_vecQuest[i].m_vecQuestDes[j];
                anActiveQuest.m_vecRewardItem[j] = msg_info.m_vecQuest[i].m_vecRewardItem[j];
                anActiveQuest.m_vecRewardItemNum[j] = msg_info.m_vecQuest[i].m_vecRewardItemNum[j];
            }

            // Quests are added in packet order.
            Role.ROLE.GetActiveQuestProperty().AddActiveQuest(anActiveQuest);
        }

        GUIActiveQuest activeQuestUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIActiveQuest();
        activeQuestUI.Show();

        return true;
    }
}

//任务结果
public class ActiveQuestUpdateHandle : HandleBase
{
    public override String GetCmd()
    {
        return "" + (int)PACKET_ACK.ACK_ACTIVE_QUEST_UPDATE;
    }

    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        ActiveQuestUpdatePktAck msg_info = (ActiveQuestUpdatePktAck)packet;

        //消除loading画面
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        // Updates the completion flags of one known quest in place.
        ActiveQuest anActiveQuest = Role.ROLE.GetActiveQuestProperty().GetActiveQuest(msg_info.m_iActiveQuestID);
        if (anActiveQuest == null)
        {
            // An unknown quest id returns false; the loading window has already been hidden by
            // then.
            return false;
        }

        // The loop length comes from the stored quest, so the packet's m_vecComplete must have at
        // least that many entries; any extra entries are ignored.
        for (int i = 0; i < anActiveQuest.m_vecComplete.Length; ++i)
        {
            anActiveQuest.m_vecComplete[i] = msg_info.m_vecComplete[i];
        }

        GUIActiveQuest activeQuestUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIActiveQuest();

        // Only a window already showing redraws the quest; nothing is opened otherwise.
        if (activeQuestUI.IsShow())
        {
            activeQuestUI.ShowQuest(msg_info.m_iActiveQuestID);
        }

        return true;
    }
}

public class GetAreaCityHandle : HandleBase
{
    public override String GetCmd()
    {
        return "" + (int)PACKET_ACK.CITY_LIST;
    }

    /// <summary>
    /// Adds every city in the packet to CityManager, records which area it belongs to and refreshes
    /// the map views that are open.
    /// </summary>
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        AreaCityPktAck msg_info = (AreaCityPktAck)packet;

        GUILoading uiLoading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (uiLoading.IsShow())
        {
            uiLoading.Hiden();
        }

        // Each city is rebuilt from the packet and passed to AddCity; what happens to a city id
        // that is already present depends on AddCity.
        foreach (AreaCityPktAck.City city in msg_info.m_lstCitys)   
        {
            ObjCity anObjCity = new ObjCity(city.cityID);
            anObjCity.Status = city.cityState;
            anObjCity.CountryID = city.countryID;
            anObjCity.MyFieldID = city.m_iMyFiefID;
            anObjCity.IsRuin = city.m_bIsRuin;
            anObjCity.StatusTime = city.stateLeftTime;
            anObjCity.RuinLeftTime = city.m_iRuinLeftTime;       

            Singleton<CityManager>.GetInstance().AddCity(anObjCity); 
        }
        
        GUIAreaMap areaMapUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAreaMap();
        // When the area is unchanged, an open map is only repositioned and refreshed.
        if( GameGlobal.CurrentArea == msg_info.m_iAreaId )
        {
            if (areaMapUI.IsShow())
            {
                areaMapUI.ResetBackGroundPos();
                areaMapUI.Refresh();
            }
        }
        else
        {
            // CurrentArea changes even when the map is closed. An open map first drops its old
            // city objects, then is repositioned and refreshed.
            GameGlobal.CurrentArea = msg_info.m_iAreaId;
            if (areaMapUI.IsShow())
            {
                areaMapUI.ClearAllCityObj();
                areaMapUI.ResetBackGroundPos();
                areaMapUI.Refresh();
            }
        }

        // The city-select and role-info windows are refreshed only when showing, whether or not
        // the area changed.
        GUICitySelect ui = Singleton<GameManager>.GetInstance().GetGUIMgr().GetCitySelect();
        if ( ui.IsShow() )
        {
            ui.ResetBackGroundPos();
            ui.Refresh();
        }

        GUIRoleInfo roleInfoUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRoleInfo();
        if (roleInfoUI.IsShow())
        {
            roleInfoUI.Refresh();
        }
            return true;
    }
}

public class AckArmyAutoSuppleHandle : HandleBase
{
    public override String GetCmd()
    {
        return "" + (int)PACKET_ACK.ARMY_AUTO_SUPPLE;
    }

    /// <summary>
    /// Passes the auto-resupplied army ids and soldier counts to every open deployment window,
    /// which the method checks one by one. m_lstArmyIDs and m_lstSoldierNums are parallel: index i
    /// of one matches index i of the other.
    /// </summary>
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading().Hiden();

        AckArmyAutoSupple msg_info = (AckArmyAutoSupple)packet;

        // Each deploy window follows the same pattern: only if it is showing does it receive the
        // lists and then refresh.
        GUISneakBattleDeploy sneakBattleDeployUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUISneakBattleDeploy();
        if (sneakBattleDeployUI.IsShow())
        {
            sneakBattleDeployUI.SetAutoArmySupple(msg_info.m_lstArmyIDs, msg_info.m_lstSoldierNums);
            sneakBattleDeployUI.Refresh();
        }

        //演武
        GUIRankingBattleDeploy rankingBattleDeployUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRankingBattleDeploy();
        if (rankingBattleDeployUI.IsShow())
        {
            rankingBattleDeployUI.SetAutoArmySupple(msg_info.m_lstArmyIDs, msg_info.m_lstSoldierNums);
            rankingBattleDeployUI.Refresh();
        }
        //讨伐
        GUIThreatenHeroBattleDeploy threatenHeroBattleDeployUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIThreatenHeroBattleDeploy();
        if (threatenHeroBattleDeployUI.IsShow())
        {
            threatenHeroBattleDeployUI.SetAutoArmySupple(msg_info.m_lstArmyIDs, msg_info.m_lstSoldierNums);
            threatenHeroBattleDeployUI.Refresh();
        }

        GUISneakDefenceArmyDeploy sneakDefenceArmyDeploy = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUISneakDefenceArmyDeploy();
        if (sneakDefenceArmyDeploy.IsShow())
        {
            sneakDefenceArmyDeploy.SetAutoArmySupple(msg_info.m_lstArmyIDs, msg_info.m_lstSoldierNums);
            sneakDefenceArmyDeploy.Refresh();
        }

        GUISneakRevengeBattleDeploy sneakRevengeBattleDeploy = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUISneakRevengeBattleDeploy();
        if (sneakRevengeBattleDeploy.IsShow())
        {
            sneakRevengeBattleDeploy.SetAutoArmySupple(msg_info.m_lstArmyIDs, msg_info.m_lstSoldierNums);
            sneakRevengeBattleDeploy.Refresh();
        }

        GUIMMTBattleDeploy multiMassiveTeamBattleDeploy = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTBattleDeploy();
        if (multiMassiveTeamBattleDeploy.IsShow())
        {
            multiMassiveTeamBattleDeploy.SetAutoArmySupple(msg_info.m_lstArmyIDs, msg_info.m_lstSoldierNums);
            multiMassiveTeamBattleDeploy.Refresh();
        }

        GUIMMTOtherCountryBattleDeploy multiMassiveTeamOtherCountry = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTOtherCountryBattleDeploy();
        if (multiMassiveTeamOtherCountry.IsShow())
        {
            multiMassiveTeamOtherCountry.SetAutoArmySupple(msg_info.m_lstArmyIDs, msg_info.m_lstSoldierNums);
            multiMassiveTeamOtherCountry.Refresh();
        }

        GUIMMTInvadeBattleDeploy multiMassiveTeamInvadeBattleDeploy = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTInvadeBattleDeploy();
        if (multiMassiveTeamInvadeBattleDeploy.IsShow())
        {
            multiMassiveTeamInvadeBattleDeploy.SetAutoArmySupple(msg_info.m_lstArmyIDs, msg_info.m_lstSoldierNums);
            multiMassiveTeamInvadeBattleDeploy.Refresh();
        }

        // This is the only branch that writes the new soldier counts into the role's stored
        // armies, and it runs only while this window is showing.
        GUIRoleArmysInfo roleArmyDetailUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRoleArmysInfo();
        if (roleArmyDetailUI.IsShow())
        {
            // Starts true and drops to false if any army ends up with fewer soldiers than its
            // hero's Leader value.
            bool bIsLeadSoldierMore = true;
            for (int i = 0; i < msg_info.m_lstArmyIDs.Length; ++i)
            {
                PlayerArmy anPlayArmy = Role.ROLE.GetBattleProperty().GetArmy(msg_info.m_lstArmyIDs[i]);
                Hero anHeroObj = Role.ROLE.GetHeroProperty().GetHero(anPlayArmy.ArmyHeroID);
                anPlayArmy.SoldierNum = msg_info.m_lstSoldierNums[i];
                // For example, a hero with Leader 500 and a new count of 480 clears the flag; 500
                // or more leaves it set.
                if (anPlayArmy.SoldierNum < anHeroObj.Leader)
                {
                    bIsLeadSoldierMore = false;
                }
            }

            // At most one message, string 3007, is shown no matter how many armies are short.
            if (bIsLeadSoldierMore == false)
            {
                string message = GAMESTRING.STRING( 3007, new object[0]);
                Singleton<GameManager>.GetInstance().GetGUIMgr().GetMessage().ShowMessageYes(message);
            }

            roleArmyDetailUI.Refresh();
        }

        GUIRobMonsterDeploy robMonsterDeployUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRobMonsterDeploy();
        if (robMonsterDeployUI.IsShow())
        {
            robMonsterDeployUI.SetAutoArmySupple(msg_info.m_lstArmyIDs, msg_info.m_lstSoldierNums);
            robMonsterDeployUI.Refresh();
        }

        GUIAbyssBattleSceneDeploy abyssBattleSceneDeployUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAbyssBattleSceneDeploy();
        if (abyssBattleSceneDeployUI.IsShow())
        {
            abyssBattleSceneDeployUI.SetAutoArmySupple(msg_info.m_lstArmyIDs, msg_info.m_lstSoldierNums);
            abyssBattleSceneDeployUI.Refresh();
        }

        GUIPeakBattleDeploy peakBattleDeployUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIPeakBattleDeploy();
        if (peakBattleDeployUI.IsShow())
        {
            peakBattleDeployUI.SetAutoArmySupple(msg_info.m_lstArmyIDs, msg_info.m_lstSoldierNums);
            peakBattleDeployUI.Refresh();
        }

        // The loading window is hidden again at the end if some step above showed it.
        GUILoading uiLoading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (uiLoading.IsShow())
        {
            uiLoading.Hiden();
        }

        return true;
    }
}

public class ArmyInfoHandle : HandleBase
{
    public override String GetCmd()
    {
        return "" + (int)PACKET_ACK.ARMY_INFO;
    }

    /// <summary>
    /// Builds a PlayerArmy from the packet and adds or replaces it in the role's battle property by
    /// ID.
    /// </summary>
    public override bool Excute(Dispatch dispatch, PacketBase packet)
    {
        ArmyInfoPktAck msg_info = (ArmyInfoPktAck)packet;

        PlayerArmy playerArmy = new PlayerArmy();
        playerArmy.ID = msg_info.m_iArmyID;
        playerArmy.ArmyHeroID = msg_info.m_iHeroID;
        playerArmy.SoldierType = msg_info.m_iSoldierType;
        playerArmy.SoldierNum = msg_info.m_iSoldierNum;
        playerArmy.HP = msg_info.m_iHP;
        playerArmy.ArmyState = msg_info.m_iState;
        playerArmy.StateTime = msg_info.m_lStateTime;
        // The local run time at arrival is stored alongside the server's StateTime, so the client
        // knows when the state time was received.
        playerArmy.FStartStateTime = GameGUIUtility.GameRunTime();
        playerArmy.CampCityID = msg_info.m_iCampCity;
        playerArmy.TargetCityID = msg_info.m_iTargetCity;
        playerArmy.IsCanLookBattle = msg_info.m_bIsCanLookBattle;
        playerArmy.IMarchGold = msg_info.m_iMarchGold;
        // AddOrChangeArmy gets a brand-new object each time, so every field the packet carries is
        // overwritten.
        Role.ROLE.GetBattleProperty().AddOrChangeArmy(playerArmy);

        GUIRoleArmysInfo roleArmyDetailUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRoleArmysInfo();
        if (roleArmyDetailUI.IsShow())
        {
            roleArmyDetailUI.Refresh();
        }

        GUIArmyDetail armyDetailUI = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIArmyDetail();
        if (armyDetailUI.IsShow())
        {
            armyDetailUI.Refresh();
        }   

        // The windows are refreshed first; the loading window is then closed if it is open.
        GUILoading uiLoading = Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUILoading();
        if (uiLoading.IsShow())
        {
            uiLoading.Hiden();
        }

        return true;
    }
}
