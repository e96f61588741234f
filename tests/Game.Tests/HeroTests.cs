/*
 * Drives the hero screens through the shared GameRun fixture. Each UI test first builds a new role
 * with ToMainCity or ToFief, then clicks object paths and waits on one of three things: the screen
 * dump, a line the server received, or the Role's state. Server pushes are written with Reply as
 * files under "push/", and the test then waits until the role reflects them. The constants are
 * path prefixes that the tests extend. The last test calls CalcSearchHeroProbability directly,
 * with no screen at all.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>Heroes: the roster, growth items, training and the search.</summary>
    [Collection("Game")]
    public class HeroTests
    {
        private const string MENU = "ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/BottomMenu/GameObject/";
        private const string HEROES = "ROOT/Anchor_Center/HeroInfoAndTrain(Clone)/";
        private const string INFO = HEROES + "Dats/TagParent/TagHeroInfo(Clone)/";
        private const string GROW = HEROES + "Dats/TagParent/TagHeroTrain(Clone)/Dats/";
        private const string SEARCH = "ROOT/Anchor_Center/GUISearchHero(Clone)/";
        private const string TRAIN = "ROOT/Anchor_Center/HeroTrain(Clone)/";
        /// <summary>
        /// The string ends with an opening quote, so callers append the message text and a closing
        /// quote. This gives the dump's form: a path, two spaces, then the quoted text.
        /// </summary>
        private const string MESSAGE = "GUIMessageYes(Clone)/Dats/Message  \"";
        private readonly GameRun m_cRun;

        public HeroTests(GameRun run)
        {
            m_cRun = run;
        }

        /// <summary>A hero the server pushes, as the hire and recruit replies do.</summary>
        private void PushHero(long id, int table, string name, int level)
        {
            // The reply is a JSON array holding one command 180. Its params carry the given id,
            // table id, name and level; every other stat is fixed.
            m_cRun.Reply("push/hero" + id, "[{\"cmd\": \"180\", \"params\": {\"heroSqlID\": " + id + ", \"name\": \"" + name + "\", \"heroID\": " + table +
                ", \"experience\": 0, \"intelligence\": 35, \"srcSTR\": 35, \"srcINT\": 35, \"strength\": 35, \"command\": 130, \"level\": " + level +
                ", \"skill\": [101, 0], \"geniusAttrList\": [0, 5, 5, 10], \"reborned\": 0}}]");
            // Waiting until the role holds the hero by id keeps later clicks from running before
            // the push has been handled.
            m_cRun.Until(() => Role.ROLE.GetHeroProperty().GetHero(id) != null, "the hero " + name);
        }

        /// <summary>The roster's button of the hero of that name.</summary>
        private static string HeroButton(string name)
        {
            // The dump is read once, with no waiting, so the roster must already be drawn. A
            // matching line is a roster button whose text ends with the quoted name, and the path
            // is cut just before "/Name  ".
            foreach (string line in Host.Screen().Split('\n'))
            {
                if (line.Contains("/HeroListButton(Clone)") && line.EndsWith(name + "\""))
                    return line.Substring(0, line.IndexOf("/Name  "));
            }
            // This text is returned as a path that matches nothing. A Click on it times out with
            // "no active object" followed by this text.
            return "no button of " + name;
        }

        private void OpenHeroes()
        {
            m_cRun.Click(MENU + "Hero");
            // HeroNum appears once the roster is drawn, which HeroButton relies on when it reads
            // the screen.
            m_cRun.Until(() => m_cRun.Shows(HEROES + "Dats/HeroNum"), "the heroes");
        }

        [Fact]
        public void AHiredHeroJoinsTheRosterAndIsDismissedButTheLordIsNot()
        {
            m_cRun.ToMainCity();
            m_cRun.Click(MENU + "HeroSearch");
            // Slot 1 of the search list is filled from the server's reply. The name carries its
            // colour tag.
            m_cRun.Until(() => m_cRun.Shows(SEARCH + "Parent/1/Dats/Name  \"[bddc95]孙膑\""), "the heroes found");
            m_cRun.Click(SEARCH + "Parent/1/All_Button/Hire");
            // The hire is checked by the request it sends: command 241 with table id 1201.
            m_cRun.Until(() => m_cRun.Received("ext 241 {\"tableID\":1201}"), "the hire");
            m_cRun.Click(SEARCH + "All_Button/Close");

            OpenHeroes();
            // After the hire the count reads 3/3. Dismissing one hero drops it to 2/3.
            m_cRun.AssertShows(HEROES + "Dats/HeroNum  \"3/3\"");
            // The lord's dismiss button is greyed out.
            Assert.False(m_cRun.Shows(INFO + "Dismiss  *"));
            // The hired hero must be selected before Dismiss, or the dismiss would act on the
            // lord.
            m_cRun.Click(HeroButton("孙膑"));
            m_cRun.Click(INFO + "Dismiss");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYesNo(Clone)/All_Button/Yes");
            m_cRun.Until(() => m_cRun.Shows(HEROES + "Dats/HeroNum  \"2/3\""), "the hero dismissed");
            // Command 243 names the hero by 30002, the id the hired 孙膑 has in these replies.
            Assert.True(m_cRun.Received("ext 243 {\"heroID\":30002}"));
        }

        [Fact]
        public void ALegendAtLevelThirtyIsRebornWithItsItemAndTheFiefShowsTheLevelUp()
        {
            // ToFief is used because the level-up message checked at the end is expected with the
            // fief open.
            m_cRun.ToFief();
            // 白起 is pushed at level 30 with id 30004.
            PushHero(30004, 1010, "白起", 30);

            OpenHeroes();
            m_cRun.Click(HeroButton("白起"));
            m_cRun.Click(INFO + "ZhuanSheng");
            // With no 转生丹 in the bag, the rebirth stops at this message instead of sending a
            // request.
            m_cRun.AssertShows(MESSAGE + "需要道具 转生丹 不足\"");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center");

            // Command 162 fills the bag with exactly one item 56001.
            m_cRun.Reply("push/bag", "[{\"cmd\": \"162\", \"params\": {\"priPack\": 1, \"maxPack\": 40, \"itemList\": [" +
                "{\"itemID\": 56001, \"count\": 1, \"bagIndex\": 0, \"level\": 0, \"itemSqlID\": 60009}]}}]");
            // The test waits for the item count, so the second attempt sees the item.
            m_cRun.Until(() => Role.ROLE.GetItemProperty().GetItemNum(56001) == 1, "the item");
            m_cRun.Click(INFO + "ZhuanSheng");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYesNo(Clone)/All_Button/Yes");
            // The reborn name gains the 神· prefix.
            m_cRun.Until(() => m_cRun.Shows(INFO + "Dats/HeroName  \"[ea9774]神·白起\""), "the hero reborn");
            Assert.True(m_cRun.Received("ext 257 {\"heroID\":30004}"));
            // The level goes from 30 to 31.
            m_cRun.AssertShows(INFO + "Dats/Level  \"31\"");
            m_cRun.AssertShows("GUIHeroLevelUpMessage(Clone)");
        }

        [Fact]
        public void AGrowthItemRaisesTheLordsStrengthButNotAnOrdinaryHeros()
        {
            m_cRun.ToMainCity();
            PushHero(30002, 1201, "孙膑", 1);
            OpenHeroes();
            m_cRun.Click(HEROES + "Tags/Train");
            // The lord is selected when the Train tab opens, so the first Add applies to hero
            // 30001.
            m_cRun.Click(GROW + "Strength/Add");
            m_cRun.Until(() => m_cRun.Shows(GROW + "Strength/Num  \"51/200\""), "the strength raised");
            // The request names item 0, the lord's id 30001 and type 32.
            Assert.True(m_cRun.Received("ext 256 {\"itemID\":0,\"heroID\":30001,\"type\":32}"));

            // Selecting the ordinary hero and pressing Add gives a refusal message.
            m_cRun.Click(HeroButton("孙膑"));
            m_cRun.Click(GROW + "Strength/Add");
            m_cRun.AssertShows(MESSAGE + "不能增加普通英雄的属性\"");
        }

        [Fact]
        public void TheLordTrainsForGoldAndStopsButNotWithoutTheGold()
        {
            m_cRun.ToMainCity();
            OpenHeroes();
            m_cRun.Click(INFO + "Train");
            m_cRun.Until(() => m_cRun.Shows(TRAIN + "Dats/HeroName  \"赵云\""), "the training");
            m_cRun.Click(TRAIN + "Buttons/TrainProBtn");
            // Display/HeroNum goes from 0 to 1 when training begins and back to 0 when it stops.
            m_cRun.Until(() => m_cRun.Shows(TRAIN + "Display/HeroNum  \"1\""), "the training begun");
            Assert.True(m_cRun.Received("ext 251 {\"heroID\":30001}"));
            m_cRun.Click(TRAIN + "Buttons/TrainProStopBtn");
            m_cRun.Until(() => m_cRun.Shows(TRAIN + "Display/HeroNum  \"0\""), "the training stopped");

            // Command 103 sets gold to 5, and the test waits for that before retrying.
            m_cRun.Reply("push/gold", "[{\"cmd\": \"103\", \"params\": {\"woodNum\": 0, \"ironNum\": 0, \"foodNum\": 0, \"moneyNum\": 0, \"gold\": 5, " +
                "\"buildingValue\": 0, \"fieldNum\": 0, \"level\": 1, \"buffList\": [], \"buffTime\": []}}]");
            m_cRun.Until(() => Role.ROLE.GetBaseProperty().Gold == 5, "the gold spent");
            m_cRun.Click(TRAIN + "Buttons/TrainProBtn");
            // The expected text is read from error table entry 1107, so the check follows the
            // table's wording.
            m_cRun.AssertShows("GUIMessageYesNo(Clone)/Dats/Message  \"" + Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(1107).MessageText + "\"");
        }

        [Fact]
        public void TheSearchNeedsAnAppointedHeroShowsItsOddsAndRecruitsForGold()
        {
            m_cRun.ToMainCity();
            m_cRun.Click(MENU + "HeroSearch");
            // A new role starts with three searches.
            m_cRun.Until(() => m_cRun.Shows(SEARCH + "Dats/SearchNum  \"剩余搜索3次\""), "the search");
            m_cRun.Click(SEARCH + "All_Button/Normal");
            m_cRun.AssertShows(MESSAGE + "请先选择寻访的英雄\"");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center");

            m_cRun.Click(SEARCH + "All_Button/Appoint");
            m_cRun.Click("ROOT/Anchor_Center/GUIAppointHero(Clone)/Parent/1000");
            // 83% equals the first value CalcSearchHeroProbability(50, 0) gives in the last test.
            m_cRun.Until(() => m_cRun.Shows(SEARCH + "Dats/HeroInfo/WriteHero  \"83%\""), "the odds");
            m_cRun.Click(SEARCH + "All_Button/Normal");
            m_cRun.Until(() => m_cRun.Shows(SEARCH + "Dats/SearchNum  \"剩余搜索2次\""), "the search done");
            // Command 240 names the appointed hero 30001 with search 0.
            Assert.True(m_cRun.Received("ext 240 {\"appointHeroID\":30001,\"search\":0}"));

            // With no searches left, the search order in the bag is used.
            m_cRun.Reply("push/search", "[{\"cmd\": \"181\", \"params\": {\"tableIDs\": [1201, 1010, 1203], \"leftTime\": 600000, \"hireNum\": 0}}]");
            // Command 181 sets HireNum to 0 and lists table ids 1201, 1010 and 1203.
            m_cRun.Until(() => Role.ROLE.GetHeroProperty().HireNum == 0, "no searches left");
            m_cRun.Click(SEARCH + "All_Button/Normal");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYesNo(Clone)/All_Button/Yes");
            // Only the start of the params is matched, because more fields follow the id.
            m_cRun.Until(() => m_cRun.Received("ext 165 {\"id\":60001"), "the search order used");

            m_cRun.Click(SEARCH + "Parent/0/All_Button/GiveGold");
            // Gold 70 is what remains after 30 gold is spent, and 30004 is the recruited 白起.
            m_cRun.Until(() => Role.ROLE.GetHeroProperty().GetHero(30004) != null && Role.ROLE.GetBaseProperty().Gold == 70, "白起 recruited for 30 gold");
        }

        [Fact]
        public void SearchOddsFallWithTheSearchersIntelligenceAndThePurpleHeroesHeld()
        {
            // The three values are percentages, with index 0 for green and index 2 for purple.
            // Raising intelligence from 50 to 200 leaves index 1 at 21.
            Assert.Equal(new[] { 83, 21, 0 }, GameLogicManager.CalcSearchHeroProbability(50, 0));
            // A wiser searcher finds fewer green heroes and some purple ones.
            Assert.Equal(new[] { 55, 21, 22 }, GameLogicManager.CalcSearchHeroProbability(200, 0));
            // Each purple hero held takes the configured share off the purple chance.
            Assert.Equal(0, GameLogicManager.CalcSearchHeroProbability(200, 1)[2]);
        }
    }
}
