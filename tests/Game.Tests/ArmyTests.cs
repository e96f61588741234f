/*
 * Drives the army screens through the shared GameRun fixture of the "Game" collection. Each test
 * clicks scene objects by path and uses Until to wait for a label to show or for the server to
 * have received a given request, then asserts on what was sent. The tests cover raising an army
 * and marching it, speeding up, recalling, resizing, resupplying and dismissing one, and the fight
 * power formula. ToMainCity comes first in each test, and OpenArmies waits for the list to fill
 * before anything in it is clicked.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>Armies: the list, creation, marching and the army's own orders.</summary>
    [Collection("Game")]
    public class ArmyTests
    {
        /// <summary>
        /// LIST is the root of the army list panel; ARMIES builds on it for the rows and buttons of
        /// the armies.
        /// </summary>
        private const string LIST = "ROOT/Anchor_Center/RoleArmysInfo(Clone)/";
        private const string ARMIES = LIST + "ArmysButtonParent/";
        private const string DETAIL = "ROOT/Anchor_Center/ArmyDetail(Clone)/";
        private const string YES = "ROOT/Anchor_Center/GUIMessageYesNo(Clone)/All_Button/Yes";
        private readonly GameRun m_cRun;

        public ArmyTests(GameRun run)
        {
            m_cRun = run;
        }

        /// <summary>
        /// The second army's state label is what the wait watches, so a click made after this finds
        /// the rows already built. The second argument to Until names what is being waited for.
        /// </summary>
        private void OpenArmies()
        {
            m_cRun.Click("ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/RightMenu/GameObject/Army");
            m_cRun.Until(() => m_cRun.Shows(ARMIES + "ArmyInfo(Clone)#2/Dats/StateInfo  \"行军中\""), "the armies");
        }

        [Fact]
        public void AnArmyIsRaisedInTheFiefsCityAndMarchesUntilItsTimeRunsOut()
        {
            m_cRun.ToMainCity();
            OpenArmies();
            m_cRun.Click(LIST + "CityButtonParent/1");
            m_cRun.Click(ARMIES + "AddArmy_Button");
            string lord = "ROOT/Anchor_Center/GUICreateArmy(Clone)/ArmysButtonParent/CreateArmyContain_1000/";
            // No soldier type chosen yet: nothing to create.
            m_cRun.AssertShows(lord + "Create/Back  [Green_ct_Button_grey]");
            m_cRun.Click(lord + "Infantry");
            m_cRun.Click(lord + "Create");
            // As many footmen as the lord commands.
            m_cRun.AssertShows("GUIChangeArmyNum(Clone)/Dats/CurSoldierNum  \"300/300\"");
            m_cRun.Click("ROOT/Anchor_Center/GUIChangeArmyNum(Clone)/Buttons/Ok");
            // The request carries field 40001, hero 30001, soldier type 8 and the 300 soldiers
            // shown in the dialog.
            m_cRun.Until(() => m_cRun.Received("ext 280 {\"fieldID\":40001,\"heroID\":30001,\"soldierType\":8,\"soldierNum\":300}"), "the army raised");
            m_cRun.Click(LIST + "CloseButton");

            m_cRun.Click("ROOT/Anchor_Center/AreaMap(Clone)/Drag/CitysParent/City9");
            m_cRun.Until(() => m_cRun.Shows("CityInfo(Clone)/Dats/CityName  \"武安\""), "the city");
            m_cRun.Click("ROOT/Anchor_Center/CityInfo(Clone)/All_Button/March_Button");
            // March from the city info panel reopens the army list so an army can be picked, and
            // the first row shows the camped state.
            m_cRun.Until(() => m_cRun.Shows(ARMIES + "ArmyInfo(Clone)/Dats/StateInfo  \"驻扎中\""), "the armies to march");
            m_cRun.Click(ARMIES + "ArmyInfo(Clone)");
            // The confirm text gives a march time of 00:01:00.
            m_cRun.Until(() => m_cRun.Shows("\"行军到[ 武安 ]需要消耗 00:01:00 时间, 是否行军? \""), "the march time");
            m_cRun.Click(YES);
            m_cRun.Until(() => m_cRun.Shows(ARMIES + "ArmyInfo(Clone)/Dats/StateInfo  \"行军中\""), "the march");
            // The march request names army 90001 and city 9, the City9 object clicked above.
            Assert.True(m_cRun.Received("ext 282 {\"armyID\":90001,\"targetCityID\":9}"));

            // A minute later the army is asked for again, and the server has it camped.
            GameGlobal.TIME_START_GAME -= 61 * System.TimeSpan.TicksPerSecond;
            // Pulling the game start time back by 61 seconds puts the clock past the one-minute
            // march without waiting, so the next refresh shows the army camped.
            m_cRun.Until(() => m_cRun.Shows(ARMIES + "ArmyInfo(Clone)/Dats/StateInfo  \"驻扎中\""), "the march over");
            // The army's request must have been sent exactly twice; one more or one fewer fails
            // the test.
            Assert.Equal(2, System.Array.FindAll(m_cRun.Server.Received, r => r.Contains("ext 286 {\"armyID\":90001}")).Length);
        }

        [Fact]
        public void AMarchingArmyIsSpedUpOrCalledBackAndACampedOneResizedResuppliedOrDismissed()
        {
            m_cRun.ToMainCity();
            OpenArmies();
            m_cRun.Click(ARMIES + "ArmyInfo(Clone)#2");
            // The second army is the marching one. Its speed-up count reads 10 here and 0 after
            // the speed-up.
            m_cRun.Until(() => m_cRun.Shows(DETAIL + "Buttons/SpeedUp/Num  \"10\""), "the marching army");
            // A marching army can't be dismissed.
            Assert.False(m_cRun.Shows(DETAIL + "Buttons/Dismiss"));
            m_cRun.Click(DETAIL + "Buttons/SpeedUp");
            m_cRun.Until(() => m_cRun.Shows(DETAIL + "Buttons/SpeedUp/Num  \"0\""), "the march sped up");
            m_cRun.Click(DETAIL + "Buttons/FallBack");
            m_cRun.Click(YES);
            m_cRun.Until(() => !m_cRun.Shows(DETAIL + "Buttons/FallBack"), "the army falling back");
            Assert.True(m_cRun.Received("ext 283 {\"armyID\":90002}"));
            // The ext 284 requests are counted before Close, so the wait below can see that a new
            // one was sent rather than one from earlier.
            int lists = System.Array.FindAll(m_cRun.Server.Received, r => r.Contains("ext 284")).Length;
            m_cRun.Click(DETAIL + "Buttons/Close");
            m_cRun.Until(() => System.Array.FindAll(m_cRun.Server.Received, r => r.Contains("ext 284")).Length > lists
                && m_cRun.Shows(LIST + "CityButtonParent/1/Txt"), "the armies again");

            m_cRun.Click(LIST + "SuppleAll");
            // Resupply-all sends a request that lists only army 90001.
            m_cRun.Until(() => m_cRun.Received("ext 123 {\"armyIDs\":[90001]}"), "the resupply");
            m_cRun.Click(ARMIES + "ArmyInfo(Clone)");
            m_cRun.Until(() => m_cRun.Shows(DETAIL + "Dats/SoldierNum  \"300/300\""), "the camped army");
            m_cRun.Click(DETAIL + "Buttons/ChangeNum");
            // The drag of 50 units to the left on the slider is run inside one engine frame. After
            // Ok the count reads 150/300, half of the 300.
            UnityEngine.EngineLoop.RunFrame(() => UICamera.Drag(Host.Find("ROOT/Anchor_Center/GUIChangeArmyNum(Clone)/Dats/SoldierNumSlider"), new UnityEngine.Vector2(-50, 0)));
            m_cRun.Click("ROOT/Anchor_Center/GUIChangeArmyNum(Clone)/Buttons/Ok");
            m_cRun.Until(() => m_cRun.Shows(DETAIL + "Dats/SoldierNum  \"150/300\""), "the army resized");
            m_cRun.Click(DETAIL + "Buttons/Dismiss");
            m_cRun.Click(YES);
            m_cRun.Until(() => m_cRun.Received("ext 281 {\"armyID\":90001}"), "the army dismissed");
        }

        [Fact]
        public void FightPowerGrowsWithTheSquareRootOfTheSoldiersAndTheHerosGenius()
        {
            m_cRun.ToMainCity();
            // 100 soldiers give 58 and four times as many give 116, twice as much, which fits
            // growth with the square root of the count.
            Assert.Equal(58, GameLogicManager.CalCulaArmyFightPoint(30001, 100, 8));
            Assert.Equal(116, GameLogicManager.CalCulaArmyFightPoint(30001, 400, 8));
            // 廉颇's archer genius of 5% counts twice, as (1.05)².
            Assert.Equal(55, GameLogicManager.CalCulaArmyFightPoint(30005, 120, 4));
            // This sets the hero's archer genius to zero on the hero data held by Role.ROLE. The
            // same call then drops from 55 to 53.
            Role.ROLE.GetHeroProperty().GetHero(30005).GeniusArcher = 0;
            Assert.Equal(53, GameLogicManager.CalCulaArmyFightPoint(30005, 120, 4));
        }
    }
}
