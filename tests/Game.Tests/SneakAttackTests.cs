/*
 * Covers raids on lords of other countries and revenge on a raider, all from the main city through
 * Open. A raid or a revenge fight is started from the deploy screen with the guard army already in
 * place. The tests check the request each step sends and the result screen. One test edits the 420
 * reply to leave no raids and restores it in finally, because the game run is shared with the
 * later tests.
 */
using System.IO;
using Xunit;

namespace Game.Tests
{
    /// <summary>Raids on other countries' lords, and revenge on the raiders.</summary>
    [Collection("Game")]
    public class SneakAttackTests
    {
        private const string MAIN = "ROOT/Anchor_Center/GUISneakAttackMain(Clone)/";
        private const string ATTACK = MAIN + "Parent/GUISneakAttack(Clone)/";
        private const string REVENGE = MAIN + "Parent/GUIRevenge(Clone)/RoleParent/RevengeRole(Clone)";
        private const string OK = "ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center";
        private readonly GameRun m_cRun;

        public SneakAttackTests(GameRun run)
        {
            m_cRun = run;
        }

        /// <summary>
        /// This is the common start for every test here, and it returns only once Country2's city
        /// count has loaded.
        /// </summary>
        private void Open()
        {
            m_cRun.ToMainCity();
            m_cRun.Click("ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/BottomMenu/GameObject/SneakAttack");
            m_cRun.Until(() => m_cRun.Shows(ATTACK + "Countrys/Country2/CityNum  \"1座城池\""), "the countries");
        }

        [Fact]
        public void ALordOfAnotherCountryIsRaidedWithTheGuardAndTheSpoilsShown()
        {
            Open();
            m_cRun.AssertShows(ATTACK + "Countrys/Country1/CityNum  \"本国\"");
            m_cRun.Click(ATTACK + "Countrys/Country1");
            // The own country, labelled 本国, is refused with a message that must be dismissed
            // before another country is picked.
            m_cRun.AssertShows("\"不能选择自己的国家偷袭.\"");
            m_cRun.Click(OK);
            m_cRun.Click(ATTACK + "Countrys/Country2");
            m_cRun.Until(() => m_cRun.Shows(ATTACK + "Parent/FieldButton(Clone)#2/Name  \"剧辛\""), "the lords of 燕");

            m_cRun.Click(ATTACK + "Parent/FieldButton(Clone)");
            m_cRun.Until(() => m_cRun.Shows("ArmyDeployUnLock(Clone)/PlayerArmyObj/Name  \"[ea9774]赵云\""), "the guard");
            m_cRun.AssertShows("ArmyDeployLock(Clone)/Msg  \"声望等级11解锁\"");
            // Fight is pressed without picking an army, and request 428 still carries army 90001.
            m_cRun.Click(m_cRun.OnScreen("ROOT/Anchor_Center/ArmyDeploy(Clone)") + "/All_Button/Fight");
            string result = "ROOT/Anchor_Center/BattleResult5v5(Clone)/";
            m_cRun.Until(() => m_cRun.Shows(result + "Dats/Result  [ShengLi]"), "the raid's result", 60);
            Assert.True(m_cRun.Received("ext 428 {\"listArmy\":[90001,0,0,0,0]}"));
            // Both 428 and 421 are checked after the win, and 421 names the raided lord 20011.
            Assert.True(m_cRun.Received("ext 421 {\"targetRoleID\":20011}"));
            m_cRun.AssertShows(result + "Dats/EnemyArmy0/Lost  \"100\"");
            m_cRun.Click(result + "Ok");
            m_cRun.AssertShows("Reward(Clone)/HeroParent/RewardHeroExp(Clone)/Exp  \"20\"");
            m_cRun.AssertShows("Reward(Clone)/Honour  \"声望奖励:10\"");
        }

        [Fact]
        public void WithNoRaidsLeftAndNoTokenTheRaidIsRefused()
        {
            string lords = File.ReadAllText(Path.Combine(m_cRun.ReplyDir, "420.json"));
            // Only leftCount is changed, from 3 to 0, and the rest of the recorded reply stays the
            // same.
            m_cRun.Reply("420", lords.Replace("\"leftCount\": 3", "\"leftCount\": 0"));
            try
            {
                Open();
                m_cRun.Click(ATTACK + "Countrys/Country2");
                m_cRun.Until(() => m_cRun.Shows(MAIN + "Dats/Num  \"今日偷袭剩余次数: 0\""), "no raids left");
                m_cRun.Click(ATTACK + "Parent/FieldButton(Clone)");
                m_cRun.AssertShows("\"偷袭次数已用完\"");
                Assert.False(m_cRun.Shows("ArmyDeploy(Clone)"));
            }
            finally
            {
                // The original reply is put back even if an assertion fails, so later tests in the
                // collection still see three raids left.
                m_cRun.Reply("420", lords);
            }
        }

        [Fact]
        public void TheRaiderIsWatchedAgainAndPaidBack()
        {
            Open();
            m_cRun.Click(MAIN + "Buttons/Tags/Revange");
            m_cRun.Until(() => m_cRun.Shows(REVENGE + "/Dats/Txt  \"被乐间(等级3)于12月10日 00:00偷袭\""), "the raiders");

            // Look replays the recorded raid through request 423 with pvpInfoID 96001. The result
            // sprite is ShiBai here rather than ShengLi.
            m_cRun.Click(REVENGE + "/Look");
            string result = "ROOT/Anchor_Center/BattleResult5v5(Clone)/";
            m_cRun.Until(() => m_cRun.Shows(result + "Dats/Result  [ShiBai]"), "the raid watched again", 60);
            Assert.True(m_cRun.Received("ext 423 {\"pvpInfoID\":96001}"));
            m_cRun.Click(result + "Ok");

            m_cRun.Until(() => m_cRun.Shows(REVENGE + "/Look"), "the raiders again");
            // Clicking the row itself, not its Look button, starts the revenge against the same
            // roleID 20011.
            m_cRun.Click(REVENGE);
            m_cRun.Until(() => m_cRun.Shows("ArmyDeployUnLock(Clone)/PlayerArmyObj/Name  \"[ea9774]赵云\""), "the guard");
            m_cRun.Click(m_cRun.OnScreen("ROOT/Anchor_Center/ArmyDeploy(Clone)") + "/All_Button/Fight");
            // The revenge result has its own panel path, without "(Clone)".
            string revenge = "ROOT/Anchor_Center/GUIRevengeBattleResult/";
            m_cRun.Until(() => m_cRun.Shows(revenge + "Dats/Result  [ShengLi]"), "the revenge's result", 60);
            Assert.True(m_cRun.Received("ext 422 {\"targetRoleID\":20011}"));
            m_cRun.AssertShows(revenge + "Dats/EnemyArmy0/Name  \"乐间\"");
        }
    }
}
