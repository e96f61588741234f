/*
 * Exercises the ranking arena and the level and combat leaderboards in the shared game run. Each
 * test starts from the main city and checks on-screen labels and sprites. The arena test also
 * checks the match request that goes out and the state of the reward button.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>The ranking arena and the level and combat-power leaderboards.</summary>
    [Collection("Game")]
    public class RankingTests
    {
        private const string ARENA = "ROOT/Anchor_Center/Ranking(Clone)/";
        /// <summary>
        /// MATCH is built on ARENA, so both point into the same Ranking panel.
        /// </summary>
        private const string MATCH = ARENA + "Parent/MatchContain(Clone)/";
        private const string BOARD = "ROOT/Anchor_Center/GUIMainRanking(Clone)/";
        private readonly GameRun m_cRun;

        public RankingTests(GameRun run)
        {
            m_cRun = run;
        }

        [Fact]
        public void ARivalAboveIsBeatenTheRewardTakenOnceAndTheTopShown()
        {
            m_cRun.ToMainCity();
            m_cRun.Click("ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/RightMenu/GameObject/Ranking");
            // The lord's own row is MatchRole(Clone)#3. The row clicked below is the bare
            // MatchRole(Clone) entry, whose match request names roleID 20005.
            m_cRun.Until(() => m_cRun.Shows(MATCH + "Parent/MatchRole(Clone)#3/Name  \"赵云\""), "the rivals");
            // The doubled backslash leaves a literal backslash-n in the expected reward text.
            m_cRun.AssertShows(MATCH + "Dats/Rewards  \"强化石 × 2\\n\"");
            // The lord's own row offers no match.
            Assert.False(m_cRun.Shows(MATCH + "Parent/MatchRole(Clone)#3/Match"));
            m_cRun.Click(MATCH + "Parent/MatchRole(Clone)/Match");
            m_cRun.Until(() => m_cRun.Shows("Dats/PlayerArmys/Player0"), "the armies");
            string deploy = m_cRun.OnScreen("ROOT/Anchor_Center/ArmyDeploy(Clone)") + "/";
            m_cRun.Click(deploy + "Dats/PlayerArmys/Player0");
            m_cRun.Click(deploy + "All_Button/Fight");
            string result = "ROOT/Anchor_Center/BattleResult5v5(Clone)/";
            m_cRun.Until(() => m_cRun.Shows(result + "Dats/Result  [ShengLi]"), "the match's result", 60);
            Assert.True(m_cRun.Received("ext 452 {\"roleID\":20005,\"listArmy\":[90001,0,0,0,0]}"));
            m_cRun.AssertShows(result + "Dats/PlayerArmy0/Lost  \"38\"");
            m_cRun.Click(result + "Ok");
            // The Reward button's back sprite is checked twice: green before the click and
            // Green_ct_Button_grey after it. The grey sprite is what shows that the reward was
            // taken only once.
            m_cRun.Until(() => m_cRun.Shows(MATCH + "Buttons/Reward/Back  [Green_ct_Button]"), "the arena again");
            m_cRun.Click(MATCH + "Buttons/Reward");
            m_cRun.Until(() => m_cRun.Shows(MATCH + "Buttons/Reward/Back  [Green_ct_Button_grey]"), "the reward taken");

            m_cRun.Click(ARENA + "Buttons/Tag/MainRanking");
            m_cRun.Until(() => m_cRun.Shows("RankingRole(Clone)#2/Name  \"廉颇\""), "the top of the arena");
        }

        [Fact]
        public void TheLeaderboardsShowTheTopAndTheLordsPlace()
        {
            m_cRun.ToMainCity();
            m_cRun.Click("ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/BottomMenu/GameObject/Function");
            m_cRun.Click("ROOT/Anchor_Center/GUIFunction(Clone)/Buttons/LevelRank");
            // The lord is placed 3rd on the level board but 2nd on the combat board. Each wait
            // keys on its own number, which proves the tab switch reloaded the board.
            m_cRun.Until(() => m_cRun.Shows(BOARD + "Display/MineRank  \"我的当前排名: 3\""), "the level board");
            m_cRun.AssertShows(BOARD + "Parent/GUIMainRankingRole(Clone)#2/Country  \"燕国\"");
            m_cRun.Click(BOARD + "Buttons/Tag/Battle");
            m_cRun.Until(() => m_cRun.Shows(BOARD + "Display/MineRank  \"我的当前排名: 2\""), "the combat board");
            // The combat board shows the title that the war value has earned.
            m_cRun.AssertShows(BOARD + "Parent/GUIMainRankingRole(Clone)/Level  \"百夫长\"");
            m_cRun.AssertShows(BOARD + "Display/Shengwang  \"战功\"");
        }
    }
}
