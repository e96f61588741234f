/*
 * Exercises the fief's building and soldier training through the shared GameRun and
 * GameLogicManager. The fief of field 40001 has a hall, a wood farm and a barracks as Building0 to
 * Building2. Tests upgrade, cancel, speed up, reassign builders, pull down, appoint a hall manager
 * and train soldiers, checking the ext requests each step sends. Bag and barracks states are set
 * by pushing messages through Reply, and the build timer is moved on by shifting
 * GameGlobal.TIME_START_GAME. One test calls CalCulateBuildingTime directly with changed lord
 * stats.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>The fief's buildings and soldier training.</summary>
    [Collection("Game")]
    public class FiefTests
    {
        private const string FIELD = "ROOT/Anchor_Center/Field(Clone)/BuildParent/";
        private const string INFO = "ROOT/Anchor_Center/BuildInfo(Clone)/";
        private const string UPGRADING = INFO + "Dats/Parent/Upgradeing/";
        private const string APPOINT = "ROOT/Anchor_Center/GUIBuildAppointPanel105/";
        private const string YES = "ROOT/Anchor_Center/GUIMessageYesNo(Clone)/All_Button/Yes";
        private readonly GameRun m_cRun;

        public FiefTests(GameRun run)
        {
            m_cRun = run;
        }

        /// <summary>The fief as the field list enters it: its hall, a wood farm and a barracks.</summary>
        private void UpgradeTheWoodFarm()
        {
            // Starts an upgrade of Building1, confirming the builder panel as it stands, and waits
            // for its timer. It then reopens the building so the Upgradeing panel the callers use
            // is on screen.
            m_cRun.Click(FIELD + "Building1");
            m_cRun.Click(INFO + "Dats/Parent/Upgrade_data/Up_Button");
            m_cRun.Click(APPOINT + "All_Button/Yes");
            m_cRun.Until(() => m_cRun.Shows(FIELD + "Building1/Upgrade/Time"), "the upgrade");
            m_cRun.Click(FIELD + "Building1");
        }

        [Fact]
        public void AFarmBuiltOnAnEmptyPlotTakesTheTimeItsHeroesGiveThenReportsItselfDone()
        {
            m_cRun.ToMainCity();
            m_cRun.Click("ROOT/Anchor_Center/AreaMap(Clone)/Drag/CitysParent/City1");
            m_cRun.Until(() => m_cRun.Shows("CityInfo(Clone)/All_Button/Build_Button"), "the city's info");
            m_cRun.Click("ROOT/Anchor_Center/CityInfo(Clone)/All_Button/Build_Button");
            // The new fief is ready when its first plot shows the empty-plot icon and field 40001
            // exists in the role's data.
            m_cRun.Until(() => m_cRun.Shows(FIELD + "Building1/Icon  [jiankongdi]") && Role.ROLE.GetFieldProperty().GetField(40001) != null, "the new fief");

            m_cRun.Click(FIELD + "Building1");
            // Item 30000 is the farm chosen from the build list; it is also the ID passed to
            // CalCulateBuildingTime below.
            m_cRun.Click("ROOT/Anchor_Center/Build(Clone)/Parents/30000");
            // 60 s over 1 + 0.01 × the lord's intelligence of 50.
            m_cRun.AssertShows(APPOINT + "Dats/Time  \"00:00:40\"");
            m_cRun.Click(APPOINT + "All_Button/Yes");
            m_cRun.Until(() => m_cRun.Shows(FIELD + "Building1/Info/Name  \"木场\""), "the farm being built");
            // The build request names plot index 1, item 30000 and the lord's hero 30001 as the
            // only builder.
            Assert.True(m_cRun.Received("ext 107 {\"fieldID\":40001,\"buildingIndex\":1,\"itemID\":30000,\"heroIds\":[30001]}"));
            m_cRun.Click(FIELD + "Building1");
            m_cRun.AssertShows("\"正在建造中...\"");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center");

            // Forty seconds later the client tells the server, which raises the wood output.
            GameGlobal.TIME_START_GAME -= 40 * System.TimeSpan.TicksPerSecond;
            m_cRun.Until(() => m_cRun.Shows("([d1bc9c]460[-])"), "the farm done");
            // The finished building reports with ID 50002, the same building the upgrade tests act
            // on.
            Assert.True(m_cRun.Received("ext 108 {\"fieldID\":40001,\"buildingID\":50002}"));
        }

        [Fact]
        public void AnUpgradeIsCancelledOrSpedUpWithAToken()
        {
            m_cRun.ToFief();
            UpgradeTheWoodFarm();
            Assert.True(m_cRun.Received("ext 109 {\"fieldID\":40001,\"buildingID\":50002,\"heroIds\":[30001]}"));
            m_cRun.Click(UPGRADING + "March_Button");
            m_cRun.Click(YES);
            // Cancelling clears the timer from Building1, so the helper can start a second
            // upgrade.
            m_cRun.Until(() => !m_cRun.Shows(FIELD + "Building1/Upgrade/Time"), "the upgrade cancelled");

            UpgradeTheWoodFarm();
            m_cRun.Click(UPGRADING + "SpeedUp");
            // Speeding up first asks the price of token 70001, after which one needed and one
            // owned is shown.
            m_cRun.Until(() => m_cRun.Received("ext 322 {\"itemID\":70001}"), "the token's price");
            m_cRun.AssertShows("\"需要使用 1个加速令可升至下一级，\\n当前拥有 1 个加速令\"");

            // Without the token in the bag the speed-up is refused.
            string bag = "{\"cmd\": \"162\", \"params\": {\"priPack\": 1, \"maxPack\": 40, \"itemList\": [{\"itemID\": 70001, \"count\": 1, " +
                "\"bagIndex\": 0, \"level\": 0, \"itemSqlID\": 60002}]}}";
            // The same bag message with the token's ID changed to 50057 leaves no token in the
            // bag; the original message puts a single token back.
            m_cRun.Reply("push/bag", "[" + bag.Replace("70001", "50057") + "]");
            m_cRun.Until(() => Role.ROLE.GetItemProperty().GetItemNum(70001) == 0, "the bag without the token");
            m_cRun.Click("ROOT/Anchor_Center/AddSpeed(Clone)/Buttons/Ok");
            m_cRun.AssertShows("\"加速令不足\"");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center");

            m_cRun.Reply("push/bag", "[" + bag + "]");
            m_cRun.Until(() => Role.ROLE.GetItemProperty().GetItemNum(70001) == 1, "the token back");
            m_cRun.Click("ROOT/Anchor_Center/AddSpeed(Clone)/Buttons/Ok");
            m_cRun.Until(() => m_cRun.Shows(FIELD + "Building1/Info/Level  \"2\""), "the farm at level 2");
            Assert.True(m_cRun.Received("ext 125 {\"fieldID\":40001,\"buildingID\":50002}"));
            // After the speed-up the build timer still sends its 108 for the same building.
            m_cRun.Until(() => m_cRun.Received("ext 108 {\"fieldID\":40001,\"buildingID\":50002}"), "the build timer's 108");
        }

        [Fact]
        public void BuildersAndTheHallsManagerAreChangedAndTheBarracksPulledDown()
        {
            m_cRun.ToFief();
            UpgradeTheWoodFarm();
            // The lord moves from the first builder's place to the second.
            m_cRun.Click(UPGRADING + "Hero_Frame_1");
            string builders = "ROOT/Anchor_Center/AppointHeroBuild(Clone)/";
            m_cRun.Click(builders + "Dats/HerosParent/HeroBuildButton(Clone)");
            m_cRun.Click(builders + "Dats/HerosParent/HeroBuildButton(Clone)#2");
            m_cRun.Click("ROOT/Anchor_Center/GUIAppointHero(Clone)/Parent/1000");
            m_cRun.Click(builders + "All_Button/Yes");
            m_cRun.Until(() => m_cRun.Received("ext 124 {\"fieldID\":40001,\"buildingID\":50002,\"heroIds\":[0,30001,0]}"), "the builders changed");

            // A building that stands idle can be pulled down.
            m_cRun.Click(FIELD + "Building2");
            // The barracks, building 50003, is pulled down; its plot then shows the same empty
            // icon as the new fief's plot.
            m_cRun.Click(INFO + "All_Button/GiveUPButton");
            m_cRun.Click(YES);
            m_cRun.Until(() => m_cRun.Shows(FIELD + "Building2/Icon  [jiankongdi]"), "the plot empty");
            Assert.True(m_cRun.Received("ext 111 {\"fieldID\":40001,\"buildingID\":50003}"));

            string hall = INFO + "Dats/Parent/Government(Clone)/";
            m_cRun.Click(FIELD + "Building0");
            m_cRun.Click(hall + "Appoint");
            // The picker of the hall's manager is a second one, beside that of the builders.
            m_cRun.Click("ROOT/Anchor_Center/GUIAppointHero(Clone)#2/Parent/1000");
            m_cRun.Until(() => m_cRun.Shows(hall + "HeroName  \"[ea9774]赵云\""), "the manager appointed");
            // A second Appoint click on a hall with a manager removes the manager and sends 122
            // for the field.
            m_cRun.Click(hall + "Appoint");
            m_cRun.Until(() => m_cRun.Shows(hall + "Appoint/Txt  [WeiRen]"), "the manager removed");
            Assert.True(m_cRun.Received("ext 122 {\"fieldID\":40001}"));
        }

        [Fact]
        public void BuildingTimeShrinksWithTheBuildersIntelligenceAndTheManagersSkill()
        {
            m_cRun.ToMainCity();
            Hero lord = Role.ROLE.GetHeroProperty().GetHero(30001);
            long[] builders = { 30001, 0, 0 };
            // This is the same 40 s the build panel showed for the lord at intelligence 50.
            Assert.Equal(40.0, GameLogicManager.CalCulateBuildingTime(30000, builders, 0), 3);
            // Less intelligence than the threshold of 10 counts as 10.
            lord.Intelligence = 5;
            // Clamped to 10: 60 / (1 + 0.01 × 10) = 54.545...
            Assert.Equal(60 / 1.1, GameLogicManager.CalCulateBuildingTime(30000, builders, 0), 3);
            // A manager's building skill (督造: 90 - 0.2 × intelligence percent) scales the time.
            lord.Intelligence = 50;
            lord.Skills = new[] { 103, 0 };
            // 90 − 0.2 × 50 = 80 %, and 40 × 0.8 = 32 s.
            Assert.Equal(32.0, GameLogicManager.CalCulateBuildingTime(30000, builders, 30001), 3);
        }

        [Fact]
        public void SoldiersAreTrainedUpToWhatTheBarracksAndTheStoresAllow()
        {
            m_cRun.ToFief();
            string barracks = INFO + "Dats/Parent/BarracksInfo/Dats/";
            string train = "ROOT/Anchor_Center/TrainSoldier(Clone)/";
            m_cRun.Click(FIELD + "Building2");
            // The barracks holds up to 500 soldiers, the cap the pushed 243 message fills below.
            m_cRun.Until(() => m_cRun.Shows(barracks + "MaxSoldier  \"500\""), "the barracks");
            m_cRun.Click(barracks + "Infantry");
            // 2000 iron buys 200 footmen at 10 each.
            m_cRun.AssertShows(train + "Dats/SoldierNumLabel  \"200/200\"");
            // Dragging the slider 50 units left halves the count to 100, which costs 1000 iron at
            // 10 each.
            UnityEngine.EngineLoop.RunFrame(() => UICamera.Drag(Host.Find(train + "Dats/SoldierNumSlider"), new UnityEngine.Vector2(-50, 0)));
            m_cRun.AssertShows(train + "Dats/ConsumIron  \"1000\"");
            m_cRun.Click(train + "Yes_Button");
            m_cRun.Until(() => m_cRun.Shows(barracks + "InfantryNum  \"100\""), "the footmen trained");
            Assert.True(m_cRun.Received("ext 112 {\"fieldID\":40001,\"num\":100,\"tableID\":8}"));

            // A full barracks trains no more.
            m_cRun.Reply("push/full", "[{\"cmd\": \"243\", \"params\": {\"soldierCapacity\": 500, \"soldierNum\": 500}}]");
            m_cRun.Until(() => m_cRun.Shows(barracks + "Soldier  \"500\""), "the full barracks");
            m_cRun.Click(barracks + "Archer");
            // The refusal text comes from the error table, so the check follows whatever that
            // table holds.
            m_cRun.AssertShows("GUIMessageYes(Clone)/Dats/Message  \"" +
                Game.Base.Singleton<ErrorMessageTableManager>.GetInstance().GetErrorMessage(ERROR_DEFINE.BUILD_CONDITION_LEVEL_NOT_ENOUGH).MessageText + "\"");
        }
    }
}
