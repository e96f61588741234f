/*
 * Drives the running game through the peak contest and the country-war map by clicking UI paths
 * and waiting with Until for the expected labels. Every test in the "Game" collection gets the
 * same GameRun from xUnit and they run one after another, so each test first returns to a known
 * screen with ToFief or ToMainCity. FightWithTheLordsArmy is the battle step both tests share.
 * Sent requests are checked afterwards through Received against the exact JSON that went out.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>The peak contest and the country-war map.</summary>
    [Collection("Game")]
    public class PeakAndMMTTests
    {
        /// <summary>
        /// Each prefix ends in a slash so that tests can append a child path; MAP leads to both the
        /// city list and the stronghold list.
        /// </summary>
        private const string PEAK = "ROOT/Anchor_Center/GUIPeak(Clone)/";
        private const string MAP = "ROOT/Anchor_Center/GUIMasscras(Clone)/Dats/Parent/";
        private const string RESULT = "ROOT/Anchor_Center/BattleResult5v5(Clone)/";
        private readonly GameRun m_cRun;

        public PeakAndMMTTests(GameRun run)
        {
            m_cRun = run;
        }

        /// <summary>Picks 赵云's army on the deploy screen on show, fights and reads the result.</summary>
        private void FightWithTheLordsArmy()
        {
            // Callers invoke this only after the click that opens the deploy screen. It waits for
            // the first army row, takes the deploy panel's path from OnScreen, and adds a slash so
            // the army and Fight paths can be appended.
            m_cRun.Until(() => m_cRun.Shows("Dats/PlayerArmys/Player0"), "the armies");
            string deploy = m_cRun.OnScreen("ROOT/Anchor_Center/ArmyDeploy(Clone)") + "/";
            m_cRun.Click(deploy + "Dats/PlayerArmys/Player0");
            m_cRun.Click(deploy + "All_Button/Fight");
            m_cRun.Until(() => m_cRun.Shows("BattleMap(Clone)/Quit"), "the battle");
            m_cRun.Click("ROOT/Anchor_Center/BattleMap(Clone)/Quit");
            // Both callers expect a win with 38 lost by the first army, and this is checked before
            // OK closes the result screen.
            m_cRun.Until(() => m_cRun.Shows(RESULT + "Dats/Result  [ShengLi]"), "the battle's result");
            m_cRun.AssertShows(RESULT + "Dats/PlayerArmy0/Lost  \"38\"");
            m_cRun.Click(RESULT + "Ok");
        }

        [Fact]
        public void TheLordFightsForAPeakSeatAndHoldsTheSeatThatComesToHim()
        {
            m_cRun.ToFief();
            m_cRun.Click("ROOT/Anchor_Center/Field(Clone)/Peak");
            m_cRun.Until(() => m_cRun.Shows(PEAK + "RankParent/Rank5/PlayerContent2/Name  \"乐乘\""), "the peak");
            // The peak's help panel is closed before the seat row is clicked.
            m_cRun.Click("ROOT/Anchor_Center/Help_Peak(Clone)/All_Button/Close");
            m_cRun.Click(PEAK + "RankParent/Rank5/PlayerContent2");
            m_cRun.Until(() => m_cRun.Shows("GUIPeakInfo(Clone)/Info/FightPoint  \"战斗力:300\""), "the seat's holder");
            m_cRun.AssertShows("GUIPeakInfo(Clone)/Info/RoleNum  \"进攻队列中有0个玩家\"");
            m_cRun.Click("ROOT/Anchor_Center/GUIPeakInfo(Clone)/Buttons/Join");
            FightWithTheLordsArmy();
            m_cRun.Until(() => m_cRun.Shows(PEAK + "Dats/Right/Record  \"没有占领据点\""), "the peak again");
            // The army list carries five slots: the chosen army 90001 followed by four zeros.
            Assert.True(m_cRun.Received("ext 826 {\"levelID\":6,\"tableID\":2,\"armyIDs\":[90001,0,0,0,0]}"));

            // The seat change comes as a push read from pushes/peakchange.json under ReplyDir. Row
            // Rank5's second seat must then name 赵云 on a Green_6 background.
            m_cRun.Reply("push/seat", System.IO.File.ReadAllText(System.IO.Path.Combine(m_cRun.ReplyDir, "pushes", "peakchange.json")));
            m_cRun.Until(() => m_cRun.Shows(PEAK + "RankParent/Rank5/PlayerContent2/Name  \"赵云\""), "the seat taken");
            m_cRun.AssertShows(PEAK + "RankParent/Rank5/PlayerContent2/Back  [Green_6]");
            // The record turns to the time held once the screen's second ticks.
            m_cRun.Until(() => m_cRun.Shows(PEAK + "Dats/Right/Record  \"已经占领据点"), "the seat held", 5);
        }

        [Fact]
        public void TheLordTakesHisCountrysFirstStrongholdAndIsRewarded()
        {
            m_cRun.ToMainCity();
            m_cRun.Click("ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/BottomMenu/GameObject/Function");
            m_cRun.Click("ROOT/Anchor_Center/GUIFunction(Clone)/Buttons/MMT");
            // The city's info needs the country that the map's 601 brings.
            GUIMMTCityList cities = Game.Base.Singleton<GameManager>.GetInstance().GetGUIMgr().GetGUIMMTMain().CGUICityList;
            // The wait includes ICurShowCountryID == 1 as well as City1, so the click cannot land
            // before the city list has its country.
            m_cRun.Until(() => cities.ICurShowCountryID == 1 && m_cRun.Shows(MAP + "CityList(Clone)/City1  *"), "the map");
            m_cRun.Click(MAP + "CityList(Clone)/City1");
            m_cRun.AssertShows("SPReward(Clone)/TextLabel  \"赵国的名人堂\"");
            m_cRun.Click("ROOT/Anchor_Center/SPReward(Clone)/Jinru");
            m_cRun.Until(() => m_cRun.Shows(MAP + "SPList(Clone)/City1/Label  \"赵关隘\""), "the strongholds");
            m_cRun.Click(MAP + "SPList(Clone)/City1");
            FightWithTheLordsArmy();
            // Taking the first stronghold in SPList goes out as request 607 with pveLevel 1 and
            // pvePoint 1.
            Assert.True(m_cRun.Received("ext 607 {\"pveLevel\":1,\"pvePoint\":1,\"armyIDs\":[90001,0,0,0,0]}"));
            m_cRun.AssertShows("GUIMonsterCompleteReward(Clone)/Dats/ItemName0  \"强化石\"");
        }
    }
}
