/*
 * Walks the maps from the main city of the shared GameRun: the world map, an area's cities, city
 * info with its fief rules, and founding, paying for, giving up and moving a fief through the
 * field list. OpenCity clicks a city on the area map and waits for its info panel; most tests go
 * through it. One test swaps the reply to request 102 and restores it in finally, so later tests
 * in the Game collection get the original city info.
 */
using System.IO;
using Xunit;

namespace Game.Tests
{
    /// <summary>The world map, the region map and its cities, fiefs and the field list.</summary>
    [Collection("Game")]
    public class WorldTests
    {
        private const string MENU = "ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/";
        /// <summary>
        /// AREA is the first AreaMap(Clone); SELECT is the second (#2), which opens over it when a
        /// fief is moved.
        /// </summary>
        private const string AREA = "ROOT/Anchor_Center/AreaMap(Clone)/Drag/CitysParent/";
        private const string CITY_INFO = "ROOT/Anchor_Center/CityInfo(Clone)/";
        private const string WORLD = "ROOT/Anchor_Center/GUIWorldMap(Clone)/";
        private const string FIELDS = "ROOT/Anchor_Center/GUIFieldList(Clone)/";
        /// <summary>
        /// FIELD is the first fief row inside the field list.
        /// </summary>
        private const string FIELD = FIELDS + "Field_Parents/EnterFieldButton(Clone)/";
        private const string SELECT = "ROOT/Anchor_Center/AreaMap(Clone)#2/Drag/CitysParent/";
        private readonly GameRun m_cRun;

        public WorldTests(GameRun run)
        {
            m_cRun = run;
        }

        /// <summary>
        /// The wait has no expected text after ZhuangTai, so any value of that label ends it.
        /// </summary>
        private void OpenCity(string city)
        {
            m_cRun.Click(AREA + city);
            m_cRun.Until(() => m_cRun.Shows(CITY_INFO + "Dats/ZhuangTai"), "the city's info");
        }

        [Fact]
        public void WorldMapSelectsAnAreaThenEntersItOnTheSecondClick()
        {
            m_cRun.ToMainCity();
            m_cRun.Click(MENU + "RightMenu/GameObject/World");
            // The player's own area is preselected.
            m_cRun.Until(() => m_cRun.Shows(WORLD + "AreaInfo/Name  \"赵地\""), "the world map");
            m_cRun.AssertShows(WORLD + "Area2/Flags/Sprite  [countyflag2]");

            // The first click on Area2 only selects it and fills the info panel; no ext 113 for
            // area 2 may be sent until the second click enters it.
            m_cRun.Click(WORLD + "Area2/Col");
            m_cRun.AssertShows(WORLD + "AreaInfo/Country  \"燕国\"");
            Assert.False(m_cRun.Received("ext 113 {\"areaID\":2}"));
            m_cRun.Click(WORLD + "Area2/Col");
            m_cRun.Until(() => m_cRun.Shows(AREA + "City2/Name  \"蓟城\""), "the cities of the area");
            // After entering, the role bar's area label follows the area just entered.
            m_cRun.AssertShows("RoleInfo(Clone)/Dats/AreaCityName  \"燕地\"");
        }

        [Fact]
        public void CityInfoTellsWhereAFiefCanBeBuiltAndARoadLeadsToTheNextArea()
        {
            m_cRun.ToMainCity();
            OpenCity("City1");
            m_cRun.AssertShows(CITY_INFO + "Dats/CountryName  \"赵国\"");
            // City1 belongs to the role's own country, so its info offers a fief there.
            m_cRun.AssertShows(CITY_INFO + "Dats/WanJia_GongXun_lab  \"可建设封地\"");
            m_cRun.Click(CITY_INFO + "All_Button/Close_Button");

            // The road to the central plains, whose city gets ready for war and then fights.
            m_cRun.Click(AREA + "RoadDesign(Clone)");
            // Ready is waited for before Battle, so the city must go through both states in that
            // order.
            m_cRun.Until(() => Host.Find(AREA + "City0/Ready") != null, "the city getting ready for war");
            m_cRun.Until(() => Host.Find(AREA + "City0/Battle") != null, "the city at war");
            // The road click must have sent ext 120 for city 0.
            Assert.True(m_cRun.Received("ext 120 {\"cityID\":0}"));

            // Another country's city: no fief there.
            OpenCity("City2");
            m_cRun.AssertShows(CITY_INFO + "Dats/WanJia_GongXun_lab  \"敌国城不可建设\"");
            Assert.False(m_cRun.Shows(CITY_INFO + "All_Button/Build_Button  *"));
        }

        [Fact]
        public void AFiefFoundedInTheOwnCityOpensItsMapAndFillsTheFiefCap()
        {
            m_cRun.ToMainCity();
            OpenCity("City1");
            // Build on City1 founds the fief with ext 103 for city 1 and opens its map with the
            // hall as Building0.
            m_cRun.Click(CITY_INFO + "All_Button/Build_Button");
            m_cRun.Until(() => m_cRun.Shows("Field(Clone)/BuildParent/Building0/Info/Name  \"官府\""), "the fief's map");
            Assert.True(m_cRun.Received("ext 103 {\"cityID\":1}"));
            // The hall of level 1 opens the plots that need it; the others stay locked.
            m_cRun.AssertShows("Building12/Icon  [jiankongdi]");
            // Building13 stays locked and shows 2, the hall level it needs.
            m_cRun.AssertShows("Building13/Lock/Level  \"2\"");

            // Back to the area through the world map: a level-1 lord may hold one fief only.
            m_cRun.Click(MENU + "RightMenu/GameObject/World");
            m_cRun.Until(() => m_cRun.Shows(WORLD + "AreaInfo/Name  \"赵地\""), "the world map");
            m_cRun.Click(WORLD + "Area1/Col");
            m_cRun.Until(() => m_cRun.Shows(AREA + "City1/Name"), "the area");
            OpenCity("City1");
            // A level-1 lord already holds one fief, so City1 now reports that the cap is reached.
            m_cRun.AssertShows(CITY_INFO + "Dats/WanJia_GongXun_lab  \"封地数量已达上限\"");
            m_cRun.Click(CITY_INFO + "All_Button/Close_Button");

            // Once the server counts the fief in the city, the city offers to enter it.
            string cityInfo = File.ReadAllText(Path.Combine(m_cRun.ReplyDir, "102.json"));
            // The new reply makes command 101 report fief 40001 in city 1; the original text read
            // above goes back in finally.
            m_cRun.Reply("102", "[{\"cmd\": \"101\", \"params\": {\"cityID\": 1, \"countryID\": 1, \"cityState\": 1, \"fieldNum\": 4, " +
                "\"fieldID\": 40001, \"isRemained\": false, \"expandCount\": 0, \"buildingValue\": 0, \"leftTime\": 0}}]");
            try
            {
                OpenCity("City1");
                // Enter_Button opens the fief map and asks for the fief by ID with ext 114.
                m_cRun.Click(CITY_INFO + "All_Button/Enter_Button");
                m_cRun.Until(() => m_cRun.Shows("Field(Clone)/BuildParent/Building0/Info/Name  \"官府\""), "the fief's map");
                m_cRun.Until(() => m_cRun.Received("ext 114 {\"fieldID\":40001}"), "the fief asked for");
            }
            finally
            {
                m_cRun.Reply("102", cityInfo);
            }
        }

        [Fact]
        public void AFiefCostsMoneyOnceTheFirstIsHeld()
        {
            m_cRun.ToMainCity();
            // A lord of level 13 may hold two fiefs; the second costs 1000 copper.
            m_cRun.Reply("push/resources", "[{\"cmd\": \"103\", \"params\": {\"woodNum\": 0, \"ironNum\": 0, \"foodNum\": 0, \"moneyNum\": 500, " +
                "\"gold\": 0, \"buildingValue\": 0, \"fieldNum\": 1, \"level\": 13, \"buffList\": [], \"buffTime\": []}}]");
            m_cRun.Until(() => Role.ROLE.GetBaseProperty().Level == 13, "the new level");
            // A message box is open after the level change and is closed before the city is
            // clicked.
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center");
            OpenCity("City1");
            m_cRun.Click(CITY_INFO + "All_Button/Build_Button");
            // Build only answers with string 3004 filled with 1000 and sends no ext 103, the
            // request that founds a fief.
            m_cRun.AssertShows("GUIMessageYes(Clone)/Dats/Message  \"" + GAMESTRING.STRING(3004, 1000) + "\"");
            Assert.False(m_cRun.Received("ext 103"));
        }

        [Fact]
        public void AFiefIsGivenUpFromTheCitiesTheCountryCalls()
        {
            m_cRun.ToMainCity();
            m_cRun.Click(MENU + "BottomMenu/GameObject/Function");
            m_cRun.Click("ROOT/Anchor_Center/GUIFunction(Clone)/Buttons/Country");
            m_cRun.Click("ROOT/Anchor_Center/Country_Main(Clone)/All_Button/Tag/Military");
            string call = "ROOT/Anchor_Center/Country_Main(Clone)/Parent/CountryMalitary(Clone)/Parent/ShowCountryCall(Clone)/";
            // The Military tab lists the cities the country calls; the first must be the role's
            // own city.
            m_cRun.Until(() => m_cRun.Shows(call + "Name  \"邯郸\""), "the called city");
            m_cRun.Click(call + "Manager");
            m_cRun.Until(() => m_cRun.Shows(CITY_INFO + "Dats/CityName  \"邯郸\""), "the called city's info");
            m_cRun.Click(CITY_INFO + "All_Button/GiveUp_Button");
            // Giving up needs Yes in the confirm box; both ext 104 for city 1 and an ext 113
            // request must follow.
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYesNo(Clone)/All_Button/Yes");
            m_cRun.Until(() => m_cRun.Received("ext 104 {\"cityID\":1}") && m_cRun.Received("ext 113"), "the fief given up");
        }

        [Fact]
        public void FieldListAppointsAManagerAndMovesTheFiefToAnotherCityOfTheCountry()
        {
            m_cRun.ToMainCity();
            m_cRun.Click(MENU + "RightMenu/GameObject/Field");
            m_cRun.Until(() => m_cRun.Shows(FIELD + "Name  \"邯郸\""), "the field list");
            // The second fief slot is locked until level 13.
            m_cRun.AssertShows(FIELDS + "Field_Parents/CantBuildFieldButton(Clone)/Message  \"声望13级开启\"");

            m_cRun.Click(FIELD + "Appoint");
            // The hero row's object name is 1000, while the request sends heroID 30001, so the row
            // name and the hero ID are not the same number.
            m_cRun.Click("ROOT/Anchor_Center/GUIAppointHero(Clone)/Parent/1000");
            m_cRun.Until(() => m_cRun.Shows(FIELD + "HeroName  \"[ea9774]赵云\""), "the appointed manager");
            Assert.True(m_cRun.Received("ext 116 {\"fieldID\":40001,\"heroID\":30001}"));
            // Once a manager is set, the appoint button's label sprite switches to JieChu.
            m_cRun.AssertShows(FIELD + "Appoint/Txt  [JieChu]");

            // The fief's own city can't be chosen; another city of the country can, for 1000 copper.
            m_cRun.Click(FIELD + "MoveTo");
            // The choice lists the fief's own city first and another city of the country second.
            m_cRun.Until(() => m_cRun.Shows(SELECT + "City(Clone)#2/Name  \"武安\""), "the city choice");
            m_cRun.Click(SELECT + "City(Clone)");
            m_cRun.AssertShows("\"这个城市不可以被选择! \"");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center");
            m_cRun.Click(SELECT + "City(Clone)#2");
            // Moving asks twice: first to confirm the chosen city, then to accept the cost from
            // string 3000 filled with 1000.
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYesNo(Clone)/All_Button/Yes");
            m_cRun.AssertShows("\"" + GAMESTRING.STRING(3000, 1000) + "\"");
            m_cRun.Click("ROOT/Anchor_Center/GUIMessageYesNo(Clone)/All_Button/Yes");
            // Money dropping to 4000 shows the 1000 was paid; ext 118 then moves fief 40001 to
            // city 9.
            m_cRun.Until(() => m_cRun.Shows("MoneyNum  \"[BCB9A4]4000"), "the move paid");
            Assert.True(m_cRun.Received("ext 118 {\"fieldID\":40001,\"cityID\":9}"));
        }
    }
}
