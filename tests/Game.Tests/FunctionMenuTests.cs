using Xunit;

namespace Game.Tests
{
    /// <summary>The main menu's Function button and the screens its menu opens.</summary>
    [Collection("Game")]
    public class FunctionMenuTests
    {
        private const string FUNCTION = "ROOT/Anchor_Center/GUIFunction(Clone)";
        private readonly GameRun m_cRun;

        public FunctionMenuTests(GameRun run)
        {
            m_cRun = run;
        }

        [Fact]
        public void FunctionButtonShowsTheMenuWhoseButtonsOpenTheirScreens()
        {
            m_cRun.ToMainCity();
            m_cRun.Click("ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/BottomMenu/GameObject/Function");
            m_cRun.AssertShows(FUNCTION + "/Buttons/Sound");

            m_cRun.Click(FUNCTION + "/Buttons/Sound");
            Assert.False(m_cRun.Shows(FUNCTION));
            m_cRun.AssertShows("ROOT/Anchor_Center/GUISound(Clone)");

            // A button whose screen comes with the server's answer asks for it.
            m_cRun.Click("ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/BottomMenu/GameObject/Function");
            m_cRun.Click(FUNCTION + "/Buttons/DaySign");
            m_cRun.Until(() => m_cRun.Received("ext 680"), "the sign-in request");
        }
    }
}
