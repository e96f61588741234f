using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The help, the bug report and the sound setting (jobs 60-62).</summary>
    [Collection("Game")]
    public class SupportTests
    {
        private const string FUNCTION = "ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/BottomMenu/GameObject/Function";
        private const string MESSAGE = "ROOT/Anchor_Center/GUIMessageYes(Clone)/";
        private readonly GameRun m_cRun;

        public SupportTests(GameRun run)
        {
            m_cRun = run;
        }

        [Fact]
        public void AnEmptyBugReportIsRefusedAndAWrittenOneSent()
        {
            m_cRun.ToMainCity();
            m_cRun.Click(FUNCTION);
            m_cRun.Click("ROOT/Anchor_Center/GUIFunction(Clone)/Buttons/Bug");
            string bug = "ROOT/Anchor_Center/Bug(Clone)/";
            m_cRun.Click(bug + "All_Button/Send_Center");
            m_cRun.AssertShows(MESSAGE + "Dats/Message  \"Bug描述不能为空\"");
            m_cRun.Click(MESSAGE + "All_Button/Yes_Center");
            m_cRun.Type(bug + "Dats/Input", "打完怪后地图没有刷新");
            m_cRun.Click(bug + "All_Button/Send_Center");
            m_cRun.AssertShows(MESSAGE + "Dats/Message  \"谢谢您对我们游戏的支持!!\"");
            m_cRun.Until(() => m_cRun.Received("ext 490 {\"bug\":\"打完怪后地图没有刷新\"}"), "the report sent");
        }

        [Fact]
        public void SoundTurnedOffIsKeptForTheLoginAndTurnedOnThere()
        {
            m_cRun.ToMainCity();
            m_cRun.Click(FUNCTION);
            m_cRun.Click("ROOT/Anchor_Center/GUIFunction(Clone)/Buttons/Sound");
            string sound = "ROOT/Anchor_Center/GUISound(Clone)/Dats/";
            m_cRun.AssertShows(sound + "Open  (x)");
            m_cRun.Click(sound + "Close");
            m_cRun.AssertShows(sound + "Open  ( )");
            Assert.False(Game.Base.Singleton<GameManager>.GetInstance().GetSoundManager().BEnable);
            Assert.Equal(0, PlayerPrefs.GetInt("SoundOpen"));

            // The login screen's box is the mute box.
            m_cRun.ToLogin();
            m_cRun.Click("ROOT/Anchor_Center/StartNewGame(Clone)");
            string box = "ROOT/Anchor_Center/LoginPanel(Clone)/All_Button/Sound";
            m_cRun.Until(() => m_cRun.Shows(box + "  (x)"), "the login muted");
            m_cRun.Click(box);
            m_cRun.AssertShows(box + "  ( )");
            Assert.True(Game.Base.Singleton<GameManager>.GetInstance().GetSoundManager().BEnable);
            Assert.Equal(1, PlayerPrefs.GetInt("SoundOpen"));
        }
        [Fact]
        public void TheGlobalHelpLeadsToTheAbyssWhoseDailyEntryIsExplainedOnceUsed()
        {
            string stages = File.ReadAllText(Path.Combine(m_cRun.ReplyDir, "750.json"));
            m_cRun.Reply("750", stages.Replace("\"count\": 0", "\"count\": 3"));
            try
            {
                m_cRun.ToMainCity();
                m_cRun.Click("ROOT/Anchor_TopLeft/RoleInfo(Clone)/HelpInfo");
                string row = "ROOT/Anchor_Center/Help_Global(Clone)/Dats/Help_GlobalChild(Clone)#2";
                m_cRun.AssertShows(row + "/Name  \"深渊\"");
                m_cRun.Click(row + "/Enter");
                string list = "ROOT/Anchor_Center/AbyssSceneList(Clone)/";
                m_cRun.Until(() => m_cRun.Shows(list + "Num  \"今日剩余0次\""), "the abyss");
                m_cRun.Click(list + "Buttons/Info");
                m_cRun.Click("ROOT/Anchor_Center/Help_Abyss(Clone)/All_Button/Close");
                Assert.False(m_cRun.Shows("Help_Abyss(Clone)"));
                m_cRun.Click(list + "SceneList/Scene01");
                m_cRun.AssertShows("AbyssHelp(Clone)/Dats/Text  \"深渊每天可以进入一次。\"");
                Assert.False(m_cRun.Received("ext 751"));
            }
            finally
            {
                m_cRun.Reply("750", stages);
            }
        }
    }
}
