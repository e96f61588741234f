/*
 * Checks the request and reply path. It sends a request through SendAgent and sees its reply reach
 * the Role. It feeds a pushed batch whose first command has no handler and checks the second is
 * still handled. It connects to a closed port and waits for the login error. ROLE holds the params
 * of a command 240 role reply.
 */
using Game.Base;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Requests and replies through SessionManager, SendAgent and GameDispatch.</summary>
    [Collection("Game")]
    public class NetworkTests
    {
        private const string ROLE = "{\"roleID\": 20001, \"roleName\": \"张飞\", \"countryID\": 1, \"level\": 7, \"gold\": 321, \"iconIndex\": 0, \"buildingTypeNums\": [0, 0, 0, 0, 0], \"buffList\": [], \"buffTime\": []}";
        private readonly GameRun m_cRun;

        public NetworkTests(GameRun run)
        {
            m_cRun = run;
        }

        [Fact]
        public void ARequestCarriesItsParametersAndTheReplyReachesItsHandle()
        {
            m_cRun.ToMainCity();
            // The reply to command 140 is saved so the finally block restores it for later tests.
            string newUser = System.IO.File.ReadAllText(System.IO.Path.Combine(m_cRun.ReplyDir, "140.json"));
            // A GetRole request is now answered with a command 240 reply carrying ROLE.
            m_cRun.Reply("140", "[{\"cmd\": \"240\", \"params\": " + ROLE + "}]");
            try
            {
                Singleton<SendAgent>.GetInstance().GetRole();
                m_cRun.Until(() => Role.ROLE.GetBaseProperty().RoleName == "张飞", "the role reply");
            }
            finally
            {
                m_cRun.Reply("140", newUser);
            }
            // The request carries the user id, the key and the phone fields.
            Assert.True(m_cRun.Received("ext 140 {\"userID\":10001,\"key\":778899,\"phoneType\":\"0\",\"phoneVersion\":\"Host\"}"));
            Assert.Equal(7, Role.ROLE.GetBaseProperty().Level);
            Assert.Equal(321, Role.ROLE.GetBaseProperty().Gold);
        }

        [Fact]
        public void AReplyWithNoFactoryIsSkippedAndTheNextOneHandled()
        {
            m_cRun.ToMainCity();
            // One push holds two commands. The first, 9999, has no factory.
            m_cRun.Reply("push/two", "[{\"cmd\": \"9999\", \"params\": {}}, {\"cmd\": \"240\", \"params\": " + ROLE.Replace("张飞", "关羽") + "}]");
            m_cRun.Until(() => Role.ROLE.GetBaseProperty().RoleName == "关羽", "the second reply");
            // The skipped command is logged with its number.
            Assert.Contains("no factory for cmd 9999", m_cRun.Logged);
        }

        [Fact]
        public void ARefusedConnectionShowsTheLoginErrorAndGoesBackToLogin()
        {
            m_cRun.ToMainCity();
            // A port that nothing listens on.
            System.Net.Sockets.TcpListener closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            // Binding to port 0 gets a free port, and stopping the listener leaves that port
            // closed.
            closed.Start();
            int port = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            Singleton<SendAgent>.GetInstance().ConnectGame("127.0.0.1", port);
            // The expected text is read from error table entry 10.
            string text = Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(10).MessageText;
            m_cRun.Until(() => m_cRun.Shows("GUIMessageYes(Clone)/Dats/Message  \"" + text + "\""), "the login error");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center");
            // After the message is dismissed, the game returns to the tap-to-start screen.
            m_cRun.Until(() => Host.Find("ROOT/Anchor_Center/StartNewGame(Clone)") != null, "the login scene");
        }
    }
}
