/*
 * Drives the country window through the shared GameRun: officer appointment and notice, city
 * raising, expansion and call-ups, the election, salary and wheel, and leaving a fallen country.
 * Every test but the last opens the window through Open, which goes from the main city through the
 * function menu. Tab switches panels by clicking a tag and waiting for a label of that panel.
 * Tests that need a different server answer swap the recorded 400 or 401 reply and restore it in
 * finally, so the change can't reach later tests even when an assertion fails.
 */
using System.IO;
using Xunit;

namespace Game.Tests
{
    /// <summary>The country: its offices, cities and call-ups, the election, rewards and leaving it.</summary>
    [Collection("Game")]
    public class CountryTests
    {
        private const string MAIN = "ROOT/Anchor_Center/Country_Main(Clone)/";
        private const string BASE = MAIN + "Parent/Country_Base(Clone)/";
        private const string POLITICS = MAIN + "Parent/Country_Politics(Clone)/";
        private const string ELECTION = MAIN + "Parent/Country_Election(Clone)/";
        private const string REWARD = MAIN + "Parent/CountryReward(Clone)/";
        private const string YES = "ROOT/Anchor_Center/GUIMessageYesNo(Clone)/All_Button/Yes";
        private const string OK = "ROOT/Anchor_Center/GUIMessageYes(Clone)/All_Button/Yes_Center";
        private readonly GameRun m_cRun;

        public CountryTests(GameRun run)
        {
            m_cRun = run;
        }

        private void Open()
        {
            m_cRun.ToMainCity();
            m_cRun.Click("ROOT/Anchor_BottomRight/GUIMainMenu(Clone)/BottomMenu/GameObject/Function");
            m_cRun.Click("ROOT/Anchor_Center/GUIFunction(Clone)/Buttons/Country");
            m_cRun.Until(() => m_cRun.Shows(BASE + "Dats/King"), "the country");
        }

        /// <summary>
        /// The name is both the tag's button name and the wait's label, so it must match a child of
        /// All_Button/Tag.
        /// </summary>
        private void Tab(string name, string shown)
        {
            m_cRun.Click(MAIN + "All_Button/Tag/" + name);
            m_cRun.Until(() => m_cRun.Shows(shown), "the " + name + " tab");
        }

        [Fact]
        public void TheKingAppointsAnOfficerWritesTheNoticeAndReadsTheEvents()
        {
            Open();
            m_cRun.AssertShows(BASE + "Dats/King  \"赵云\"");
            // The king may not leave his country.
            m_cRun.AssertShows(BASE + "EventLeaveCountry/Back  [Green_ct_Button_grey]");
            m_cRun.Click(BASE + "Dats/ChangeBtn2");
            m_cRun.Type(BASE + "Dats/Manager2", "廉颇");
            m_cRun.Until(() => m_cRun.Shows(BASE + "Dats/Manager2  \"廉颇\""), "the officer appointed");
            // The appointment request carries type 2 and the name typed into Manager2.
            Assert.True(m_cRun.Received("ext 408 {\"type\":2,\"roleName\":\"廉颇\"}"));
            m_cRun.Type(BASE + "Dats/Notice", "秦军将至");
            m_cRun.Until(() => m_cRun.Shows(BASE + "Dats/Notice  \"秦军将至\""), "the notice");

            m_cRun.Click(BASE + "EventLog");
            m_cRun.Until(() => m_cRun.Shows("CountryEventDat(Clone)#2/Label  \"12-9,00:00 赵云当选赵王\""), "the events");
            // The event log asks for 8 events from index 0.
            Assert.True(m_cRun.Received("ext 405 {\"index\":0,\"num\":8}"));
        }

        [Fact]
        public void AnOfficerRaisesAndExpandsACityButNotTheCapitalAndCallsUpAnotherCountrysCity()
        {
            Open();
            string city = POLITICS + "Parent/CountryCity(Clone)";
            Tab("Politics", city + "#2/Name  \"武安\"");
            m_cRun.Click(city);
            m_cRun.AssertShows(POLITICS + "Dats/FieldNum  \"4/20+0\"");
            // The first city is the capital, so Up only brings a message, closed with OK before
            // the second city is picked.
            m_cRun.Click(POLITICS + "All_Button/Up");
            m_cRun.AssertShows("\"不能调整国都\"");
            m_cRun.Click(OK);

            m_cRun.Click(city + "#2");
            m_cRun.AssertShows(POLITICS + "Dats/Nobility  \"伍长\"");
            m_cRun.Click(POLITICS + "All_Button/Up");
            m_cRun.Until(() => m_cRun.Shows(POLITICS + "Dats/Nobility  \"百夫长\""), "the city raised");
            // Raising city 9, the second in the list, sends its ID with a value of 20000.
            Assert.True(m_cRun.Received("ext 409 {\"cityID\":9,\"serverValue\":20000}"));
            m_cRun.Click(POLITICS + "All_Button/Extend");
            m_cRun.Until(() => m_cRun.Shows(POLITICS + "Dats/FieldNum  \"2/10+1\""), "a field more");

            string military = MAIN + "Parent/CountryMalitary(Clone)/";
            Tab("Military", military + "Parent/CountryCall(Clone)#2");
            // Two call-ups are left this week; the one made below brings it to 1.
            m_cRun.AssertShows(military + "Dats/Num  \"本周剩余2次\"");
            m_cRun.Click(military + "Parent/CountryCall(Clone)");
            string map = "ROOT/Anchor_Center/AreaMap(Clone)#2/Drag/CitysParent/";
            m_cRun.Until(() => m_cRun.Shows(map + "RoadDesign(Clone)"), "the cities to choose");
            // The call-up map may open on another region, so the region button is pressed only if
            // the wanted city isn't already shown.
            if (!m_cRun.Shows(map + "City(Clone)/Name  \"洛阳\""))
                m_cRun.Click(map + "RoadDesign(Clone)");
            m_cRun.Until(() => m_cRun.Shows(map + "City(Clone)/Name  \"洛阳\""), "the central plains");
            m_cRun.Click(map + "City(Clone)");
            m_cRun.Click(YES);
            m_cRun.Until(() => m_cRun.Shows(military + "Parent/ShowCountryCall(Clone)#2/Name  \"洛阳\""), "洛阳 called up");
            m_cRun.AssertShows(military + "Dats/Num  \"本周剩余1次\"");
            Assert.True(m_cRun.Received("ext 411 {\"cityID\":0,\"index\":1}"));
        }

        [Fact]
        public void OnlyAnOfficerMayChangeACity()
        {
            string officers = File.ReadAllText(Path.Combine(m_cRun.ReplyDir, "400.json"));
            // The first officer's ID and name, 20001 and the lord's name, are swapped for 20003
            // and another, so the king shown changes and the lord holds no office.
            m_cRun.Reply("400", officers.Replace("20001, 20002", "20003, 20002").Replace("\"赵云\", \"李牧\"", "\"廉颇\", \"李牧\""));
            try
            {
                Open();
                m_cRun.AssertShows(BASE + "Dats/King  \"廉颇\"");
                Tab("Politics", POLITICS + "Parent/CountryCity(Clone)#2");
                m_cRun.Click(POLITICS + "All_Button/Extend");
                // Extend with no city picked is refused before the office check; once a city is
                // picked, the office check refuses it.
                m_cRun.AssertShows("\"请先选择城池\"");
                m_cRun.Click(OK);
                m_cRun.Click(POLITICS + "Parent/CountryCity(Clone)#2");
                m_cRun.Click(POLITICS + "All_Button/Extend");
                m_cRun.AssertShows("\"只有国家官员才能进行此操作\"");
            }
            finally
            {
                m_cRun.Reply("400", officers);
            }
        }

        [Fact]
        public void CandidatesAreVotedForAndJoinedAndBetweenElectionsTheNextIsCounted()
        {
            Open();
            string role = ELECTION + "Parent/CountryElectionRole(Clone)";
            Tab("Election", role + "#2/Name  \"李牧\"");
            // Two of nine candidates are listed; the lord's Join below adds a third row.
            m_cRun.AssertShows(ELECTION + "Dats/Nums  \"2/9\"");
            m_cRun.AssertShows(role + "/Offer  \"百夫长\"");
            m_cRun.Click(role + "#2");
            // The click on the second candidate is checked by its Select marker existing.
            Assert.NotNull(Host.Find(role + "#2/Select"));
            m_cRun.Click(ELECTION + "All_Button/Ticket");
            m_cRun.Until(() => m_cRun.Shows(ELECTION + "All_Button/Ticket/Back  [Green_ct_Button_grey]"), "the vote");
            // The vote goes to role 20002, the second candidate's ID.
            Assert.True(m_cRun.Received("ext 406 {\"roleID\":20002}"));
            m_cRun.Click(ELECTION + "All_Button/Join");
            m_cRun.Until(() => m_cRun.Shows(role + "#3/Name  \"赵云\""), "the lord a candidate");
            m_cRun.AssertShows(ELECTION + "All_Button/Join/Back  [Green_ct_Button_grey]");

            string election = File.ReadAllText(Path.Combine(m_cRun.ReplyDir, "401.json"));
            // A leftTime of 90000000 is 25 × 3600000, the 25 hours below counted in milliseconds.
            // With this answer the Election tab shows the Country_Election_Time panel instead of
            // the candidates.
            m_cRun.Reply("401", "[{\"cmd\": \"381\", \"params\": {\"leftTime\": 90000000}}]");
            try
            {
                // 25 hours to go count as two days.
                Tab("Election", MAIN + "Parent/Country_Election_Time(Clone)/Dats/Day/Time  \"2\"");
            }
            finally
            {
                m_cRun.Reply("401", election);
            }
        }

        [Fact]
        public void TheSalaryIsPaidOnceAndTheGodsWheelStopsOnTheGift()
        {
            Open();
            Tab("Reward", REWARD + "Dats/CountryMoney  \"500000\"");
            m_cRun.AssertShows(REWARD + "Dats/Offer  \"士卒\"");
            m_cRun.Click(REWARD + "All_Button/Money");
            // Paid once: the Money button greys after the first payment.
            m_cRun.Until(() => m_cRun.Shows(REWARD + "All_Button/Money/Back  [Green_ct_Button_grey]"), "the salary paid");
            m_cRun.Until(() => m_cRun.Shows("MoneyNum  \"[BCB9A4]501"), "the salary in the purse");

            m_cRun.Click(REWARD + "All_Button/God");
            m_cRun.Until(() => m_cRun.Shows(REWARD + "Dats/Reward/Item5/Icon  [Item_80001]"), "the gifts");
            // The gift's arrival is checked in the bag, by item 50052 reaching 1, apart from the
            // wheel's animation.
            m_cRun.Until(() => Role.ROLE.GetItemProperty().GetItemNum(50052) == 1, "the gift in the bag");
            // The wheel slows down lap by lap and comes to rest on the gift.
            string gift = REWARD + "Dats/Reward/Item2/Select";
            m_cRun.Until(() =>
            {
                // The wheel counts as at rest only if the Item2 marker is there both before and
                // after 50 frames. This way a marker merely passing over Item2 during a lap isn't
                // taken for the stop.
                if (Host.Find(gift) == null)
                    return false;
                m_cRun.Frames(50);
                return Host.Find(gift) != null;
            }, "the wheel at rest on the gift", 60);
        }

        [Fact]
        public void AfterItsFallTheLordGoesOverToALivingCountryAndLogsInAgain()
        {
            m_cRun.ToMainCity();
            // A pushed 389 message with empty params brings the question of the country's fall.
            m_cRun.Reply("push/die", "[{\"cmd\": \"389\", \"params\": {}}]");
            m_cRun.Until(() => m_cRun.Shows("\"国家已灭亡，是否叛国?\""), "the fall of the country");
            m_cRun.Click(YES);
            string country = "ROOT/Anchor_Center/LeaveCountry(Clone)/Countrys/Country";
            // Country 8 is listed as fallen; country 2, with one city, is the one chosen.
            m_cRun.Until(() => m_cRun.Shows(country + "8/CityNum  \"已灭亡\""), "the countries");
            m_cRun.AssertShows(country + "2/CityNum  \"1座城池\"");
            m_cRun.Click(country + "2");
            m_cRun.AssertShows("\"确定要叛国到 [FF0000]燕国[-] 国 ?\\n(叛国成功后需要重新登陆.)\"");
            m_cRun.Click(YES);
            // Going over ends the connection: the disconnect message shows, the 127 request names
            // country 2, and OK then returns to the login.
            m_cRun.Until(() => m_cRun.Shows("\"与游戏服务器的连接已断开！\""), "the server's farewell");
            Assert.True(m_cRun.Received("ext 127 {\"countryID\":2}"));
            m_cRun.Click(OK);
            m_cRun.Until(() => m_cRun.Shows("logo/Sprite"), "the login");
        }
    }
}
