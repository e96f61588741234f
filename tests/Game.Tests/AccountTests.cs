/*
 * Drives the game's own account screens: login, registration, safety info and password reset. Each
 * test clicks and types along scene paths and checks what is shown, what the server received and
 * what PlayerPrefs holds. Each test starts with ToAccountLogin, which loads settings without their
 * "Login " lines, clears the stored prefs and opens the account login. It returns an action that
 * reloads the original settings, and that action must run in finally so later tests get them back.
 * The Collection attribute keeps these tests from running in parallel with the rest of the "Game"
 * collection, since they share one GameRun and the static engine state.
 */
using System.IO;
using System.Linq;
using Game.Base;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The game's own accounts. This build's channel logs in through an SDK; here the SDK
    /// answers nothing and the account screen is opened as the own-account channels open it.
    /// </summary>
    [Collection("Game")]
    public class AccountTests
    {
        /// <summary>
        /// Path prefixes of the shown panels. A string given to Shows or AssertShows is such a
        /// path, then two spaces, then the expected text or input="...".
        /// </summary>
        private const string LOGIN = "ROOT/Anchor_Center/LoginOrReg(Clone)/";
        private const string REGISTER = "ROOT/Anchor_Center/ZhuCe(Clone)/";
        private const string MESSAGE = "ROOT/Anchor_Center/GUIMessageYes(Clone)/";
        private readonly GameRun m_cRun;

        public AccountTests(GameRun run)
        {
            m_cRun = run;
        }

        /// <summary>An SDK that answers nothing, from the tap-to-start screen; undone by the returned call.</summary>
        private System.Action ToAccountLogin()
        {
            // The copy sits beside settings.txt in ReplyDir, and only the copy is loaded;
            // settings.txt itself is left as it was.
            string settings = Path.Combine(m_cRun.ReplyDir, "settings.txt");
            string noSdk = Path.Combine(m_cRun.ReplyDir, "settings-no-sdk.txt");
            File.WriteAllLines(noSdk, File.ReadAllLines(settings).Where(line => !line.StartsWith("Login ")));
            AndroidJavaObject.LoadSettings(noSdk);
            m_cRun.ToLogin();
            // Assigning FilePath to itself makes the setter clear the in-memory values and read
            // the file again. The file is gone by then, so no saved account or password survives
            // into the test.
            File.Delete(PlayerPrefs.FilePath);
            PlayerPrefs.FilePath = PlayerPrefs.FilePath;
            OpenAccountLogin();
            // Only the settings are restored; the login state and cleared prefs are left for the
            // next test to set up.
            return () => AndroidJavaObject.LoadSettings(settings);
        }

        /// <summary>The login server connected from the tap to start, then `PlatformMiroRel.ShowLogin`.</summary>
        private void OpenAccountLogin()
        {
            // Login requests already received are counted first, so the wait below ends on a new
            // one and not on one from an earlier test.
            int logins = m_cRun.Server.Received.Count(r => r.EndsWith("login zone=Login user="));
            m_cRun.StartGame();
            m_cRun.Until(() => m_cRun.Server.Received.Count(r => r.EndsWith("login zone=Login user=")) > logins, "the login server");
            m_cRun.Frames(5);
            // PlatformMiroRel is created by name from the assembly that holds PlatformBase. If no
            // such type exists, GetType gives null and CreateInstance throws
            // ArgumentNullException.
            PlatformBase miroRel = (PlatformBase)System.Activator.CreateInstance(typeof(PlatformBase).Assembly.GetType("PlatformMiroRel"));
            EngineLoop.RunFrame(miroRel.ShowLogin);
            m_cRun.Until(() => m_cRun.Shows(LOGIN + "Buttons/Login"), "the account login");
        }

        [Fact]
        public void AWrongPasswordIsRefusedAndTheRightOneLogsInAndIsKept()
        {
            System.Action undo = ToAccountLogin();
            // The canned login reply is kept so it can be put back after the refusal and in
            // finally.
            string login = File.ReadAllText(Path.Combine(m_cRun.ReplyDir, "http", "login.json"));
            try
            {
                // With errorCode 1 in the reply, the login ends in the refusal message.
                m_cRun.Reply("http/login", "{\"errorCode\": 1}");
                m_cRun.Type(LOGIN + "Dats/EmailInput", "zhaoyun88");
                m_cRun.Type(LOGIN + "Dats/PassInput", "wrong1");
                m_cRun.Click(LOGIN + "Buttons/Login");
                m_cRun.Until(() => m_cRun.Shows(MESSAGE + "Dats/Message  \"账号或密码错误\""), "the refusal");
                m_cRun.Click(MESSAGE + "All_Button/Yes_Center");

                // The refusal goes back to the tap to start.
                m_cRun.Reply("http/login", login);
                // The login screen is opened again the same way, since the refusal leaves it.
                OpenAccountLogin();
                // The password field still holds the refused password after reopening.
                m_cRun.AssertShows(LOGIN + "Dats/PassInput  input=\"wrong1\"");
                m_cRun.Type(LOGIN + "Dats/PassInput", "qwe123");
                m_cRun.Click(LOGIN + "Buttons/Login");
                // The create-role panel's NextBtn appearing marks a completed game login.
                m_cRun.Until(() => Host.Find("ROOT/Anchor_Center/GUICreateRoleOne(Clone)/NextBtn") != null, "the game's login");
                // The login's id and session reached the server, and the accepted password was
                // stored.
                Assert.True(m_cRun.Received("ext 200 {\"id\":10001,\"sessionID\":\"miro-session\""));
                Assert.Equal("qwe123", PlayerPrefs.GetString("USER_ACCOUNT_PASSWORD"));
            }
            finally
            {
                // The original reply is restored even when an assertion above fails, so later
                // tests log in normally.
                m_cRun.Reply("http/login", login);
                undo();
            }
        }

        [Fact]
        public void AnAccountIsRegisteredOnceItsFieldsPassOrWithOneKey()
        {
            System.Action undo = ToAccountLogin();
            try
            {
                m_cRun.Click(LOGIN + "Buttons/Register");
                // "zy" fails the field check: the error object is shown and no register request
                // goes out.
                m_cRun.Type(REGISTER + "Dats/Account", "zy");
                m_cRun.Type(REGISTER + "Dats/Pass", "qwe123");
                m_cRun.Type(REGISTER + "Dats/RePass", "qwe123");
                m_cRun.Click(REGISTER + "All_Button/Ok");
                Assert.NotNull(Host.Find(REGISTER + "Dats/ErrorEmail"));
                Assert.False(m_cRun.Server.Received.Any(r => r.Contains("GET /register?")));

                m_cRun.Type(REGISTER + "Dats/Account", "zhaoyun88");
                m_cRun.Click(REGISTER + "All_Button/Ok");
                m_cRun.Until(() => m_cRun.Shows(LOGIN + "Dats/EmailInput  input=\"zhaoyun88\""), "the account registered");
                // Only the 9-character account is sent, with the password in the query.
                Assert.True(m_cRun.Received("GET /register?username=zhaoyun88&password=qwe123&"));

                // One-key registration asks for confirmation on a Yes/No message. The generated
                // name then fills the login field and is stored under USER_ACCOUNT_NAME.
                m_cRun.Click(LOGIN + "Buttons/OneKeyRegister");
                m_cRun.Click("ROOT/Anchor_Center/GUIMessageYesNo(Clone)/All_Button/Yes");
                m_cRun.Until(() => m_cRun.Shows(LOGIN + "Dats/EmailInput  input=\"u20261214\""), "the one-key account");
                Assert.Equal("u20261214", PlayerPrefs.GetString("USER_ACCOUNT_NAME"));
            }
            finally
            {
                undo();
            }
        }

        [Fact]
        public void TheSafetyInfoIsSetAndALostPasswordResetStepByStep()
        {
            System.Action undo = ToAccountLogin();
            string safe = "ROOT/Anchor_Center/AccountSafePanel(Clone)/All_Button/";
            try
            {
                // The safety panel is opened through the GUI manager, not by a click.
                EngineLoop.RunFrame(Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAccountSafePanel().Show);
                m_cRun.Click(safe + "SetSafeInfo");
                m_cRun.Type("ROOT/Anchor_Center/SafeLogin(Clone)/Dats/Account", "zhaoyun88");
                m_cRun.Type("ROOT/Anchor_Center/SafeLogin(Clone)/Dats/Password", "qwe123");
                m_cRun.Click("ROOT/Anchor_Center/SafeLogin(Clone)/All_Button/Login");
                string info = "ROOT/Anchor_Center/SetSafeInfoPanel(Clone)/";
                m_cRun.Until(() => m_cRun.Shows(info + "All_Button/Yes_Center"), "the safety info");
                m_cRun.Type(info + "Dats/Mail", "zhaoyun88");
                m_cRun.Type(info + "Dats/Question", "我的家乡在哪里");
                m_cRun.Type(info + "Dats/Pass", "常山");
                m_cRun.Click(info + "All_Button/Yes_Center");
                // AssertShows, with no wait, is used where the field check answers without the
                // server. Until is used where a reply must come back first.
                m_cRun.AssertShows(MESSAGE + "Dats/Message  \"邮箱格式不能正确\"");
                m_cRun.Click(MESSAGE + "All_Button/Yes_Center");
                m_cRun.Type(info + "Dats/Mail", "zy@mail.example");
                m_cRun.Click(info + "All_Button/Yes_Center");
                m_cRun.Until(() => m_cRun.Shows(MESSAGE + "Dats/Message  \"设置安全信息成功\""), "the info set");
                m_cRun.Click(MESSAGE + "All_Button/Yes_Center");

                EngineLoop.RunFrame(Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIAccountSafePanel().Show);
                m_cRun.Click(safe + "ResetPassword");
                m_cRun.Type("ROOT/Anchor_Center/GetBackPassword1(Clone)/Dats/Account", "zhaoyun88");
                m_cRun.Type("ROOT/Anchor_Center/GetBackPassword1(Clone)/Dats/Mail", "zy@mail.example");
                m_cRun.Click("ROOT/Anchor_Center/GetBackPassword1(Clone)/All_Button/OK");
                string step2 = "ROOT/Anchor_Center/GetBackPassword2(Clone)/";
                m_cRun.Until(() => m_cRun.Shows(step2 + "Dats/Wenti  \"我的家乡在哪里\""), "the question");
                m_cRun.Type(step2 + "Dats/DaAn", "常山");
                m_cRun.Click(step2 + "All_Button/Ok");
                string reset = "ROOT/Anchor_Center/ResetPassword(Clone)/";
                m_cRun.Until(() => m_cRun.Shows(reset + "All_Button/Ok"), "the new password");
                m_cRun.Type(reset + "Dats/Password", "abc");
                m_cRun.Type(reset + "Dats/RePassword", "abc");
                m_cRun.Click(reset + "All_Button/Ok");
                // "abc" is refused by the password rule, and the valid "asd456" then goes through.
                m_cRun.AssertShows(MESSAGE + "Dats/Message  \"不符合设置密码规则，密码只能包含: 数字,字母及下划线\"");
                m_cRun.Click(MESSAGE + "All_Button/Yes_Center");
                m_cRun.Type(reset + "Dats/Password", "asd456");
                m_cRun.Type(reset + "Dats/RePassword", "asd456");
                m_cRun.Click(reset + "All_Button/Ok");
                m_cRun.Until(() => m_cRun.Shows(MESSAGE + "Dats/Message  \"重置密码成功\""), "the password reset");
                // The reset password replaces the stored one.
                Assert.Equal("asd456", PlayerPrefs.GetString("USER_ACCOUNT_PASSWORD"));
            }
            finally
            {
                undo();
            }
        }
    }
}
