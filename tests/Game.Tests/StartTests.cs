/*
 * Drives the game's start as a player sees it, through the GameRun fixture that xUnit shares
 * across the "Game" collection: booting to login, an update offer, creating a role and entering
 * the main city, resource growth, the quit prompt, an error push and a dropped connection. Each
 * test first moves the run to a known screen with ToLogin or ToMainCity. It then acts with Click,
 * Type or a key press and asserts on what Shows and Received report. A test that swaps a canned
 * reply with Reply puts it back in finally, because the run stays shared and a left-over reply
 * would change the tests after it.
 */
using System;
using Game.Base;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The start, as a player goes through it.</summary>
    [Collection("Game")]
    public class StartTests
    {
        /// <summary>
        /// GUI paths are object names under ROOT joined by "/"; in the strings checked with Shows,
        /// the path is followed by two spaces and then the label text in quotes, a sprite name in
        /// brackets or a box state.
        /// </summary>
        private const string LOGIN = "ROOT/Anchor_Center/LoginPanel(Clone)";
        private readonly GameRun m_cRun;

        /// <summary>
        /// xUnit passes in the collection's shared GameRun; the class keeps only this reference and
        /// holds no game state of its own.
        /// </summary>
        public StartTests(GameRun run)
        {
            m_cRun = run;
        }

        [Fact]
        public void BootReportsChecksVersionAndShowsServersAndNotices()
        {
            m_cRun.ToLogin();
            // The notice board comes at the first tap of a run of the program.
            GameGlobal.m_bNotic = false;
            // Both HTTP requests must already be logged once ToLogin returns: the first carries
            // the fixed phoneID, and the second is the upgrade check with code 1 and type 3.
            Assert.True(m_cRun.Received("GET /tongji/checkip.php?mediaFlag=host&phoneID=000000000000000"));
            Assert.True(m_cRun.Received("GET /upgrade?code=1&type=3"));
            m_cRun.Click("ROOT/Anchor_Center/StartNewGame(Clone)");
            // The wait ends only when both are on screen together: the notice title and the
            // default server name as the label text of DefaultServerName.
            m_cRun.Until(() => m_cRun.Shows("开服公告") && m_cRun.Shows(LOGIN + "/Dats/DefaultServerName  \"本机一服\""), "servers and notices");
            m_cRun.AssertShows("2026年12月1日");

            // The server chosen is kept for the next run of the program.
            m_cRun.Click(LOGIN + "/All_Button/StartGame");
            // The self-assignment runs the FilePath setter before the read, so the stored server
            // name is checked after that setter has run rather than straight after the click.
            PlayerPrefs.FilePath = PlayerPrefs.FilePath;
            Assert.Equal("本机一服", PlayerPrefs.GetString("LOGIN_SERVER_NAME"));
        }

        [Fact]
        public void AnUpdateOnOfferGoesToTheActivity()
        {
            // The upgrade reply is replaced before ToLogin, so the boot check gets an offer with
            // force false, a URL and a content text.
            m_cRun.Reply("http/upgrade", "{\"errorCode\": 0, \"data\": {\"force\": false, \"url\": \"http://127.0.0.1/g.apk\", \"content\": \"新版本\"}}");
            try
            {
                m_cRun.ToLogin();
                // The offer is checked in the log rather than on screen; the expected call lists
                // force, URL and content in that order, with force printed as False.
                m_cRun.Until(() => m_cRun.Logged.Contains(".GameUpdate(False,http://127.0.0.1/g.apk,新版本)"), "the update offer");
            }
            finally
            {
                // An errorCode 1 reply is put back even when the wait fails, so later tests in the
                // shared run do not get the offer.
                m_cRun.Reply("http/upgrade", "{\"errorCode\": 1}");
            }
        }

        [Fact]
        public void NewUserNamesRoleAndEntersMainCity()
        {
            m_cRun.ToLogin();
            m_cRun.Click("ROOT/Anchor_Center/StartNewGame(Clone)");
            m_cRun.Until(() => m_cRun.Shows("本机一服"), "the server list");
            m_cRun.Click(LOGIN + "/All_Button/StartGame");
            m_cRun.Until(() => Host.Find("ROOT/Anchor_Center/GUICreateRoleOne(Clone)/NextBtn") != null, "the create-role screen");
            // Entering the game must have sent ext 202 with the host session and ext 140 with user
            // 10001 and its key before the create-role screen appears.
            Assert.True(m_cRun.Received("ext 202 {\"sessionID\":\"host-session\""));
            Assert.True(m_cRun.Received("ext 140 {\"userID\":10001,\"key\":778899"));

            // No name yet: refused.
            m_cRun.Click("ROOT/Anchor_Center/GUICreateRoleOne(Clone)/NextBtn");
            m_cRun.AssertShows("\"请输入您的角色名字\"");
            // The refusal box is closed before typing so the following clicks reach the
            // create-role screen.
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center");

            m_cRun.Type("ROOT/Anchor_Center/GUICreateRoleOne(Clone)/Input", "赵云");
            m_cRun.Click("ROOT/Anchor_Center/GUICreateRoleOne(Clone)/WomanBtn");
            // "#3" picks the third sibling named GUICreateRoleOneUnit(Clone); after WomanBtn this
            // is a portrait from the woman's set.
            m_cRun.Click("ROOT/Anchor_Center/GUICreateRoleOne(Clone)/Dats/Parent/GUICreateRoleOneUnit(Clone)#3");
            m_cRun.Click("ROOT/Anchor_Center/GUICreateRoleOne(Clone)/NextBtn");
            // C1Btn is the country choice that the ext 141 request below expects as roleCountry 1.
            m_cRun.Click("ROOT/Anchor_Center/GUICreateRoleTwo(Clone)/Button/C1Btn");
            m_cRun.Click("ROOT/Anchor_Center/GUICreateRoleTwo(Clone)/Button/OkBtn");
            m_cRun.Until(() => m_cRun.Shows("RoleInfo(Clone)/Dats/RoleName  \"赵云\""), "the main city");

            // The woman's third portrait is icon 4 + 3 - 1.
            Assert.True(m_cRun.Received("ext 141 {\"userID\":10001,\"roleName\":\"赵云\",\"iconIndex\":6,\"sex\":1,\"roleCountry\":1"));
            // Icon nv003 on screen and iconIndex 6 in the request are the same choice: the third
            // portrait of the woman's set.
            m_cRun.AssertShows("RoleInfo(Clone)/Dats/Icon  [nv003]");
            // The food label shows the stock, 4000, and then in the second colour run the hourly
            // output, 720, which the growth test relies on.
            m_cRun.AssertShows("RoleInfo(Clone)/Dats/FoodNum  \"[BCB9A4]4000[-]([d1bc9c]720[-])\"");
            m_cRun.AssertShows("RoleInfo(Clone)/Dats/AreaCityName  \"赵地\"");
            m_cRun.Until(() => m_cRun.Shows("CitysParent/City1/Name  \"邯郸\""), "the area's cities");
            // The pushes after the role: its own hero and its first mission.
            m_cRun.AssertShows("MissionRemindContain(Clone)/Txt  \"建造木场\"");
            // The role's own hero is read from the client model by ID 30001, so this passes only
            // after the hero push has been applied.
            Assert.Equal("赵云", Role.ROLE.GetHeroProperty().GetHero(30001).Name);
        }

        [Fact]
        public void ResourcesGrowByTheHourFromTheRolesOutput()
        {
            m_cRun.ToMainCity();
            BaseProperty role = Role.ROLE.GetBaseProperty();
            // Food is read before the clock moves, so its expected value is relative; wood is
            // compared to a fixed 3000 + 360, so a fresh main city must start with 3000 wood and
            // 360 an hour.
            long food = role.FoodNum;
            // An hour of game time passes.
            GameGlobal.TIME_START_GAME -= TimeSpan.TicksPerHour;
            Assert.Equal(food + 720, role.FoodNum);
            Assert.Equal(3000 + 360, role.WoodNum);
            // Refresh is called so the bar redraws from the new amounts; the expected text stops
            // at the first [-], so the output part is not compared.
            Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIRoleInfo().Refresh();
            m_cRun.AssertShows("RoleInfo(Clone)/Dats/FoodNum  \"[BCB9A4]" + (food + 720) + "[-]");
        }

        [Fact]
        public void EscapeAsksBeforeTheGameEnds()
        {
            m_cRun.ToMainCity();
            // Escape is pressed inside a single RunFrame, and the prompt must show right after it,
            // with its text taken from string 2501.
            EngineLoop.RunFrame(() => Input.PressKey(KeyCode.Escape));
            m_cRun.AssertShows("GUIMessageYesNo(Clone)/Dats/Message  \"" + GAMESTRING.STRING(2501) + "\"");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYesNo(Clone)/All_Button/Cancel");
            // Choosing Cancel must not start quitting the application.
            Assert.False(Application.isQuitting);
        }

        [Fact]
        public void AServerErrorBelow1000SendsThePlayerBackToLogin()
        {
            m_cRun.ToMainCity();
            // Error code 3 arrives through push command 10; the game must close the session and go
            // back to the login scene.
            m_cRun.Reply("push/error", "[{\"cmd\": \"10\", \"params\": {\"errorCode\": 3}}]");
            m_cRun.Until(() => Host.Find("ROOT/Anchor_Center/StartNewGame(Clone)") != null, "the login scene");
            // The expected text comes from the error table, not a literal, so the check follows
            // whatever wording code 3 has there.
            string text = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(3).MessageText;
            m_cRun.AssertShows("GUIMessageYes(Clone)/Dats/Message  \"" + text + "\"");
        }

        [Fact]
        public void ALostConnectionIsToldAndSignsOut()
        {
            m_cRun.ToMainCity();
            // A disconnect the client asks for itself must stay quiet: after it and two more
            // frames, no lost-connection message may be shown.
            EngineLoop.RunFrame(Singleton<SendAgent>.GetInstance().DisconnectGame);
            m_cRun.Frames(2);
            Assert.False(m_cRun.Shows("与游戏服务器的连接已断开"));

            // The game server goes away while the player is in the game.
            using (GameServer.Server other = new GameServer.Server())
            {
                // The extra server's log goes to TextWriter.Null so it adds no output.
                other.Log = System.IO.TextWriter.Null;
                other.Start(m_cRun.ReplyDir, 0, 0);
                // SfsPort is read after Start, so the client connects to whatever port this server
                // got.
                Singleton<SendAgent>.GetInstance().ConnectGame("127.0.0.1", other.SfsPort);
                // Stop waits for ext 140, so the connection drops after the game login, while the
                // player is in the game.
                m_cRun.Until(() => Array.Exists(other.Received, r => r.Contains("ext 140")), "the game login");
                other.Stop();
                // This check includes the quotes and the full-width exclamation mark, while the
                // quiet-disconnect check above matched the bare text without them.
                m_cRun.Until(() => m_cRun.Shows("\"与游戏服务器的连接已断开！\""), "the lost-connection message");
            }
            // Confirming the message is the step that leads back to the login scene.
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center");
            m_cRun.Until(() => Host.Find("ROOT/Anchor_Center/StartNewGame(Clone)") != null, "the login scene");
        }
    }
}
