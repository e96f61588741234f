using System;
using System.IO;
using System.Net;
using System.Threading;
using Game.Base;
using UnityEngine;
using Xunit;

// The game's state is the process's: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// The game as the Host starts it: the start scene on the stand-in engine, the frame loop, and
    /// the game server stand-in on free ports, answering from a copy of stubs/GameServer/replies.
    /// </summary>
    public sealed class GameRun : IDisposable
    {
        public readonly GameServer.Server Server = new GameServer.Server();
        public readonly string ReplyDir = Path.Combine(Path.GetTempPath(), "game-replies-" + Guid.NewGuid().ToString("N"));
        public readonly StringWriter Log = new StringWriter();

        /// <summary>What the game has logged so far, read under the lock that Debug.Log writes under
        /// (the HTTP requests log from their own thread).</summary>
        public string Logged
        {
            get { lock (Log) return Log.ToString(); }
        }

        public GameRun()
        {
            string repo = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "Game.csproj")))
                repo = Path.GetDirectoryName(repo);
            CopyDir(Path.Combine(repo, "stubs", "GameServer", "replies"), ReplyDir);
            Server.Log = TextWriter.Null;
            Server.Start(ReplyDir, 0, 0);
            // The replies name this machine's game server; here it listens on another port.
            foreach (string file in new[] { "http/serverList.json", "202.json", "200.json" })
                Reply(file.Replace(".json", ""), File.ReadAllText(Path.Combine(ReplyDir, file)).Replace("9933", Server.SfsPort.ToString()));

            string settings = Path.Combine(ReplyDir, "settings.txt");
            File.WriteAllText(settings, File.ReadAllText(Path.Combine(repo, "Host", "settings.txt")).Replace("8080", Server.HttpPort.ToString()));
            AndroidJavaObject.LoadSettings(settings);
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Server.HttpPort + "/");
            UnityEngine.Debug.Writer = Log;
            PlayerPrefs.FilePath = Path.Combine(ReplyDir, "PlayerPrefs.txt");
            EngineLoop.SceneBuilder = Host.BuildScene;
            Host.BuildScene();
        }

        /// <summary>Writes the reply of a command (or "http/name"), as the folder holds it.</summary>
        public void Reply(string name, string json)
        {
            string file = Path.Combine(ReplyDir, name + ".json");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, json);
        }

        /// <summary>Runs frames until the condition holds, failing after the time given.</summary>
        public void Until(Func<bool> condition, string what, double seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now >= end)
                    Assert.Fail("timed out waiting for " + what + "\n" + Host.Screen() + Logged + string.Join("\n", Server.Received));
                EngineLoop.RunFrame();
                Thread.Sleep(5);
            }
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                EngineLoop.RunFrame();
        }

        /// <summary>The path of the one among same-named screens that is on the screen now.</summary>
        public string OnScreen(string path)
        {
            for (int i = 2; i < 10; i++)
                if (!Shows(path + "/") && Shows(path + "#" + i + "/"))
                    return path + "#" + i;
            return path;
        }

        public bool Shows(string text)
        {
            return Host.Screen().Contains(text);
        }

        /// <summary>Waits, as a player does, until the screen shows the text.</summary>
        public void AssertShows(string text)
        {
            Until(() => Shows(text), "the screen to show " + text);
        }

        public void Click(string path)
        {
            Touch(path, UICamera.Click);
            // A player's next touch comes a moment later.
            Frames(16);
        }

        public void Drag(string path, float dx, float dy)
        {
            Touch(path, go => UICamera.Drag(go, new Vector2(dx, dy)));
            Frames(16);
        }

        public void Type(string path, string text)
        {
            Touch(path, go =>
            {
                go.GetComponent<UIInput>().text = "";
                return UICamera.Input(go, text + "\n");
            });
            Frames(1);
        }

        /// <summary>As a player does, waits until the object at the path is on the screen and takes
        /// the touch, then touches it within a frame.</summary>
        private void Touch(string path, Func<GameObject, bool> touch, double seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (true)
            {
                GameObject go = Host.Find(path);
                bool touched = false;
                EngineLoop.RunFrame(() => touched = go != null && touch(go));
                if (touched)
                    return;
                if (DateTime.Now >= end)
                {
                    Assert.True(go != null, "no active object " + path + "\n" + Host.Screen());
                    Assert.Fail(path + " takes no touch");
                }
                Thread.Sleep(5);
            }
        }

        public bool Received(string line)
        {
            return Array.Exists(Server.Received, r => r.Contains(line));
        }

        /// <summary>Starts over as the game does on sign-out, then waits for the tap-to-start screen.</summary>
        public void ToLogin()
        {
            if (Singleton<GameManager>.GetInstance().GetSceneMgr().CurScene != null)
            {
                EngineLoop.RunFrame(Singleton<GameManager>.GetInstance().SignOut);
                Frames(1);
            }
            Until(() => Host.Find("ROOT/Anchor_Center/StartNewGame(Clone)") != null, "the tap-to-start screen");
        }

        /// <summary>The tap to start, then the start on the server list's server.</summary>
        public void StartGame()
        {
            Click("ROOT/Anchor_Center/StartNewGame(Clone)");
            Until(() => Shows("本机一服"), "the server list");
            Click("ROOT/Anchor_Center/LoginPanel(Clone)/All_Button/StartGame");
        }

        /// <summary>A new user from the tap-to-start screen to the main city.</summary>
        public void ToMainCity()
        {
            ToLogin();
            // Nothing kept from an earlier run: the last scene and area are the new role's.
            File.Delete(PlayerPrefs.FilePath);
            PlayerPrefs.FilePath = PlayerPrefs.FilePath;
            StartGame();
            Until(() => Host.Find("ROOT/Anchor_Center/GUICreateRoleOne(Clone)/NextBtn") != null, "the create-role screen");
            Type("ROOT/Anchor_Center/GUICreateRoleOne(Clone)/Input", "赵云");
            Click("ROOT/Anchor_Center/GUICreateRoleOne(Clone)/NextBtn");
            Click("ROOT/Anchor_Center/GUICreateRoleTwo(Clone)/Button/C1Btn");
            Click("ROOT/Anchor_Center/GUICreateRoleTwo(Clone)/Button/OkBtn");
            Until(() => Shows("RoleInfo(Clone)/Dats/RoleName  \"赵云\""), "the main city");
            // The area's cities come in; then the new player's guide is gone through.
            Until(() => Shows("CitysParent/City1/Name"), "the area's cities");
            while (Host.Find("ROOT/Anchor_Center/Guide(Clone)/Black") != null)
                Click("ROOT/Anchor_Center/Guide(Clone)/Black");
        }

        /// <summary>From the main city into the new role's fief, once its buildings are in.</summary>
        public void ToFief()
        {
            ToMainCity();
            Click("ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/RightMenu/GameObject/Field");
            Until(() => Shows("EnterFieldButton(Clone)/Enter"), "the field list");
            Click("ROOT/Anchor_Center/GUIFieldList(Clone)/Field_Parents/EnterFieldButton(Clone)/Enter");
            Until(() => Shows("Field(Clone)/BuildParent/Building2/Info/Name  \"兵营\""), "the fief");
        }

        public void Dispose()
        {
            Server.Stop();
            Directory.Delete(ReplyDir, true);
        }

        private static void CopyDir(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                CopyDir(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameRun>
    {
    }
}
