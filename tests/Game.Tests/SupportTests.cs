using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The bug report and the sound setting (jobs 61 and 62).</summary>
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
    }
}
